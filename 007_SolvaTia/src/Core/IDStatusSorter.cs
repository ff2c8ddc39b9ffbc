using System.Collections;

namespace SolvaTia.Core
{
    /// <summary>
    /// Provides a mechanism for sorting IDStatus by Id
    /// in a ListView
    /// </summary>
    public class IDStatusSorter : IComparer
    {
        public IDStatusSorter() { }

        public int Compare(object x, object y)
        {
            // Orders rows by ascending IDStatus Id, so both ListViewItems must carry an IDStatus
            // in their Tag.
            return ((x as System.Windows.Forms.ListViewItem).Tag as IDStatus).Id - ((y as System.Windows.Forms.ListViewItem).Tag as IDStatus).Id;
        }
    }
}
