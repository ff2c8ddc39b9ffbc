/*
 * Orders ListView rows by the IDEvent held in each item's Tag, handing the comparison to
 * IDEventComparer.CompareStatic.
 */
using System.Collections;
using System.Windows.Forms;

using VallaFen.Core;

namespace SolvaTia
{
    public class IDEventListItemSorter : IComparer
    {
        public IDEventListItemSorter()
        {
        }

        public int Compare(object x, object y)
        {
            // Both arguments must be ListViewItems, or the cast gives null and the Tag access
            // throws; a Tag that is not an IDEvent is passed as null.
            return VallaFen.Core.IDEventComparer.CompareStatic
                ((x as ListViewItem).Tag as IDEvent, (y as ListViewItem).Tag as IDEvent);
        }
    }
}
