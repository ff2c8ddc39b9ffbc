/*
 * Writes log entries from the database to a UTF-8 file in a worker thread, either as delimited
 * lines or as XHTML table rows. Calling Open launches Save; calling Close just raises _break,
 * which Save passes once to the database as BreakGetLogEntries. Every entry goes to OnFillLogEntry
 * and is then written, OnProgress gets the count every 1000 entries, and failures reach
 * OnException. OnClose is raised from the worker when Save returns, after _thread has been
 * cleared.
 */
using VallaFen.Core;
using VallaFen.Database;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace SelriVex.Controls
{
  public class SaveLogEntriesThread
  {
    #region Constructors
    /// <summary>
    /// The constructor overrides every defaulted field. Ids come from a static counter shared by
    /// all instances, so ids are 0, 1, 2 in creation order.
    /// </summary>
    public SaveLogEntriesThread(DateTime dateFrom, 
                                DateTime dateTo, 
                                List<LogWhereClause> whereClauses, 
                                IDDatabase database, 
                                string fileName, 
                                char delimiter,
                                bool quoteStrings,
                                bool newLogEntriesFirst,
                                bool saveToHtml)
    {
      _threadId = _threadCounter++;
      _whereClauses = whereClauses;
      _database = database;
      _dateFrom = dateFrom;
      _dateTo = dateTo;
      _fileName = fileName;
      _delimiter = delimiter;
      _quoteStrings = quoteStrings;
      _newLogEntriesFirst = newLogEntriesFirst;
      _saveToHtml = saveToHtml;
    }

    /// <summary>
    /// Collection of the object raises the stop flag.
    /// </summary>
    ~SaveLogEntriesThread()
    {
      _break = true;
    }
    #endregion

    #region Events
    public event EventHandler OnClose;

    public delegate void ExceptionEventHandler(object sender, Exception exception);
    public event ExceptionEventHandler OnException;

    public delegate void LogEntryEventHandler(object sender, LogEntry e);
    public event LogEntryEventHandler OnFillLogEntry;

    public delegate void ProgressEventHandler(object sender, Int64 value);
    public event ProgressEventHandler OnProgress;

    #endregion

    #region Properties
    public Int64 ThreadId
    {
      get { return _threadId; }
    }

    public Exception Exception
    {
      get { return _exception; }
    }

    #endregion

    #region Public Methods
    /// <summary>
    /// This is a no-op while a run is active. Because Save nulls _thread on exit, calling it again
    /// afterwards repeats the export, with _break reset so the new run is not stopped at once.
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
    /// Returns immediately; the worker notices the flag only between entries.
    /// </summary>
    public void Close()
    {
      _break = true;
    }

    #endregion

    #region Private Methods
    private void Save()
    {
      bool callDBBreak = false;
      // Only the sequence is obtained here; entries are read after _database.Open() in the loop.
      IEnumerable<LogEntry> values = _database.GetLogEntries(_whereClauses,
                                                             _dateFrom,
                                                             _dateTo,
                                                             _newLogEntriesFirst);

      DateTime start = DateTime.Now;

      Exception exception = null;

      StreamWriter stream = null;

      bool end = false;
      Int64 count = 0;

      // A failure while opening the file or writing the XHTML header skips the database work
      // entirely, and the error is raised through OnException in the else branch.
      try
      {
        stream = new StreamWriter(_fileName, false, Encoding.UTF8);

        if (_saveToHtml)
        {
            stream.WriteLine("<?xml version='1.0' encoding='utf-8'?>");
            stream.WriteLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
            // The language code of the active translation, lowercased, fills both lang attributes.
            stream.WriteLine(string.Format("<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{0}' lang='{0}'>", RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage.Code.ToLower()));
            stream.WriteLine("<head>");
            stream.WriteLine("<title>APS Administrator.LogView</title>");
            stream.WriteLine(string.Format("<style type=\"text/css\">{0}</style>", _css));
            stream.WriteLine("</head>");
            stream.WriteLine("<body>");
            stream.WriteLine("<table>");
        }
      }
      catch (Exception e)
      {
        exception = e;
      }

      if (exception == null)
      {
        try
        {
          _database.Open();
          using (var enumerator = values.GetEnumerator())
          {
            // The loop handles one entry per pass until the sequence is exhausted or an entry
            // reports an error.
            while (_thread.IsAlive == true && !end)
            {
              if (enumerator.MoveNext() == false)
              {
                end = true;
              }
              else
              {
                count++;
                var value = enumerator.Current;

                // Entries carrying an Exception stop the export without being written, and their
                // exception becomes the value of the Exception property.
                if (value.Exception == null)
                {
                  if (OnFillLogEntry != null)
                  {
                    OnFillLogEntry(this, value);
                  }
                  
                  if (_saveToHtml)
                  {
                    stream.WriteLine(value.ToHtmlTableRow());
                  }
                  else
                  {
                      stream.WriteLine(value.ToCSVString(_delimiter, _quoteStrings));
                  }
                }
                else
                {
                  _exception = value.Exception;
                  if (OnException != null)
                  {
                    OnException(this, _exception);
                  }

                  break;
                }
              }

              // callDBBreak makes sure BreakGetLogEntries is set only once. The loop then
              // continues to drain the enumerator, so how soon it ends depends on the database's
              // sequence.
              if (_break && !end)
              {
                if (!callDBBreak)
                {
                  callDBBreak = true;
                  _database.BreakGetLogEntries = true;
                }
              }

              // With count 3000, for example, the worker sleeps 1 ms and reports 3000. Because
              // this also runs on the final pass, a run with no entries still reports 0.
              if ((count % 1000) == 0)
              {
                Thread.Sleep(1);

                if (OnProgress != null)
                {
                  OnProgress(this, count);
                }
              }
            }
          }
        }
        catch (Exception e)
        {
          // Errors thrown during reading, writing or inside event handlers are reported here, but
          // the Exception property is left unchanged.
          if (OnException != null)
          {
            OnException(this, e);
          }
        }
        finally
        {
          // The database is closed and the file is finished with its closing tags on every path
          // through the try block.
          _database.Close();
          if (_saveToHtml)
          {
            stream.WriteLine("</table>");
            stream.WriteLine("</body>");
            stream.WriteLine("</html>");
          }
          stream.Close();
        }
      }
      else
      {
        if (OnException != null)
        {
          OnException(this, exception);
        }
      }

      // Clearing _thread must happen before OnClose, so a handler can call Open again.
      _thread = null;

      if (OnClose != null)
      {
        OnClose(this, EventArgs.Empty);
      }
    }

    #endregion

    #region Private Members
    private bool _saveToHtml;

    private Int64 _threadId;
    private static Int64 _threadCounter = 0;
    private Thread _thread;

    private IDDatabase _database;

    private List<LogWhereClause> _whereClauses = new List<LogWhereClause>();

    private bool _break;
    private bool _newLogEntriesFirst = true;

    private Exception _exception;

    private DateTime _dateFrom = new DateTime(2000, 1, 1);
    private DateTime _dateTo = DateTime.Now;

    private Dictionary<int, IDModuleDefinition> _assignedModules = new Dictionary<int, IDModuleDefinition>();

    private string _fileName = string.Empty;
    private char _delimiter = ',';
    private bool _quoteStrings = true;

    /// <summary>
    /// Style sheet for the HTML export; its print rules keep rows and cells from splitting across
    /// pages and repeat table headers and footers.
    /// </summary>
    internal static string _css
     = @"

@media print {
  table { page-break-after:auto }
  tr    { page-break-inside:avoid; page-break-after:auto }
  td    { page-break-inside:avoid; page-break-after:auto }
  thead { display:table-header-group }
  tfoot { display:table-footer-group }
}

body
{
    font-family: sans-serif;
    font-size: 80%;
    background-color: #FFF;
    color: #000;
    margin: 1em;
    padding: 0em;
}

h1
{
    font-size: 125%;
    color: #4169E1;
    font-weight: normal;
    margin: 0.5em 0em 0em 0em;
    padding: 0em;
}

.outdated
{
    color: #444;
}

h2
{
    font-size: 100%;
    font-weight: normal;
    color: #4169E1;
    margin: 0em 0em 0em 1em;
    padding: 0em;
}

p
{
    font-size: 100%;
    font-weight: normal;
    margin: 0em 0em 0em 1em;
    padding: 0em;
}

p.outdated
{
    color: #777;
}

table
{
    border-collapse: collapse;
}

tr.information
{
    background-color: #CAE4FF;
}

tr.warning
{
    background-color: #FFFFD2;
}

tr.alarm
{
    background-color: #FFDADA;
}

td
{
    border: 1px solid #999;
    padding-left: 0.5em;
    padding-right: 0.5em;
}
";

    #endregion
  }
}
