using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits the name and description of a resource family of the web visualisation.
	/// </summary>
	public class EditWebResourceFamilyDlg : Form, ITranslatable
	{
		private Label labelName;
		private TextBox textBoxName;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private Button buttonOK;
		private Button buttonCancel;

		public EditWebResourceFamilyDlg()
		{
			InitializeComponent();
			LoadStrings();
		}

		#region ITranslatable Members

		public NameValueCollection GetNames()
		{
			NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(buttonOK.Name);
			names.Remove(buttonCancel.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
			buttonOK.Text = DiaText.OK;
			buttonCancel.Text = DiaText.CANCEL;
		}

		#endregion

		/// <summary>
		/// Edits family in place and returns it, or returns null on cancel.
		/// </summary>
		public static DRResourceFamily Edit(DRResourceFamily family)
		{
			using (EditWebResourceFamilyDlg dlg = new EditWebResourceFamilyDlg())
			{
				dlg.textBoxName.Text = family.Name;
				dlg.textBoxDescription.Text = family.Description;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				family.Name = dlg.textBoxName.Text;
				family.Description = dlg.textBoxDescription.Text;
				family.Changed = true;
				return family;
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0;
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.labelName = new Label();
			this.textBoxName = new TextBox();
			this.labelDescription = new Label();
			this.textBoxDescription = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(12, 15);
			this.labelName.Name = "labelName";
			this.labelName.Text = "Name:";
			this.textBoxName.Location = new Point(110, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(250, 23);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new Point(12, 44);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Text = "Description:";
			this.textBoxDescription.Location = new Point(110, 41);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new Size(250, 23);
			this.textBoxDescription.TabIndex = 1;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(184, 78);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 78);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 3;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 117);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditWebResourceFamilyDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Resource family";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
