/*
 * Holds one log record: ids and display texts for a user, a record, a record type and an
 * operation, plus a timestamp, an optional note and an optional exception. Each *Text property
 * falls back to the id in parentheses when no text is set, and reading it sets the matching *Found
 * flag when a text is present. The *String properties return the raw text without that fallback.
 * The export methods turn an entry into a CSV line or an HTML table row, either in a fixed
 * seven-field order or following the visible DataGridView columns sorted by DisplayIndex. The
 * static header methods build matching header lines from the same columns.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Utils;

namespace VallaFen.Core
{
    public class LogEntry : ITranslatable
    {
        #region Translatable texts

        /// <summary>
        /// The default date pattern is day.month.year. Being [Translatable], it is loaded through
        /// TranslationManager and used by DateText and by every export.
        /// </summary>
        [Translatable]
        private static string rsDateFormatString = "dd.MM.yyyy";
        [Translatable]
        private static string rsTimeFormatString = "HH:mm:ss";

        public NameValueCollection GetNames()
        {
            NameValueCollection result = TranslationManager.GetNames(this);
            return result;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        #endregion

        #region Instance constructors

        public LogEntry()
        {
        }

        /// <summary>
        /// Only the exception is set. Every id stays 0 and every text empty, so the *Text
        /// properties return "(0)" and LogDateTime stays DateTime.MinValue.
        /// </summary>
        public LogEntry(Exception exception)
        {
            _exception = exception;
        }

        /// <summary>
        /// Chains to the nine-argument constructor and then adds the note; without a note-taking
        /// constructor, _note stays null.
        /// </summary>
        public LogEntry(int id_User, string userText, int id_Record, string recordText, int id_RecordType,
                            string recordTypeText, int id_Operation, string operationText,
                            DateTime logDateTime, string note)
            : this(id_User, userText, id_Record, recordText, id_RecordType, recordTypeText, 
                    id_Operation, operationText, logDateTime)
        {
            _note = note;
        }

        public LogEntry(int id_User, string userText, int id_Record, string recordText, int id_RecordType,
                            string recordTypeText, int id_Operation, string operationText, 
							DateTime logDateTime)
        {
            _id_User = id_User;
            this._userText = userText;

            _id_Record = id_Record;
            this._recordText = recordText;
            _id_RecordType = id_RecordType;
            this._recordTypeText = recordTypeText;
            _id_Operation = id_Operation;
            this._operationText = operationText;

            _logDateTime = logDateTime;
        }

        /// <summary>
        /// Leaves all texts empty, so each *Text property shows its id in parentheses until a text
        /// is assigned.
        /// </summary>
        public LogEntry(DateTime logDateTime, int id_User, int id_Record, int id_RecordType,
                        int id_Operation)
        {
            _id_User = id_User;
            this._userText = string.Empty;

            _id_Record = id_Record;
            this._recordText = string.Empty;

            _id_RecordType = id_RecordType;
            this._recordTypeText = string.Empty;

            _id_Operation = id_Operation;
            this._operationText = string.Empty;

            _logDateTime = logDateTime;
        }

        public LogEntry(DateTime logDateTime, int id_User, int id_Record, int id_RecordType,
                        int id_Operation, string note)
            : this(logDateTime, id_User, id_Record, id_RecordType, id_Operation)
        {
            _note = note;
        }

        #endregion

        #region Access to public properties

        private int _id_User;

        public int Id_User
        {
            get { return _id_User; }
            set { _id_User = value; }
        }


        /// <summary>
        /// No constructor sets this flag. It becomes true by direct assignment, or as a side effect
        /// of reading UserText while a text is stored.
        /// </summary>
        private bool _userFound;

        public bool UserFound
        {
            get { return _userFound; }
            set { _userFound = value; }
        }

        private string _userText = "";

        public string UserText
        {
            get
            {
                // Any value other than the empty string, including null, counts as found and is
                // returned unchanged. Example: with no text and Id_User 42 the result is "(42)",
                // and UserFound is left as it was.
                if (_userText != string.Empty)
                {
                    _userFound = true;
                    return (_userText);
                }
                else
                {
                    return (string.Format("({0})", Id_User.ToString()));
                }
            }
            set { _userText = value; }
        }

        /// <summary>
        /// Returns the raw text without the id fallback and without touching UserFound.
        /// </summary>
        public string UserString
        {
            get { return _userText; }
        }


        private int _id_Record;

        public int Id_Record
        {
            get { return _id_Record; }
            set { _id_Record = value; }
        }


        private bool _recordFound;

        public bool RecordFound
        {
            get { return _recordFound; }
            set { _recordFound = value; }
        }

        private string _recordText = "";

        public string RecordText
        {
            get
            {
                // Follows the same rule as UserText: a stored text sets RecordFound, otherwise the
                // id is shown as "(id)".
                if (_recordText != string.Empty)
                {
                    _recordFound = true;
                    return (_recordText);
                }
                else
                {
                    return (string.Format("({0})", Id_Record.ToString()));
                }
            }
            set { _recordText = value; }
        }

        public string RecordString
        {
            get { return _recordText; }
        }


        private int _id_RecordType;

        public int Id_RecordType
        {
            get { return _id_RecordType; }
            set { _id_RecordType = value; }
        }


        private bool _recordTypeFound;

        public bool RecordTypeFound
        {
            get { return _recordTypeFound; }
            set { _recordTypeFound = value; }
        }

        private string _recordTypeText = "";

        public string RecordTypeText
        {
            get
            {
                // Follows the same rule as UserText, setting RecordTypeFound only when a text is
                // stored.
                if (_recordTypeText != string.Empty)
                {
                    _recordTypeFound = true;
                    return (_recordTypeText);
                }
                else
                {
                    return (string.Format("({0})", Id_RecordType.ToString()));
                }
            }
            set { _recordTypeText = value; }
        }

        public string RecordTypeString
        {
            get { return _recordTypeText; }
        }


        private int _id_Operation;

        public int Id_Operation
        {
            get { return _id_Operation; }
            set { _id_Operation = value; }
        }

        private bool _operationFound;

        public bool OperationFound
        {
            get { return _operationFound; }
            set { _operationFound = value; }
        }

        private string _operationText = "";

        public string OperationText
        {
            get
            {
                // Follows the same rule as UserText, setting OperationFound only when a text is
                // stored.
                if (_operationText != string.Empty)
                {
                    _operationFound = true;
                    return (_operationText);
                }
                else
                {
                    return (string.Format("({0})", Id_Operation.ToString()));
                }
            }
            set { _operationText = value; }
        }

        public string OperationString
        {
            get { return _operationText; }
        }


        /// <summary>
        /// Null unless a note-taking constructor set it; the export methods replace null with an
        /// empty string wherever they test it.
        /// </summary>
        private string _note;

        public string NoteString
        {
            get { return _note; }
        }


        /// <summary>
        /// Remains the value for entries made without a timestamp, such as those from the exception
        /// constructor.
        /// </summary>
        private DateTime _logDateTime = DateTime.MinValue;

        public DateTime LogDateTime
        {
            get { return _logDateTime; }
            set { _logDateTime = value; }
        }

        public string DateText
        {
            // Uses the currently loaded pattern; with the default, day and month are two digits
            // separated by dots.
            get { return _logDateTime.ToString(rsDateFormatString); }
        }

        public string TimeText
        {
            get { return _logDateTime.ToString(rsTimeFormatString); }
        }

        /// <summary>
        /// Set only by the exception constructor or this property; none of the export methods write
        /// it out.
        /// </summary>
        private Exception _exception;
        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        private object _tag;

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Writes all seven fields in a fixed order: date, time, user, operation, record type,
        /// record and note, separated by the delimiter. With quoteStrings set, a text field is
        /// wrapped in quotes, with its inner quotes doubled, only when it contains the delimiter;
        /// date and time are never quoted. Example with ';': the user text a;b"c becomes "a;b""c",
        /// while a text holding a quote but no ';' is left as it is. A null note is written as an
        /// empty field.
        /// </summary>
        public string ToCSVString(char delimiter, bool quoteStrings)
        {
            string doubleQuote = quoteStrings ? "\"" : string.Empty;
            return string.Format("{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}",
                    delimiter, doubleQuote,
                    LogDateTime.ToString(rsDateFormatString),
                    LogDateTime.ToString(rsTimeFormatString),
                    quoteStrings && UserText.IndexOf(delimiter) > -1 ? doubleQuote + UserText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : UserText,
                    quoteStrings && OperationText.IndexOf(delimiter) > -1 ? doubleQuote + OperationText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : OperationText,
                    quoteStrings && RecordTypeText.IndexOf(delimiter) > -1 ? doubleQuote + RecordTypeText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : RecordTypeText,
                    quoteStrings && RecordText.IndexOf(delimiter) > -1 ? doubleQuote + RecordText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : RecordText,
                    quoteStrings && (NoteString ?? string.Empty).IndexOf(delimiter) > -1 ? doubleQuote + NoteString.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : NoteString);
        }

        /// <summary>
        /// Builds one CSV line from the visible grid columns only, in on-screen order, so the
        /// export matches what the user sees. Each handled column appends its value followed by the
        /// delimiter, and the final delimiter is removed at the end.
        /// </summary>
        public string ToCSVString(char delimiter, bool quoteStrings, DataGridViewColumnCollection columns)
        {
            string text = string.Empty;
            string doubleQuote = quoteStrings ? "\"" : string.Empty;
            List<DataGridViewColumn> visibleColumns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in columns)
            {
                if (column.Visible) visibleColumns.Add(column);
            }
            // OrderBy is a stable sort, so columns with equal DisplayIndex keep their collection
            // order.
            visibleColumns = visibleColumns.OrderBy(c => c.DisplayIndex).ToList();
            foreach (DataGridViewColumn column in visibleColumns)
            {
                // Columns are matched by Name; a visible column with any other name contributes
                // nothing, not even a delimiter.
                switch (column.Name)
                {
                    case "ColumnEntryDate":
                        text += string.Format("{0}{1}",
                                        (LogDateTime.ToString(rsDateFormatString).IndexOf(delimiter) > -1 ? doubleQuote + LogDateTime.ToString(rsDateFormatString).Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : LogDateTime.ToString(rsDateFormatString)),
                                        delimiter);
                        break;
                    case "ColumnEntryTime":
                        text += string.Format("{0}{1}",
                                        (LogDateTime.ToString(rsTimeFormatString).IndexOf(delimiter) > -1 ? doubleQuote + LogDateTime.ToString(rsTimeFormatString).Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : LogDateTime.ToString(rsTimeFormatString)),
                                        delimiter);
                        break;
                    // Text fields follow the same quoting rule as the fixed-order overload:
                    // quoted, with inner quotes doubled, only when quoteStrings is set and the
                    // text contains the delimiter.
                    case "ColumnUser":
                        text += string.Format("{0}{1}",
                                        (quoteStrings && UserText.IndexOf(delimiter) > -1 ? doubleQuote + UserText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : UserText),
                                        delimiter);
                        break;
                    case "ColumnOperation":
                        text += string.Format("{0}{1}",
                                        (quoteStrings && OperationText.IndexOf(delimiter) > -1 ? doubleQuote + OperationText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : OperationText),
                                        delimiter);
                        break;
                    case "ColumnRecordType":
                        text += string.Format("{0}{1}",
                                        (quoteStrings && RecordTypeText.IndexOf(delimiter) > -1 ? doubleQuote + RecordTypeText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : RecordTypeText),
                                        delimiter);
                        break;
                    case "ColumnRecord":
                        text += string.Format("{0}{1}",
                                        (quoteStrings && RecordText.IndexOf(delimiter) > -1 ? doubleQuote + RecordText.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : RecordText),
                                        delimiter);
                        break;
                    case "ColumnNote":
                        text += string.Format("{0}{1}",
                                        (quoteStrings && (NoteString ?? string.Empty).IndexOf(delimiter) > -1 ? doubleQuote + NoteString.Replace(doubleQuote, doubleQuote + doubleQuote) + doubleQuote : NoteString),
                                        delimiter);
                        break;
                }
            }
            // Removes the trailing delimiter left by the last column, so x;y; becomes x;y. When no
            // handled column is visible, the result stays empty.
            if (string.Empty != text)
            {
                text = text.Remove(text.Length - 1);
            }
            return text;
        }

        /// <summary>
        /// Joins the header texts of the visible columns, sorted by DisplayIndex, with the
        /// delimiter; header texts are written without quoting. The header lists every visible
        /// column, while ToCSVString writes cells only for the seven handled names. Header and rows
        /// therefore line up only when every visible column has one of those names.
        /// </summary>
        public static string HeaderToCSVString(char delimiter, bool quoteStrings, DataGridViewColumnCollection columns)
        {
            // Create sorted list of columns
            List<DataGridViewColumn> visibleColumns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in columns)
            {
                if (column.Visible) visibleColumns.Add(column);
            }
            visibleColumns = visibleColumns.OrderBy(c => c.DisplayIndex).ToList();
            string result = string.Empty;
            string doubleQuote = quoteStrings ? "\"" : string.Empty;
            foreach (DataGridViewColumn column in visibleColumns)
            {
                if (column.Visible)
                {
                    result += string.Format("{0}{1}",
                                    column.HeaderText,
                                    delimiter);
                }
            }
            if (string.Empty != result)
            {
                result = result.Remove(result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Produces a fixed-order HTML row in the same field order as the CSV line, and each row
        /// carries the logEntry class. Text fields pass through EncodeHTMLEntities, date and time
        /// are inserted as formatted, and a null note becomes an empty cell. The row ends with
        /// CRLF, unlike the column-based overload.
        /// </summary>
        public string ToHtmlTableRow()
        {
            string rowClass = string.Empty;
            rowClass = " class = \"logEntry\"";
            // Placeholder {6} is the class attribute inside the tr tag and {7} is the note cell,
            // which is why the placeholders are out of order.
            return (string.Format("<tr{6}><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{7}</td></tr>\r\n",
                        LogDateTime.ToString(rsDateFormatString),
                        LogDateTime.ToString(rsTimeFormatString),
                        UserText.EncodeHTMLEntities(),
                        OperationText.EncodeHTMLEntities(),
                        RecordTypeText.EncodeHTMLEntities(),
                        RecordText.EncodeHTMLEntities(),
                        rowClass,
                        (NoteString ?? string.Empty).EncodeHTMLEntities()));
        }

        /// <summary>
        /// Builds an HTML row from the visible columns sorted by DisplayIndex, matched by Name as
        /// in the CSV overload. Columns with unknown names are skipped, and no line break follows
        /// the closing tag.
        /// </summary>
        public string ToHtmlTableRow(DataGridViewColumnCollection columns)
        {
            string text = string.Empty;
            // Row style
            string rowClass = string.Empty;
            rowClass = " class = \"logEntry\"";
            text += string.Format("<tr{0}>", rowClass);

            // Create sorted list of columns
            List<DataGridViewColumn> visibleColumns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in columns)
            {
                if (column.Visible) visibleColumns.Add(column);
            }
            visibleColumns = visibleColumns.OrderBy(c => c.DisplayIndex).ToList();
            foreach (DataGridViewColumn column in visibleColumns)
            {
                switch (column.Name)
                {
                    case "ColumnEntryDate":
                        text += string.Format("<td>{0}</td>",
                                        LogDateTime.ToString(rsDateFormatString));
                        break;
                    case "ColumnEntryTime":
                        text += string.Format("<td>{0}</td>",
                                        LogDateTime.ToString(rsTimeFormatString));
                        break;
                    case "ColumnUser":
                        text += string.Format("<td>{0}</td>",
                                        UserText.EncodeHTMLEntities());
                        break;
                    case "ColumnOperation":
                        text += string.Format("<td>{0}</td>",
                                        OperationText.EncodeHTMLEntities());
                        break;
                    case "ColumnRecordType":
                        text += string.Format("<td>{0}</td>",
                                        RecordTypeText.EncodeHTMLEntities());
                        break;
                    case "ColumnRecord":
                        text += string.Format("<td>{0}</td>",
                                        RecordText.EncodeHTMLEntities());
                        break;
                    case "ColumnNote":
                        text += string.Format("<td>{0}</td>",
                                        (NoteString ?? string.Empty).EncodeHTMLEntities());
                        break;
                }
            }
            text += "</tr>";
            return text;
        }

        /// <summary>
        /// Builds the header row for the column-based HTML export: all columns are sorted by
        /// DisplayIndex, and each visible one becomes a th cell. Header texts are inserted without
        /// EncodeHTMLEntities.
        /// </summary>
        public static string ToHtmlTableHeaderRow(DataGridViewColumnCollection columns)
        {
            // Create sorted list of columns
            List<DataGridViewColumn> visibleColumns = columns.Cast<DataGridViewColumn>().ToList();
            visibleColumns = visibleColumns.OrderBy(c => c.DisplayIndex).ToList();
            string text = string.Empty;

            // Row style
            string rowClass = string.Empty;
            rowClass = " class = \"logEntry\"";
            text += string.Format("<tr{0}>", rowClass);
            foreach (DataGridViewColumn column in visibleColumns)
            {
                if (column.Visible)
                {
                    text += string.Format("<th>{0}</th>",
                                    column.HeaderText);
                }
            }
            text += "</tr>";
            return text;
        }

        #endregion
    }
}
