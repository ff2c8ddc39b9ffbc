/*
 * Exports archived events from a database query to a file on a background thread, either as
 * delimited text or as an XHTML table. A caller builds the object with a date range, filters, a
 * module map, the target file and format options, then calls Open, which runs Save on a new
 * thread. Close and the finalizer only set a stop flag; Save passes it to the database through
 * BreakGetEvents and keeps reading until the enumeration ends. Save writes a row for each event
 * whose controller and module pair is in the module map. It reports events, progress, errors and
 * completion through events raised on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using VallaFen.Core;
using VallaFen.Database;

using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    public class SaveEventsThread
    {
        /// <summary>
        /// Chooses the output format: true writes an HTML table with header and footer, false
        /// writes one ToCSVString line per event.
        /// </summary>
        private bool _saveToHtml;

        /// <summary>
        /// Shared by all instances; each constructor takes the current value and then increments
        /// it, so ids start at 0.
        /// </summary>
        private static long _threadCounter = 0;
        private long _threadId;
        /// <summary>
        /// Set by Open and cleared at the end of Save, so a non-null value means a run is in
        /// progress.
        /// </summary>
        private Thread _thread;

        private IDDatabase _database;
        private List<WhereClause> _whereClauses = new List<WhereClause>();
        
        /// <summary>
        /// Written by Close or the finalizer and read by the worker loop; once it is seen, the loop
        /// asks the database to stop the query.
        /// </summary>
        private bool _break;

        private bool _newEventsFirst = true;

        /// <summary>
        /// Holds only an exception carried by an archived event; file and database errors go to
        /// OnException but are not stored here.
        /// </summary>
        private Exception _exception;

        private DateTime _dateFrom = new DateTime(2000, 1, 1);

        private DateTime _dateTo = DateTime.Now;

        /// <summary>
        /// Keyed by controller address * 256 + module address; for example, controller 2 and module
        /// 5 give key 517.
        /// </summary>
        private Dictionary<int, IDModuleDefinition> _assignedModules = new Dictionary<int, IDModuleDefinition>();

        private String _fileName = String.Empty;
        private char _delimiter = ',';
        private bool _quoteStrings = true;

        /// <summary>
        /// Used both for the HTML header row and for every data row, so headers and cells come from
        /// the same column set.
        /// </summary>
        private DataGridViewColumnCollection _columns;

        /// <summary>
        /// The print rules keep table rows from splitting across pages and repeat the thead on
        /// every printed page.
        /// </summary>
        internal static string _css =
            "\r\n" +
            "\r\n" +
            "@media print {\r\n" +
            "  table { page-break-after:auto }\r\n" +
            "  tr    { page-break-inside:avoid; page-break-after:auto }\r\n" +
            "  td    { page-break-inside:avoid; page-break-after:auto }\r\n" +
            "  thead { display:table-header-group }\r\n" +
            "  tfoot { display:table-footer-group }\r\n" +
            "}\r\n" +
            "\r\n" +
            "body\r\n" +
            "{\r\n" +
            "    font-family: sans-serif;\r\n" +
            "    font-size: 80%;\r\n" +
            "    background-color: #FFF;\r\n" +
            "    color: #000;\r\n" +
            "    margin: 1em;\r\n" +
            "    padding: 0em;\r\n" +
            "}\r\n" +
            "\r\n" +
            "h1\r\n" +
            "{\r\n" +
            "    font-size: 125%;\r\n" +
            "    color: #4169E1;\r\n" +
            "    font-weight: normal;\r\n" +
            "    margin: 0.5em 0em 0em 0em;\r\n" +
            "    padding: 0em;\r\n" +
            "}\r\n" +
            "\r\n" +
            ".outdated\r\n" +
            "{\r\n" +
            "    color: #444;\r\n" +
            "}\r\n" +
            "\r\n" +
            "h2\r\n" +
            "{\r\n" +
            "    font-size: 100%;\r\n" +
            "    font-weight: normal;\r\n" +
            "    color: #4169E1;\r\n" +
            "    margin: 0em 0em 0em 1em;\r\n" +
            "    padding: 0em;\r\n" +
            "}\r\n" +
            "\r\n" +
            "p\r\n" +
            "{\r\n" +
            "    font-size: 100%;\r\n" +
            "    font-weight: normal;\r\n" +
            "    margin: 0em 0em 0em 1em;\r\n" +
            "    padding: 0em;\r\n" +
            "}\r\n" +
            "\r\n" +
            "p.outdated\r\n" +
            "{\r\n" +
            "    color: #777;\r\n" +
            "}\r\n" +
            "\r\n" +
            "table\r\n" +
            "{\r\n" +
            "    border-collapse: collapse;\r\n" +
            "}\r\n" +
            "\r\n" +
            "tr.information\r\n" +
            "{\r\n" +
            "    background-color: #CAE4FF;\r\n" +
            "}\r\n" +
            "\r\n" +
            "tr.warning\r\n" +
            "{\r\n" +
            "    background-color: #FFFFD2;\r\n" +
            "}\r\n" +
            "\r\n" +
            "tr.alarm\r\n" +
            "{\r\n" +
            "    background-color: #FFDADA;\r\n" +
            "}\r\n" +
            "\r\n" +
            "td\r\n" +
            "{\r\n" +
            "    border: 1px solid #999;\r\n" +
            "    padding-left: 0.5em;\r\n" +
            "    padding-right: 0.5em;\r\n" +
            "}\r\n";

        public long ThreadId
        {
            get
            {
                return _threadId;
            }
        }

        /// <summary>
        /// Set only when an enumerated event carries an exception; stays null after a successful
        /// run.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _exception;
            }
        }

        /// <summary>
        /// Raised at the end of Save after the file and database are closed and _thread is cleared,
        /// whether the run succeeded or failed.
        /// </summary>
        public event EventHandler OnClose;

        public delegate void ExceptionEventHandler(object sender, Exception exception);
        /// <summary>
        /// Receives file creation errors, exceptions carried by events, and errors thrown while the
        /// events are read or written.
        /// </summary>
        public event ExceptionEventHandler OnException;

        public delegate void ArchiveEventEventHandler(object sender, ArchiveEvent e);
        /// <summary>
        /// Raised only for events that pass the module filter, just before each one is written to
        /// the file.
        /// </summary>
        public event ArchiveEventEventHandler OnFillEvent;

        public delegate void ProgressEventHandler(object sender, long value);
        /// <summary>
        /// Receives the running count of enumerated events, including events the module filter
        /// skips.
        /// </summary>
        public event ProgressEventHandler OnProgress;

        /// <summary>
        /// The collections are stored as given rather than copied, so later changes by the caller
        /// are seen by the worker thread.
        /// </summary>
        public SaveEventsThread(DateTime dateFrom, DateTime dateTo, Dictionary<int, IDModuleDefinition> assignedModules, List<WhereClause> whereClauses, IDDatabase database, String fileName, char delimiter, bool quoteStrings, bool newEventsFirst, bool saveToHtml, DataGridViewColumnCollection columns)
        {
            this._threadId = _threadCounter++;

            this._whereClauses = whereClauses;
            this._database = database;
            this._dateFrom = dateFrom;
            this._dateTo = dateTo;
            this._assignedModules = assignedModules;
            this._fileName = fileName;
            this._delimiter = delimiter;
            this._quoteStrings = quoteStrings;
            this._newEventsFirst = newEventsFirst;
            this._saveToHtml = saveToHtml;
            this._columns = columns;
        }

        /// <summary>
        /// Sets the same stop flag as Close.
        /// </summary>
        ~SaveEventsThread()
        {
            _break = true;
        }

        /// <summary>
        /// Starts a worker only when none is running. Resetting _break stops an earlier Close from
        /// ending the new run. Because Save clears _thread, Open can be called again after a run
        /// ends.
        /// </summary>
        public void Open()
        {
            if (_thread == null)
            {
                _break = false;
                _thread = new Thread(Save);
                _thread.Start();
            }
        }

        /// <summary>
        /// Only requests a stop and returns at once; completion is signalled later by OnClose.
        /// </summary>
        public void Close()
        {
            _break = true;
        }

        private void Save()
        {
            // Makes sure BreakGetEvents is set at most once per run.
            bool breakDatabase = false;

            // The query is obtained here, before the file is created, but it is enumerated only
            // after _database.Open further down.
            IEnumerable<ArchiveEvent> events = _database.GetEvents(_whereClauses, _dateFrom, _dateTo, _newEventsFirst);

            DateTime time = DateTime.Now;

            Exception exception = null;

            StreamWriter sw = null;

            bool complete = false;

            long counter = 0;

            try
            {
                // Passing false overwrites any existing file instead of appending to it.
                sw = new StreamWriter(_fileName, false, Encoding.UTF8);

                if (_saveToHtml)
                {
                    sw.WriteLine("<?xml version='1.0' encoding='utf-8'?>");
                    sw.WriteLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");

                    // The lang attributes take the lower-cased code of the active UI language.
                    sw.WriteLine(String.Format("<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{0}' lang='{0}'>", TranslationManager.Manager.ActiveLanguage.Code.ToLower()));

                    sw.WriteLine("<head>");
                    sw.WriteLine("<title>APS Administrator.EventsView</title>");
                    sw.WriteLine(String.Format("<style type=\"text/css\">{0}</style>", _css));
                    sw.WriteLine("</head>");
                    sw.WriteLine("<body>");
                    sw.WriteLine("<table>");
                    sw.WriteLine("<thead>");
                    sw.WriteLine(VallaFen.Core.ArchiveEvent.ToHtmlTableHeaderRow(_columns));
                    sw.WriteLine("</thead>");
                    sw.WriteLine("<tbody>");
                    
                }
            }
            catch (Exception ex0)
            {
                exception = ex0;
            }

            // If the file could not be created, the database is never opened and the error goes to
            // OnException in the else branch.
            if (exception == null)
            {
                try
                {
                    _database.Open();

                    using (IEnumerator<ArchiveEvent> eventE = events.GetEnumerator())
                    {
                        // The loop runs on _thread itself, so IsAlive stays true; the loop ends on
                        // complete, on an event exception, or on a thrown exception.
                        while (_thread.IsAlive && !complete)
                        {
                            if (eventE.MoveNext())
                            {
                                counter++;

                                ArchiveEvent archiveEvent = eventE.Current;

                                if (archiveEvent.Exception == null)
                                {
                                    // Events from modules missing from the map are counted but
                                    // neither raised nor written.
                                    if (_assignedModules.ContainsKey((archiveEvent.ControllerAddress * 256 + archiveEvent.ModuleAddress)))
                                    {
                                        if (OnFillEvent != null)
                                        {
                                            OnFillEvent(this, archiveEvent);
                                        }
                                        
                                        if (_saveToHtml)
                                        {
                                            sw.WriteLine(archiveEvent.ToHtmlTableRow(_columns));
                                        }
                                        else
                                        {
                                            sw.WriteLine(archiveEvent.ToCSVString(_delimiter, _quoteStrings, _columns));
                                        }
                                    }
                                }
                                else
                                {
                                    // One faulty event ends the export; the finally block still
                                    // closes the database and finishes the file.
                                    _exception = archiveEvent.Exception;

                                    // If an event handler was set for onException, call it
                                    if (OnException != null)
                                    {
                                        OnException(this, _exception);
                                    }

                                    // Break in anyway
                                    break;
                                }
                            }
                            else
                            {
                                // The last event is received
                                complete = true;
                            }

                            // A stop request does not leave the loop directly. It sets
                            // BreakGetEvents, and the loop continues until MoveNext returns false,
                            // which sets complete.
                            if (_break && !complete && !breakDatabase)
                            {
                                // Interrupt the query to the database that is searching for events
                                breakDatabase = true;
                                _database.BreakGetEvents = true;
                            }

                            // Runs at counts 1000, 2000 and so on. After the loop completes the
                            // count no longer rises, so a final multiple fires again. An empty
                            // result leaves counter at 0, which also triggers one sleep and
                            // OnProgress(0).
                            if (counter % 1000 == 0)
                            {
                                Thread.Sleep(1);

                                if (OnProgress != null)
                                {
                                    OnProgress(this, counter);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // These errors are reported but not stored in _exception, so the Exception
                    // property stays null for them.
                    if (OnException != null)
                    {
                        OnException(this, ex1);
                    }
                }
                finally
                {
                    // Close the database connection
                    _database.Close();

                    // The closing tags are written even after an error or a stop, so the table and
                    // document elements are closed.
                    if (_saveToHtml)
                    {
                        sw.WriteLine("</tbody>");
                        sw.WriteLine("</table>");
                        sw.WriteLine("</body>");
                        sw.WriteLine("</html>");
                    }
                    
                    sw.Close();
                }
            }
            else
            {
                if (OnException != null)
                {
                    OnException(this, exception);
                }
            }

            // Destroy the thread
            _thread = null;

            // If an event handler was set for onClose, call it
            if (OnClose != null)
            {
                OnClose(this, EventArgs.Empty);
            }
        }
    }
}
