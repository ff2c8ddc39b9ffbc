using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core.Veldadex;

namespace SelriVex.Dialogs.VeldadexDialogs
{
	/// <summary>
	/// Enters a lift building: its id in the lift system (only for a new building) and its name.
	/// </summary>
	public class EditVeldadexBuildingDlg : Form, ITranslatable
	{
		private Label labelBuildingId;
		private TextBox textBoxBuildingId;
		private Label labelName;
		private TextBox textBoxName;
		private Button buttonOK;
		private Button buttonCancel;

		public EditVeldadexBuildingDlg()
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
		/// Returns a new building, or null on cancel.
		/// </summary>
		public static VeldadexBuilding New()
		{
			return Edit(new VeldadexBuilding(), true);
		}

		/// <summary>
		/// Returns an edited copy of the building, or null on cancel.
		/// </summary>
		public static VeldadexBuilding Edit(VeldadexBuilding building)
		{
			return Edit((VeldadexBuilding)building.Clone(), false);
		}

		private static VeldadexBuilding Edit(VeldadexBuilding building, bool isNew)
		{
			using (EditVeldadexBuildingDlg dlg = new EditVeldadexBuildingDlg())
			{
				dlg.textBoxBuildingId.Text = building.VeldadexBuildingId;
				dlg.textBoxBuildingId.ReadOnly = !isNew;
				dlg.textBoxName.Text = building.Name;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				building.VeldadexBuildingId = dlg.textBoxBuildingId.Text.Trim();
				building.Name = dlg.textBoxName.Text;
				return building;
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxBuildingId.Text.Trim().Length > 0 && textBoxName.Text.Trim().Length > 0;
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.labelBuildingId = new Label();
			this.textBoxBuildingId = new TextBox();
			this.labelName = new Label();
			this.textBoxName = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelBuildingId.AutoSize = true;
			this.labelBuildingId.Location = new Point(12, 15);
			this.labelBuildingId.Name = "labelBuildingId";
			this.labelBuildingId.Text = "Building Id:";
			this.textBoxBuildingId.Location = new Point(110, 12);
			this.textBoxBuildingId.Name = "textBoxBuildingId";
			this.textBoxBuildingId.Size = new Size(250, 23);
			this.textBoxBuildingId.TabIndex = 0;
			this.textBoxBuildingId.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(12, 44);
			this.labelName.Name = "labelName";
			this.labelName.Text = "Name:";
			this.textBoxName.Location = new Point(110, 41);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new Size(250, 23);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.TextChanged += new EventHandler(this.textBox_TextChanged);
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
			this.Controls.Add(this.labelBuildingId);
			this.Controls.Add(this.textBoxBuildingId);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditVeldadexBuildingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Building";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
