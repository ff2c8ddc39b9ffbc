/*
 * Groups cells into one table row and renders it as a SpreadsheetML Row element. Each cell's
 * markup goes on its own line, in list order. WorkSheet.ToString calls this for each row in its
 * Rows list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RALLARIO.Winform.Utils
{
    public class Row
    {
        #region Private Fields

        private List<Cell> _cells = new List<Cell>();
        /// <summary>
        /// A height of 0 or less leaves out the height attribute, so the row keeps its default
        /// height.
        /// </summary>
        private float _height = 0;
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        public Row()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public List<Cell> Cells
        {
            get { return _cells; }
        }

        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        #endregion Public Properties

        #region Public Functions

        public override string ToString()
        {
            StringBuilder rowAsString = new StringBuilder();
            string heightString = string.Empty;
            // Invariant "G" formatting turns a height of 15.75 into ss:Height="15.75". An empty
            // Cells list still produces an opening and a closing Row tag.
            if (_height > 0)
                heightString = String.Format(" ss:Height=\"{0}\"", _height.ToString("G", System.Globalization.CultureInfo.InvariantCulture));
            rowAsString.Append(String.Format("<Row{0}>\r\n", heightString));
            foreach (Cell cell in _cells)
                rowAsString.Append(String.Format("{0}\r\n", cell.ToString()));
            rowAsString.Append("</Row>");

            return rowAsString.ToString();
        }

        #endregion Public Functions
    }
}
