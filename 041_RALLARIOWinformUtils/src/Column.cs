/*
 * Holds a column width and renders it as a SpreadsheetML Column element, which WorkSheet.ToString
 * writes inside Table before the rows.
 */
using System;

namespace RALLARIO.Winform.Utils
{
    public class Column
    {
        #region Private Fields

        /// <summary>
        /// This is the default width when none is given. ToString always writes a width attribute,
        /// so every column carries one.
        /// </summary>
        private float _width = 54;
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        public Column()
        {
        }

        public Column(int width)
            :
            this()
        {
            _width = width;
        }

        #endregion Public Constructors

        #region Public Properties

        public float Width
        {
            get { return _width; }
            set { _width = value; }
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
            // Invariant "G" formatting keeps the decimal separator a period, so a width of 12.5 is
            // written as ss:Width="12.5".
            return String.Format("<Column ss:Width=\"{0}\"/>", _width.ToString("G", System.Globalization.CultureInfo.InvariantCulture));
        }

        #endregion Public Functions
    }
}
