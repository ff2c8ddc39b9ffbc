/*
 * Holds one named sheet's columns and rows and renders it as a SpreadsheetML Worksheet element
 * with a single Table. WorkBook.Save writes the worksheets in list order. All Column elements are
 * written before the first Row, each in its own list's order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RALLARIO.Winform.Utils
{
    public class WorkSheet
    {
        #region Private Fields

        /// <summary>
        /// This name is used when the parameterless constructor is called. WorkBook's indexer looks
        /// sheets up by this value.
        /// </summary>
        private string _name = "WorkSheet";
        private List<Row> _rows = new List<Row>();
        private List<Column> _columns = new List<Column>();
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        public WorkSheet()
        {
        }

        public WorkSheet(string name)
            :
            this()
        {
            _name = name;
        }

        #endregion Public Constructors

        #region Public Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Row> Rows
        {
            get { return _rows; }
        }

        public List<Column> Columns
        {
            get { return _columns; }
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
            StringBuilder workSheetAsString = new StringBuilder();
            // The name is escaped, so a sheet named A&B is written as ss:Name="A&amp;B". Empty
            // Columns and Rows lists still produce an empty Table.
            workSheetAsString.Append(String.Format("<Worksheet ss:Name=\"{0}\">\r\n", System.Security.SecurityElement.Escape(_name)));
            workSheetAsString.Append("<Table>\r\n");
            foreach (Column column in _columns)
                workSheetAsString.Append(String.Format("{0}\r\n", column.ToString()));
            foreach (Row row in _rows)
                workSheetAsString.Append(String.Format("{0}\r\n", row.ToString()));
            workSheetAsString.Append("</Table>\r\n");
            workSheetAsString.Append("</Worksheet>");

            return workSheetAsString.ToString();
        }

        #endregion Public Functions
    }
}
