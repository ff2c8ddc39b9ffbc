using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace SelriVex.EventsOnline
{
  /// <summary>
  /// Pracovní vlákno
  /// </summary>
  public class WorkingThread
  {
    /// <summary>
    /// Status vlákna
    /// </summary>
    public enum ThreadStatuses
    {
      /// <summary>
      /// Někde se volá metoda Open
      /// </summary>
      Opening = 0,
      /// <summary>
      /// Uvnitř metody Opening na konci
      /// </summary>
      /// <remarks>
      /// Opening a Opened jsou 2 rozdíné události, pokud k prvnímu nemusí dojít, tak Opened by k události dojít mělo
      /// </remarks>
      Opened = 1,
      /// <summary>
      /// Někde se volá metoda Close
      /// </summary>
      Closing = 2,
      /// <summary>
      /// Uvnitř metody Close na konci
      /// </summary>
      Closed = 4
    }

    /// <summary>
    /// Delegát pro monitorovací událsot
    /// </summary>
    /// <param name="sender">Object, od koho událost pochází</param>
    /// <param name="monitor">Data načtená z databáze včetně informací o stavu vlákna</param>
    public delegate void MonitorEvent(object sender, VallaFen.Core.GSMonitor monitor);
    /// <summary>
    /// Událost, kterou využijí závislé třídy, aby zjisstaly že monitor načetl nová data
    /// </summary>
    public event MonitorEvent MonitorRead;
    private string _connectionString = string.Empty;
    private long _lastEventId = 0;
    private ThreadStatuses _threadStatus = ThreadStatuses.Closed;
    private bool _paused = false;
    private int _workingThreadCloseMaxWaitTime = 2500;
    private Thread _thread = null;
    private string _lastSettingRefreshString = string.Empty;
    /// <summary>
    /// Stav, zda je vlákno zpauzováno
    /// </summary>
    public bool Paused
    {
      get { return _paused; }
      set { _paused = value; }
    }
    /// <summary>
    /// Status vlákna
    /// </summary>
    public ThreadStatuses ThreadStatus
    {
      get { return _threadStatus; }
      set 
      {
        if (_threadStatus != value)
        {
          _threadStatus = value; 
        }
      }
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="connectionString">Připojovací řetězec k databázi</param>
    public WorkingThread(string connectionString)
    {
      _connectionString = connectionString;
    }
    /// <summary>
    /// Vymaže nahrané události a tím vynutí opětovné načtení
    /// </summary>
    public void ReloadEvents()
    {
      _lastEventId = 0;
    }
    /// <summary>
    /// Otevření vlákna
    /// </summary>
    public void Open()
    {
      // A second Open on a running instance first stops the old thread, so two loops never poll
      // with the same _lastEventId.
      if (_threadStatus != ThreadStatuses.Closed)
      {
        Close();
      }
      ThreadStatus = ThreadStatuses.Opening;
      _thread = new Thread(new ThreadStart(Loop));
      _thread.Name = "SelriVex.EventsOnline.WorkingThread";
      _thread.Start();
    }
    /// <summary>
    /// Zavření vlákna
    /// </summary>
    public void Close()
    {
      // Setting Closing is the signal the loop checks at the top of each pass; it then exits and
      // sets Closed itself.
      ThreadStatus = ThreadStatuses.Closing;
      //nejdříve "chvíli" počkám, třeba je vlákno zrovna v Sleep
      DateTime wcmwt = DateTime.Now.AddMilliseconds(_workingThreadCloseMaxWaitTime);      
      // Waits up to _workingThreadCloseMaxWaitTime (2500 ms) in 30 ms steps, which covers the
      // loop's 250 ms sleep plus a normal database round trip.
      while (DateTime.Now < wcmwt)
      {
        Thread.Sleep(30);
        if (ThreadStatus == ThreadStatuses.Closed)
        {
          break;
        }
      }
      //vlákno je nadále v pozici Opened, takže už ho zkusím ukončit nějak urychlením
      if (ThreadStatus != ThreadStatuses.Closed)
      {
        try
        {
          if (_thread != null)
          { 
            _thread.Abort(); 
          }
        }
        catch (Exception)
        {
          // Only cancels an abort raised on the calling thread itself; whatever happens, the
          // finally block marks the thread Closed.
          Thread.ResetAbort();
        }
        finally
        {
          ThreadStatus = ThreadStatuses.Closed;
          _thread = null;
        }
      }
    }
    /// <summary>
    /// Smyčka vlákna
    /// </summary>
    void Loop()
    {
      // Loop runs on _thread, so _thread must be assigned before Start; Close clears _thread only
      // after the loop has stopped or been aborted.
      while (_thread.IsAlive)
      {
        if (ThreadStatus == ThreadStatuses.Closing)
        {
          break;
        }
        if (!_paused)
        {
          // Set on every unpaused pass, so Opened is only reached once the first query cycle
          // begins.
          ThreadStatus = ThreadStatuses.Opened;
          SqlConnection conn = new SqlConnection(_connectionString);
          SqlCommand cmd = new SqlCommand();
          cmd.Connection = conn;
          //z důvodu měření času
          DateTime startDateTime = DateTime.Now;
          DateTime endDateTime = DateTime.MinValue;
          VallaFen.Core.GSMonitor monitor = new VallaFen.Core.GSMonitor();
          SqlDataReader dr = null;
          try
          {
            conn.Open();

            //zjištění verze databáze
            cmd.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
            cmd.CommandType = CommandType.Text;
            object o = cmd.ExecuteScalar();
            if (o != null)
            {
              int verze = (int)o;
            }

            cmd.CommandText = "gsMonitor";
            cmd.CommandType = CommandType.StoredProcedure;
            // On zero the procedure is asked from the start, which is how ReloadEvents forces all
            // events to be loaded again.
            cmd.Parameters.AddWithValue("@LastEventId", _lastEventId);

            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
              monitor.ServerDateTime = dr.GetDateTime(0);
            }

            // The reader's result sets are taken in a fixed order: server time, settings refresh
            // string, then events; each NextResult moves to the next one.
            if (dr.NextResult() && dr.Read())
            {
              string refreshString = dr.GetString(0);
              if (_lastSettingRefreshString != refreshString)
              {
                _lastSettingRefreshString = refreshString;
              }
            }

            if (dr.NextResult())
            {
              while (dr.Read())
              {
                // Columns 0 to 16 are read by position, so the column order returned by gsMonitor
                // must match these indexes exactly.
                VallaFen.Core.IDCardCode code = new VallaFen.Core.IDCardCode(dr.GetString(4));
                VallaFen.Core.ArchiveEvent ev = new VallaFen.Core.ArchiveEvent(dr.GetInt64(0), dr.GetInt32(1), dr.GetString(2), dr.GetInt32(3), code, dr.GetString(5), dr.GetInt32(6), dr.GetString(7), dr.GetInt32(8), dr.GetString(9), dr.GetInt32(10), dr.GetString(11), dr.GetInt32(12), dr.GetDateTime(13), dr.GetString(14), dr.GetInt32(15), 0, 0);
                ev.Tag = dr.GetString(16);
                if (ev.Id_Person == 0)
                {
                  ev.PersonText = string.Empty;
                }
                monitor.Events.Add(ev);
                // Rows are assumed ordered by Id, so the last row read becomes the starting point
                // of the next request.
                _lastEventId = ev.Id;
              }
            }
            dr.Close();
            conn.Close();
          }
          catch (Exception ex)
          {
            // A failed request is still reported: listeners get the exception together with the
            // measured time instead of losing the cycle.
            monitor.Exception = ex;
          }
          finally
          {
            endDateTime = DateTime.Now;
            if (dr != null)
            {
              dr.Dispose();
            }
            cmd.Dispose();
            conn.Dispose();
          }
          // Measured time covers connect, both commands and reading, for example 12:00:00.100 to
          // 12:00:00.145 gives 45 ms.
          monitor.RequestTime = (endDateTime - startDateTime).TotalMilliseconds;
          if (MonitorRead != null)
          {
            try
            {
              // Handlers run on this background thread, so Windows Forms listeners must marshal to
              // the UI thread; an exception thrown by a handler is swallowed so polling continues.
              MonitorRead.Invoke(this, monitor);
            }
            catch (Exception)
            { }
          }
          // About four requests per second plus the query time; the same pause applies while
          // paused so the Closing check keeps running.
          Thread.Sleep(250);
        }
        else
        {
          Thread.Sleep(250);
        }
      }
      ThreadStatus = ThreadStatuses.Closed;
    }
  }
}
