using System;
using System.Windows.Forms;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Picks one item of a list: OK needs a selection, a double click picks it.
	/// </summary>
	public class SelectItemDlg : OkCancelDlg
	{
		protected ListBox listBoxItems;

		protected SelectItemDlg(string caption)
			: base(caption, 12)
		{
			listBoxItems = AddRow(null, null, new ListBox { Name = "listBoxItems", DisplayMember = "Name", IntegralHeight = false, Height = 260 }, 296);
			listBoxItems.SelectedIndexChanged += new EventHandler(this.listBoxItems_SelectedIndexChanged);
			listBoxItems.DoubleClick += new EventHandler(this.listBoxItems_DoubleClick);
			FormBorderStyle = FormBorderStyle.Sizable;
			MaximizeBox = true;
			AddButtons(320);
			listBoxItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			buttonOK.Anchor = buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		}

		/// <summary>
		/// Shows the dialog; returns the item chosen, or null on cancel.
		/// </summary>
		protected T SelectedOnOK<T>() where T : class
		{
			using (this)
				return ShowDialog() == DialogResult.OK ? listBoxItems.SelectedItem as T : null;
		}

		private void listBoxItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = listBoxItems.SelectedItem != null;
		}

		private void listBoxItems_DoubleClick(object sender, EventArgs e)
		{
			if (listBoxItems.SelectedItem != null)
				DialogResult = DialogResult.OK;
		}
	}
}
