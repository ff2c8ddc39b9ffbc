using System;
using System.Windows.Forms;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Edits the name and description of a resource family of the web visualisation.
	/// </summary>
	public class EditWebResourceFamilyDlg : OkCancelDlg
	{
		private TextBox textBoxName;
		private TextBox textBoxDescription;

		public EditWebResourceFamilyDlg()
			: base("Resource family")
		{
			textBoxName = AddRow("labelName", "Name:", new TextBox { Name = "textBoxName" });
			textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
			textBoxDescription = AddRow("labelDescription", "Description:", new TextBox { Name = "textBoxDescription" });
			buttonOK.Enabled = false;
			AddButtons();
		}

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
	}
}
