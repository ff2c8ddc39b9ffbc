using System.Collections.Generic;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Picks one folder of the list handed in.
	/// </summary>
	public class SelectFolderDlg : SelectItemDlg
	{
		public SelectFolderDlg()
			: base("Select folder")
		{
		}

		/// <summary>
		/// Returns the folder chosen, or null on cancel.
		/// </summary>
		public static IDFolder Select(List<IDFolder> folders)
		{
			SelectFolderDlg dlg = new SelectFolderDlg();
			dlg.listBoxItems.DataSource = folders;
			return dlg.SelectedOnOK<IDFolder>();
		}
	}
}
