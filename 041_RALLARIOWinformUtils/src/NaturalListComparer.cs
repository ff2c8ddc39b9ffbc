/*
 * Compares two ListViewItem objects by the text of one subitem column. When both texts parse as
 * integers in the current culture, they are compared numerically; otherwise NaturalComparer
 * decides. The result is negated when the owning ListView sorts descending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace RALLARIO.Winform.Utils
{
	/// <summary>
	/// Extended comparer of system, treating numbers separately.
	/// </summary>
	public class NaturalListComparer : IComparer
	{
		private int col = 0;
		private NaturalComparer _comparer = new NaturalComparer();

		public NaturalListComparer()
		{
		}
		public NaturalListComparer(int column)
		{
			col = column;
		}

		public int Column {
			get { return col; }
			set { col = value; }
		}

		public int Compare(object x, object y)
		{
			int result = -1;

			double xv;
			double yv;

			// NumberStyles.Integer admits no decimal point, so "1.5" falls back to the text
			// comparer.
			if (double.TryParse(
				((ListViewItem)x).SubItems[col].Text,
				System.Globalization.NumberStyles.Integer,
				Application.CurrentCulture,
				out xv) && double.TryParse(
				((ListViewItem)y).SubItems[col].Text,
				System.Globalization.NumberStyles.Integer,
				Application.CurrentCulture,
				out yv))
				result = xv.CompareTo(yv);
			else
				result = _comparer.Compare(
					((ListViewItem)x).SubItems[col].Text,
					((ListViewItem)y).SubItems[col].Text);

			if (((ListViewItem)x).ListView.Sorting == SortOrder.Descending)
				return -result;
			else
				return result;
		}
	}
}
