/*
 * Renders one spreadsheet cell as a SpreadsheetML Cell element. It picks the Data ss:Type from the
 * runtime type of the held value and adds an optional style id and merge attribute. Row.ToString
 * calls it once for each cell in its list. A style id written here has to match a Style that
 * WorkBook.Save writes in its Styles block. The GeneralDateLiteral id used for unstyled dates
 * refers to the style that WorkBook adds in its constructor.
 */
using System;

namespace RALLARIO.Winform.Utils
{
    public class Cell
    {
        #region Private Fields

        private object _data = null;
        private Style _style = null;
        /// <summary>
        /// ColSpan counts extra cells merged to the right; a value of 0 writes no merge attribute.
        /// </summary>
        private int _colSpan = 0;
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Only the value is required. Style stays null and ColSpan stays 0, so ToString writes
        /// neither a style id nor a merge attribute unless they are set later.
        /// </summary>
        public Cell(object data)
        {
            _data = data;
        }

        #endregion Public Constructors

        #region Public Properties

        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public Style Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public int ColSpan
        {
            get { return _colSpan; }
            set { _colSpan = value; }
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
            // The merge attribute is built once and inserted by whichever branch runs. For
            // example, ColSpan 2 gives ss:MergeAcross="2" right after the tag name, while 0 or a
            // negative value leaves it out.
            string colSpanString = string.Empty;
            if (_colSpan > 0)
                colSpanString = String.Format(" ss:MergeAcross=\"{0}\"", _colSpan.ToString());

            // The type tests exclude each other, and each branch returns. A value matching none of
            // the listed types, such as a bool or a char, reaches the last branch and is written
            // as String data.
            if (_data is DateTime)
            {
                // An unstyled date borrows the GeneralDateLiteral style that WorkBook registers,
                // so it still gets a date number format. The value is written year first, with a T
                // separator and milliseconds.
                if (_style == null)
                    return String.Format("<Cell ss:StyleID=\"GeneralDateLiteral\"{1}><Data ss:Type=\"DateTime\">{0}</Data></Cell>",
                                         ((DateTime)_data).ToString("yyyy-MM-ddTHH:mm:ss.fff"), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"DateTime\">{0}</Data></Cell>",
                                         ((DateTime)_data).ToString("yyyy-MM-ddTHH:mm:ss.fff"), _style.Id, colSpanString);
            }
            else if (_data is string)
            {
                // Strings are written with XML markup characters escaped.
                if (_style == null)
                    return String.Format("<Cell{1}><Data ss:Type=\"String\">{0}</Data></Cell>", System.Security.SecurityElement.Escape((string)_data), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"String\">{0}</Data></Cell>", System.Security.SecurityElement.Escape((string)_data), _style.Id, colSpanString);
            }
            else if (_data is byte ||
                     _data is sbyte ||
                     _data is Int16 ||
                     _data is UInt16 ||
                     _data is Int32 ||
                     _data is UInt32 ||
                     _data is Int64 ||
                     _data is UInt64)
            {
                // All eight integer types go through their own ToString, which gives plain digits
                // with an optional leading minus.
                if (_style == null)
                    return String.Format("<Cell{1}><Data ss:Type=\"Number\">{0}</Data></Cell>", _data.ToString(), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"Number\">{0}</Data></Cell>", _data.ToString(), _style.Id, colSpanString);
            }
            else if (_data is float)
            {
                // Invariant culture keeps the decimal separator a period whatever the machine
                // locale, so 1.5f is written as 1.5 and not as 1,5.
                if (_style == null)
                    return String.Format("<Cell{1}><Data ss:Type=\"Number\">{0}</Data></Cell>", ((float)_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"Number\">{0}</Data></Cell>", ((float)_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture), _style.Id, colSpanString);
            }
            else if (_data is double)
            {
                // Uses the same invariant "G" formatting as the float branch, applied to double.
                if (_style == null)
                    return String.Format("<Cell{1}><Data ss:Type=\"Number\">{0}</Data></Cell>", ((double)_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"Number\">{0}</Data></Cell>", ((double)_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture), _style.Id, colSpanString);
            }
            else if (_data is decimal)
            {
                // Decimal "G" formatting keeps the value's scale, so 2.50m is written as 2.50 with
                // a period separator.
                if (_style == null)
                    return String.Format("<Cell{1}><Data ss:Type=\"Number\">{0}</Data></Cell>", ((decimal)_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"Number\">{0}</Data></Cell>", ((decimal)_data).ToString("G", System.Globalization.CultureInfo.InvariantCulture), _style.Id, colSpanString);
            }
            else
            {
                // This fallback writes the value's own ToString as String data. For a bool that
                // text is True or False.
                if (_style == null)
                    return String.Format("<Cell{1}><Data ss:Type=\"String\">{0}</Data></Cell>", _data.ToString(), colSpanString);
                else
                    return String.Format("<Cell ss:StyleID=\"{1}\"{2}><Data ss:Type=\"String\">{0}</Data></Cell>", _data.ToString(), _style.Id, colSpanString);
            }
        }

        #endregion Public Functions
    }
}
