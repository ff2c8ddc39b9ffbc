using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Picks one status of the web visualisation, starting at the current one.
	/// </summary>
	public class SelectWebStatusDlg : SelectItemDlg
	{
		public SelectWebStatusDlg()
			: base("Select status")
		{
			listBoxItems.DrawMode = DrawMode.OwnerDrawFixed;
			listBoxItems.ItemHeight = 20;
			listBoxItems.DrawItem += new DrawItemEventHandler(this.listBoxItems_DrawItem);
			buttonOK.Enabled = false;
		}

		/// <summary>
		/// Returns the status chosen, or null on cancel.
		/// </summary>
		public static DRStatus Select(DRStatus current, List<DRStatus> statuses)
		{
			SelectWebStatusDlg dlg = new SelectWebStatusDlg();
			foreach (DRStatus status in statuses)
			{
				dlg.listBoxItems.Items.Add(status);
				if (current != null && status.IdStatus == current.IdStatus)
					dlg.listBoxItems.SelectedItem = status;
			}
			return dlg.SelectedOnOK<DRStatus>();
		}

		private void listBoxItems_DrawItem(object sender, DrawItemEventArgs e)
		{
			DRStatus status = e.Index >= 0 ? (DRStatus)listBoxItems.Items[e.Index] : null;
			DrawImageItem(e, status?.Img, status?.Name);
		}
	}
}
