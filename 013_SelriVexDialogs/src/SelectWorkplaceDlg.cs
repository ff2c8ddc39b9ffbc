using System.Collections.Generic;
using VallaFen.Core;

namespace SelriVex.Dialogs
{
	/// <summary>
	/// Picks one workplace of the list handed in.
	/// </summary>
	public class SelectWorkplaceDlg : SelectItemDlg
	{
		public SelectWorkplaceDlg()
			: base("Select workplace")
		{
		}

		/// <summary>
		/// Returns the workplace chosen, or null on cancel.
		/// </summary>
		public static IDAttendantWorkplace Select(List<IDAttendantWorkplace> workplaces)
		{
			SelectWorkplaceDlg dlg = new SelectWorkplaceDlg();
			dlg.listBoxItems.DataSource = workplaces;
			return dlg.SelectedOnOK<IDAttendantWorkplace>();
		}
	}
}
