using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Utils;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits how a CSV file is read: column delimiters, header line, quoted fields and encoding.
	/// </summary>
	public class ImportCSVPropertiesDialog : Form, ITranslatable
	{
		private Label labelSplitChars;
		private TextBox textBoxSplitChars;
		private CheckBox checkBoxHeader;
		private CheckBox checkBoxFieldsEnclosedInQuotes;
		private Label labelEncoding;
		private ComboBox comboBoxEncoding;
		private Button buttonOK;
		private Button buttonCancel;

		public ImportCSVPropertiesDialog()
		{
			InitializeComponent();
			LoadStrings();
			comboBoxEncoding.DisplayMember = "DisplayName";
			foreach (EncodingInfo info in Encoding.GetEncodings())
				comboBoxEncoding.Items.Add(info);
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
		/// Returns true when the settings were changed.
		/// </summary>
		public static bool Edit(ImportManager importManager)
		{
			using (ImportCSVPropertiesDialog dlg = new ImportCSVPropertiesDialog())
			{
				dlg.textBoxSplitChars.Text = importManager.SplitChars;
				dlg.checkBoxHeader.Checked = importManager.Header;
				dlg.checkBoxFieldsEnclosedInQuotes.Checked = importManager.FieldsEnclosedInQuotes;
				foreach (EncodingInfo info in dlg.comboBoxEncoding.Items)
					if (importManager.Encoding != null && info.CodePage == importManager.Encoding.CodePage)
						dlg.comboBoxEncoding.SelectedItem = info;

				if (dlg.ShowDialog() != DialogResult.OK)
					return false;

				Encoding encoding = dlg.comboBoxEncoding.SelectedItem == null ? importManager.Encoding : ((EncodingInfo)dlg.comboBoxEncoding.SelectedItem).GetEncoding();
				bool changed = importManager.SplitChars != dlg.textBoxSplitChars.Text || importManager.Header != dlg.checkBoxHeader.Checked
					|| importManager.FieldsEnclosedInQuotes != dlg.checkBoxFieldsEnclosedInQuotes.Checked || !Equals(importManager.Encoding, encoding);
				importManager.SplitChars = dlg.textBoxSplitChars.Text;
				importManager.Header = dlg.checkBoxHeader.Checked;
				importManager.FieldsEnclosedInQuotes = dlg.checkBoxFieldsEnclosedInQuotes.Checked;
				importManager.Encoding = encoding;
				return changed;
			}
		}

		private void textBoxSplitChars_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxSplitChars.Text.Length > 0;
		}

		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
				TranslationManager.Manager.Translate(this);
		}

		private void InitializeComponent()
		{
			this.labelSplitChars = new Label();
			this.textBoxSplitChars = new TextBox();
			this.checkBoxHeader = new CheckBox();
			this.checkBoxFieldsEnclosedInQuotes = new CheckBox();
			this.labelEncoding = new Label();
			this.comboBoxEncoding = new ComboBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelSplitChars.AutoSize = true;
			this.labelSplitChars.Location = new Point(12, 15);
			this.labelSplitChars.Name = "labelSplitChars";
			this.labelSplitChars.Text = "Column delimiters:";
			this.textBoxSplitChars.Location = new Point(140, 12);
			this.textBoxSplitChars.Name = "textBoxSplitChars";
			this.textBoxSplitChars.Size = new Size(80, 23);
			this.textBoxSplitChars.TabIndex = 0;
			this.textBoxSplitChars.TextChanged += new EventHandler(this.textBoxSplitChars_TextChanged);
			this.checkBoxHeader.AutoSize = true;
			this.checkBoxHeader.Location = new Point(15, 44);
			this.checkBoxHeader.Name = "checkBoxHeader";
			this.checkBoxHeader.TabIndex = 1;
			this.checkBoxHeader.Text = "First line is a header";
			this.checkBoxFieldsEnclosedInQuotes.AutoSize = true;
			this.checkBoxFieldsEnclosedInQuotes.Location = new Point(15, 70);
			this.checkBoxFieldsEnclosedInQuotes.Name = "checkBoxFieldsEnclosedInQuotes";
			this.checkBoxFieldsEnclosedInQuotes.TabIndex = 2;
			this.checkBoxFieldsEnclosedInQuotes.Text = "Fields enclosed in quotes";
			this.labelEncoding.AutoSize = true;
			this.labelEncoding.Location = new Point(12, 101);
			this.labelEncoding.Name = "labelEncoding";
			this.labelEncoding.Text = "Encoding:";
			this.comboBoxEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxEncoding.Location = new Point(140, 98);
			this.comboBoxEncoding.Name = "comboBoxEncoding";
			this.comboBoxEncoding.Size = new Size(220, 23);
			this.comboBoxEncoding.TabIndex = 3;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(184, 136);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(85, 27);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(275, 136);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(85, 27);
			this.buttonCancel.TabIndex = 5;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(372, 175);
			this.Controls.Add(this.labelSplitChars);
			this.Controls.Add(this.textBoxSplitChars);
			this.Controls.Add(this.checkBoxHeader);
			this.Controls.Add(this.checkBoxFieldsEnclosedInQuotes);
			this.Controls.Add(this.labelEncoding);
			this.Controls.Add(this.comboBoxEncoding);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportCSVPropertiesDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Import settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
