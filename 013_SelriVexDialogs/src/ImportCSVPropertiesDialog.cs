/*
 * Lets the user edit an ImportManager's CSV settings: delimiters, header line, quoted fields and
 * encoding. The constructor stacks the rows through the base class layout and lists every encoding
 * the system reports. Edit copies the manager's values into the controls, shows the dialog
 * modally, and writes all four values back only on OK. It returns true when any value differs from
 * before.
 */
using System;
using System.Text;
using System.Windows.Forms;
using RALLARIO.Winform.Utils;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits how a CSV file is read: column delimiters, header line, quoted fields and encoding.
	/// </summary>
	public class ImportCSVPropertiesDialog : OkCancelDlg
	{
		private TextBox textBoxSplitChars;
		private CheckBox checkBoxHeader;
		private CheckBox checkBoxFieldsEnclosedInQuotes;
		private ComboBox comboBoxEncoding;

		public ImportCSVPropertiesDialog()
			: base("Import settings", 140)
		{
			// Rows stack in the order AddRow is called, so this order is the order on screen. The
			// 140 passed to the base constructor is the x position of the fields, after their
			// labels.
			textBoxSplitChars = AddRow("labelSplitChars", "Column delimiters:", new TextBox { Name = "textBoxSplitChars" }, 80);
			textBoxSplitChars.TextChanged += new EventHandler(this.textBoxSplitChars_TextChanged);
			checkBoxHeader = AddRow(null, null, new CheckBox { Name = "checkBoxHeader", AutoSize = true, Text = "First line is a header" });
			checkBoxFieldsEnclosedInQuotes = AddRow(null, null, new CheckBox { Name = "checkBoxFieldsEnclosedInQuotes", AutoSize = true, Text = "Fields enclosed in quotes" });
			comboBoxEncoding = AddRow("labelEncoding", "Encoding:", new ComboBox { Name = "comboBoxEncoding", DropDownStyle = ComboBoxStyle.DropDownList }, 220);
			// This must follow every AddRow, because it places the buttons below the last row,
			// sizes the form and loads the translated strings.
			AddButtons();
			comboBoxEncoding.DisplayMember = "DisplayName";
			foreach (EncodingInfo info in Encoding.GetEncodings())
				comboBoxEncoding.Items.Add(info);
		}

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
				// The list item is matched to the manager's encoding by code page. With a null
				// encoding nothing is selected, and if several items match, the last one wins.
				foreach (EncodingInfo info in dlg.comboBoxEncoding.Items)
					if (importManager.Encoding != null && info.CodePage == importManager.Encoding.CodePage)
						dlg.comboBoxEncoding.SelectedItem = info;

				if (dlg.ShowDialog() != DialogResult.OK)
					return false;

				// With no item selected, the manager's earlier encoding is kept, which may be
				// null.
				Encoding encoding = dlg.comboBoxEncoding.SelectedItem == null ? importManager.Encoding : ((EncodingInfo)dlg.comboBoxEncoding.SelectedItem).GetEncoding();
				// This is worked out before the write-back below, since afterwards every
				// comparison would be equal. The static Equals also copes with null encodings.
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
			// The handler only runs on a text change, so an empty delimiter string handed in at
			// start leaves OK enabled.
			buttonOK.Enabled = textBoxSplitChars.Text.Length > 0;
		}
	}
}
