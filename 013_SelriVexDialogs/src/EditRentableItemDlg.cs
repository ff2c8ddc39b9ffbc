/*
 * Edits a rentable item's name, description and numeric type id in a modal dialog, and writes them
 * back into the item only on OK.
 */
using System;
using System.Windows.Forms;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits a rentable item: name, description and the id of its type.
	/// </summary>
	public class EditRentableItemDlg : OkCancelDlg
	{
		private TextBox textBoxName;
		private TextBox textBoxDescription;
		private NumericUpDown numericUpDownType;

		public EditRentableItemDlg()
			: base("Rentable item")
		{
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			textBoxDescription = AddRow("labelDescription", "Description:", new TextBox { Name = "textBoxDescription" });
			// The type id runs from 1 to int.MaxValue, so the cast on save always fits an int.
			numericUpDownType = AddRow("labelType", "Type:", new NumericUpDown { Name = "numericUpDownType", Maximum = int.MaxValue, Minimum = 1 }, 80);
			buttonOK.Enabled = false;
			AddButtons();
		}

		/// <summary>
		/// Edits item in place and returns it, or returns null on cancel.
		/// </summary>
		public static IDProstredek Edit(IDProstredek item)
		{
			using (EditRentableItemDlg dlg = new EditRentableItemDlg())
			{
				dlg.textBoxName.Text = item.Nazev;
				dlg.textBoxDescription.Text = item.Popis;
				// Ids below 1 are raised to 1 because Value cannot go under Minimum; an item with
				// type 0 opens showing 1 and is saved as 1 on OK.
				dlg.numericUpDownType.Value = Math.Max(dlg.numericUpDownType.Minimum, item.Id_TypProstredku);
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
				item.Nazev = dlg.textBoxName.Text;
				item.Popis = dlg.textBoxDescription.Text;
				item.Id_TypProstredku = (int)dlg.numericUpDownType.Value;
				return item;
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			// OK needs a non-blank name.
			buttonOK.Enabled = textBoxName.Text.Trim().Length > 0;
		}
	}
}
