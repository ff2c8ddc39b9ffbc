/*
 * Describes a named cell style and renders it as a SpreadsheetML Style element. Cell.ToString
 * refers to it by its Id, and WorkBook.Save writes every style in its Styles list before any
 * worksheet. The number format is either one of the named formats or a custom format string, and
 * the two property setters keep these consistent. Choosing a named format clears the custom
 * string, and setting a non-empty custom string switches back to Custom. Font, alignment and wrap
 * settings are always written; a number format is written only when one has been chosen.
 */
using System;
using System.Text;

namespace RALLARIO.Winform.Utils
{
    public class Style
    {
        #region Public Enumerations

        public enum HorizontalAlignments { Left, Right };
        /// <summary>
        /// Custom also means "no named format": with an empty custom string, no NumberFormat
        /// element is written at all.
        /// </summary>
        public enum NumberFormats { GeneralDate, LongDate, MediumDate, ShortDate, LongTime, MedumTime, ShortTime, Custom, Standard };

        #endregion Public Enumerations

        #region Private Fields

        private string _customNumberFormat = string.Empty;
        /// <summary>
        /// The default is Custom with an empty string, so a new style carries no number format.
        /// </summary>
        private NumberFormats _numberFormat = NumberFormats.Custom;
        private HorizontalAlignments _horizontalAlingnment = HorizontalAlignments.Left;
        private bool _bold = false;
        private bool _italic = false;
        /// <summary>
        /// Font size is written as ss:Size and stays 10 unless changed.
        /// </summary>
        private int _size = 10;
        private string _id = string.Empty;
        private bool _wrapText = false;
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The id is written here as ss:ID and by each cell as ss:StyleID, which is how a cell
        /// refers to this style.
        /// </summary>
        public Style(string id)
        {
            _id = id;
        }

        #endregion Public Constructors

        #region Public Properties

        public string CustomNumberFormat
        {
            get { return _customNumberFormat; }
            set
            {
                _customNumberFormat = value;
                // Clearing the custom string with an empty value leaves the format at Custom,
                // which then writes no NumberFormat element.
                if (_customNumberFormat != string.Empty)
                    _numberFormat = NumberFormats.Custom;
            }
        }

        public NumberFormats NumberFormat
        {
            get { return _numberFormat; }
            set
            {
                _numberFormat = value;
                // Choosing Custom itself keeps any existing custom string, so that string is still
                // in effect afterwards.
                if (value != NumberFormats.Custom)
                    _customNumberFormat = string.Empty;
            }
        }

        public HorizontalAlignments HorizontalAlingnment
        {
            get { return _horizontalAlingnment; }
            set { _horizontalAlingnment = value; }
        }

        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        public bool Italic
        {
            get { return _italic; }
            set { _italic = value; }
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool WrapText
        {
            get { return _wrapText; }
            set { _wrapText = value; }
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
            StringBuilder styleAsString = new StringBuilder();
            styleAsString.Append(String.Format("<Style ss:ID=\"{0}\">\r\n", _id));
            // Each named format maps to its display name in ss:Format. For example, ShortDate
            // writes ss:Format="Short Date" and MedumTime writes Medium Time.
            if (_numberFormat != NumberFormats.Custom)
            {
                switch (_numberFormat)
                {
                    case NumberFormats.GeneralDate:
                        styleAsString.Append("<NumberFormat ss:Format=\"General Date\"/>\r\n");
                        break;

                    case NumberFormats.LongDate:
                        styleAsString.Append("<NumberFormat ss:Format=\"Long Date\"/>\r\n");
                        break;

                    case NumberFormats.LongTime:
                        styleAsString.Append("<NumberFormat ss:Format=\"Long Time\"/>\r\n");
                        break;

                    case NumberFormats.MediumDate:
                        styleAsString.Append("<NumberFormat ss:Format=\"Medium Date\"/>\r\n");
                        break;

                    case NumberFormats.MedumTime:
                        styleAsString.Append("<NumberFormat ss:Format=\"Medium Time\"/>\r\n");
                        break;

                    case NumberFormats.ShortDate:
                        styleAsString.Append("<NumberFormat ss:Format=\"Short Date\"/>\r\n");
                        break;

                    case NumberFormats.ShortTime:
                        styleAsString.Append("<NumberFormat ss:Format=\"Short Time\"/>\r\n");
                        break;

                    case NumberFormats.Standard:
                        styleAsString.Append("<NumberFormat ss:Format=\"Standard\"/>\r\n");
                        break;
                }
            }
            else
            {
                // The custom format text is copied into the attribute exactly as given.
                if (_customNumberFormat != string.Empty)
                    styleAsString.Append(String.Format("<NumberFormat ss:Format=\"{0}\"/>\r\n", _customNumberFormat));
            }
            // Booleans become 1 or 0. For example, Bold on, Italic off and size 12 give
            // ss:Bold="1" ss:Italic="0" ss:Size="12".
            styleAsString.Append(String.Format("<Font ss:Bold=\"{0}\" ss:Italic=\"{1}\" ss:Size=\"{2}\"/>\r\n", (_bold ? "1" : "0"), (_italic ? "1" : "0"), _size));
            // The placeholders are not in order. {0} is the fixed vertical value Center, {2} is
            // the horizontal enum name (Left or Right), and {1} is the wrap flag as 1 or 0.
            styleAsString.Append(String.Format("<Alignment ss:Vertical=\"{0}\" ss:Horizontal=\"{2}\" ss:WrapText=\"{1}\"/>\r\n", "Center", (_wrapText ? "1" : "0"), _horizontalAlingnment.ToString()));
            styleAsString.Append("</Style>");

            return styleAsString.ToString();
        }

        #endregion Public Functions
    }
}
