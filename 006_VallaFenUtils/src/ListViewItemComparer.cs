/*
 * Orders ListView rows for a column sort: Compare pulls each row's text for the chosen column
 * through ColumnText and compares the pair. Column and Ascending can be changed on the same
 * instance before the next sort.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    /// <summary>
    /// Sorts ListView items by the text of one column: numerically when both texts are whole
    /// numbers, else as text of the current culture. A missing sub-item counts as empty text.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int _column;
        private bool _ascending = true;

        public ListViewItemComparer(int column)
        {
            _column = column;
        }

        public ListViewItemComparer(int column, bool ascending)
        {
            _column = column;
            _ascending = ascending;
        }

        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        public bool Ascending
        {
            get { return _ascending; }
            set { _ascending = value; }
        }

        public int Compare(object x, object y)
        {
            string a = ColumnText((ListViewItem)x);
            string b = ColumnText((ListViewItem)y);
            long na, nb;
            int result;
            // Both texts must parse before the numeric path is taken: "10" against "9" compares as
            // 10 > 9, where text order would put "10" first, while "10" against "abc" falls back
            // to text.
            if (long.TryParse(a, NumberStyles.Integer, CultureInfo.CurrentCulture, out na) && long.TryParse(b, NumberStyles.Integer, CultureInfo.CurrentCulture, out nb))
            {
                result = na.CompareTo(nb);
            }
            else
            {
                result = string.Compare(a, b, StringComparison.CurrentCulture);
            }
            // Descending order only negates the comparison, so equal texts still give 0.
            return _ascending ? result : -result;
        }

        private string ColumnText(ListViewItem item)
        {
            return _column < item.SubItems.Count ? item.SubItems[_column].Text : string.Empty;
        }
    }
}
