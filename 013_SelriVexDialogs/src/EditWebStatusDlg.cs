using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits a status of the web visualisation: name, description and one of the icons.
	/// </summary>
	public class EditWebStatusDlg : Form, ITranslatable
	{
		private Label labelName;
		private TextBox textBoxName;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private Label labelIcon;
		private ComboBox comboBoxIcon;
		private Button buttonOK;
		private Button buttonCancel;

		public EditWebStatusDlg()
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
		/// Edits status in place and returns it, or returns null on cancel.
		/// </summary>
		public static DRStatus Edit(DRStatus status, List<DRIcon> icons)
		{
			using (EditWebStatusDlg dlg = new EditWebStatusDlg())
			{
				dlg.textBoxName.Text = status.Name;
				dlg.textBoxDescription.Text = status.Description;
				foreach (DRIcon icon in icons)
				{
					dlg.comboBoxIcon.Items.Add(icon);
					if (status.Icon != null && icon.IdIcon == status.Icon.IdIcon)
						dlg.comboBoxIcon.SelectedItem = icon;
				}
				if (dlg.comboBoxIcon.SelectedItem == null && dlg.comboBoxIcon.Items.Count > 0)
					dlg.comboBoxIcon.SelectedIndex = 0;
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				status.Name = dlg.textBoxName.Text;
				status.Description = dlg.textBoxDescription.Text;
				status.Icon = dlg.comboBoxIcon.SelectedItem as DRIcon;
				status.Changed = true;
				return status;
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0;
		}

		private void comboBoxIcon_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				DRIcon icon = (DRIcon)comboBoxIcon.Items[e.Index];
				Image image = icon.Img;
				if (image != null)
					e.Graphics.DrawImage(image, e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
				TextRenderer.DrawText(e.Graphics, icon.Name, e.Font, new Point(e.Bounds.Left + e.Bounds.Height + 4, e.Bounds.Top + 2), e.ForeColor);
			}
			e.DrawFocusRectangle();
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
			this.labelIcon = new Label();
			this.comboBoxIcon = new ComboBox();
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
			this.labelIcon.AutoSize = true;
			this.labelIcon.Location = new Point(12, 73);
			this.labelIcon.Name = "labelIcon";
			this.labelIcon.Text = "Icon:";
			this.comboBoxIcon.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxIcon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxIcon.ItemHeight = 20;
			this.comboBoxIcon.Location = new Point(110, 70);
			this.comboBoxIcon.Name = "comboBoxIcon";
			this.comboBoxIcon.Size = new Size(250, 26);
			this.comboBoxIcon.TabIndex = 2;
			this.comboBoxIcon.DrawItem += new DrawItemEventHandler(this.comboBoxIcon_DrawItem);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new Point(184, 110);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 110);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 4;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 149);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.labelIcon);
			this.Controls.Add(this.comboBoxIcon);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditWebStatusDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Status";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
