/*
 * Exports credit operations from the database to a UTF-8 file on a background thread, as delimited
 * text lines or as rows of an XHTML table. Open starts a worker that runs Save once. Close only
 * sets the shared _break flag, which Save turns into a single stop request on the database. Each
 * row is passed to OnFillCreditOperation before it is written, the count is reported every 1000
 * rows, and errors go to OnException. At the end Save clears _thread and raises OnClose, and every
 * event fires on the worker thread rather than the caller's.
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
  public class SaveCreditOperationsThread
  {
    #region Constructors
    /// <summary>
    /// All settings are fixed here, so the field initializers for dates, delimiter and ordering are
    /// always overwritten. Each instance takes the next value of the static counter as its id: the
    /// first gets 0, the second 1.
    /// </summary>
    public SaveCreditOperationsThread(DateTime dateFrom, 
                                      DateTime dateTo, 
                                      List<CRKreditWhereClause> whereClauses, 
                                      IDDatabase database, 
                                      string fileName, 
                                      char delimiter,
                                      bool quoteStrings,
                                      bool newCreditOperationsFirst,
                                      bool saveToHtml,
                                      Dictionary<int, CRKreditOperationType> creditOperationTypesCollection)
    {
      _threadId = _threadCounter++;
      _whereClauses = whereClauses;
      _database = database;
      _dateFrom = dateFrom;
      _dateTo = dateTo;
      _fileName = fileName;
      _delimiter = delimiter;
      _quoteStrings = quoteStrings;
      _newCreditOperationsFirst = newCreditOperationsFirst;
      _saveToHtml = saveToHtml;
      _creditOperationsCollection = creditOperationTypesCollection;
    }

    /// <summary>
    /// When the object is collected, this raises the same stop flag as Close.
    /// </summary>
    ~SaveCreditOperationsThread()
    {
      _break = true;
    }
    #endregion

    #region Events
    public event EventHandler OnClose;

    public delegate void ExceptionEventHandler(object sender, Exception exception);
    public event ExceptionEventHandler OnException;

    public delegate void CreditOperationEventHandler(object sender, CRKreditOperation e);
    public event CreditOperationEventHandler OnFillCreditOperation;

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
    /// Starts a worker only when none is running. Save resets _thread to null when it ends, so a
    /// finished export can be started again with the same settings, and clearing _break first keeps
    /// an earlier Close from carrying over.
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
    /// Neither stops the thread nor waits for it; Save sees the flag on its next pass and forwards
    /// it to the database once.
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
      // The sequence is requested before the output file is created and before _database.Open();
      // MoveNext pulls items only inside the loop below, after Open has run.
      IEnumerable<CRKreditOperation> values = _database.GetCreditOperations(_whereClauses,
                                                                            _dateFrom,
                                                                            _dateTo,
                                                                            _newCreditOperationsFirst,
                                                                            _creditOperationsCollection);

      DateTime start = DateTime.Now;

      Exception exception = null;

      StreamWriter stream = null;

      bool end = false;
      Int64 count = 0;

      // If creating the file or writing the header throws, the exception is kept and the database
      // is never opened; it is reported below, and OnClose still fires.
      try
      {
        stream = new StreamWriter(_fileName, false, Encoding.UTF8);

        if (_saveToHtml)
        {
          stream.WriteLine("<?xml version='1.0' encoding='utf-8'?>");
          stream.WriteLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
          stream.WriteLine(string.Format("<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{0}' lang='{0}'>", RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage.Code.ToLower()));
          stream.WriteLine("<head>");
          stream.WriteLine("<title>APS Administrator.CreditView</title>");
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
            // Each pass reads at most one item, and the loop ends when MoveNext returns false or
            // when an item carries its own exception.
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

                // An item whose Exception is set is not written. That exception is stored for the
                // Exception property, reported, and ends the export, while the finally block still
                // closes the file.
                if (value.Exception == null)
                {
                  if (OnFillCreditOperation != null)
                  {
                    OnFillCreditOperation(this, value);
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

              // The loop does not exit on _break. It sets BreakGetKreditEntries once, guarded by
              // callDBBreak, and then keeps reading until the database sequence ends.
              if (_break && !end)
              {
                if (!callDBBreak)
                {
                  callDBBreak = true;
                  _database.BreakGetKreditEntries = true;
                }
              }

              // On every 1000th item the worker yields briefly and reports the running count. The
              // check also runs on the pass that finds the end, so an empty result reports 0, and
              // exactly 2000 items report 2000 twice.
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
          // Exceptions from the database, the enumerator or any event handler end up here. They
          // are reported but, unlike item exceptions, not stored in the Exception property.
          if (OnException != null)
          {
            OnException(this, e);
          }
        }
        finally
        {
          // This runs after a normal end, an item error and a thrown exception alike, so in each
          // case the HTML closing tags are written and the file is closed.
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

      // Clearing the reference lets Open start a new run; OnClose follows whether or not the
      // export succeeded.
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

    private List<CRKreditWhereClause> _whereClauses = new List<CRKreditWhereClause>();

    private bool _break;
    private bool _newCreditOperationsFirst = true;

    private Exception _exception;

    private DateTime _dateFrom = new DateTime(2000, 1, 1);
    private DateTime _dateTo = DateTime.Now;

    private Dictionary<int, IDModuleDefinition> _assignedModules = new Dictionary<int, IDModuleDefinition>();

    private string _fileName = string.Empty;
    private char _delimiter = ',';
    private bool _quoteStrings = true;

    private Dictionary<int, CRKreditOperationType> _creditOperationsCollection;

    /// <summary>
    /// Style sheet copied into the style element of every HTML export.
    /// </summary>
    internal static string _css
     = @"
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
    font-weight: bold;
    margin: 1em 0em 0.5em 0em;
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
    margin: 0.5em 0em 0.5em 0em;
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

table.Summary
{
    border-collapse: collapse;
    background-color: #D7E4F2;
}

table.Summary th 
{
    text-align: left;
    border: 1px solid;
    border-color: grey;
    padding: 0em 0.5em 0em 0.5em;
}

table.credOps
{
    border-collapse: collapse;
}

table.credOps th 
{
    text-align: left;
    border: 1px solid;
    border-color: grey;
    padding: 0em 0.5em 0em 0.5em;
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
