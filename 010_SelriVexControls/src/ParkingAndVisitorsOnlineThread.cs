/*
 * Polls a SQL Server database on a background thread for new archive events and hands each batch
 * to subscribers. Open starts a worker running Loop. Each pass calls the stored procedure
 * gsMonitor with the last delivered event id, reads three result sets (server time, a settings
 * refresh string, event rows), filters the rows by the user's modules and raises MonitorRead with
 * an ArchiveEventsMonitor. The caller and the worker share ThreadStatus: Close sets Closing and
 * waits for the loop to set Closed, otherwise it aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using VallaFen.Core;

namespace SelriVex.Controls
{
  public class ParkingAndVisitorsOnlineThread
  {
    public delegate void MonitorEvent(object sender, ArchiveEventsMonitor monitor);

    private string _connectionString = string.Empty;
    private long _lastEventId;
    /// <summary>
    /// While true, each pass of the loop skips the query, the event and the sleep.
    /// </summary>
    private bool _paused;
    private Thread _thread;
    private ThreadStatuses _threadStatus = ThreadStatuses.Closed;

    private Dictionary<int, IDModuleDefinition> _assignedModules;
    /// <summary>
    /// Milliseconds Close waits for the worker to report Closed before aborting it.
    /// </summary>
    private int _workingThreadCloseMaxWaitTime = 2500;
    private IDPerson _loggedUser;
    /// <summary>
    /// Settings refresh string from the second result set, replaced only when the new value
    /// differs.
    /// </summary>
    private string _lastSettingRefreshString = string.Empty;

    public bool Paused
    {
      get { return _paused; }
      set { _paused = value; }
    }

    public ThreadStatuses ThreadStatus
    {
      get
      {
        return _threadStatus;
      }
      set
      {
        if (_threadStatus == value) return;

        _threadStatus = value;
      }
    }


    public enum ThreadStatuses
    {
      Opening = 0,
      Opened = 1,
      Closing = 2,
      Closed = 4
    }

    public event MonitorEvent MonitorRead;

    public ParkingAndVisitorsOnlineThread(string connectionString, Dictionary<int, IDModuleDefinition> assignedModules, IDPerson loggedUser)
    {
      _connectionString = connectionString;
      _assignedModules = assignedModules;
      _loggedUser = loggedUser;
    }

    public void ReloadEvents()
    {
      // The next pass sends 0 as @LastEventId instead of the last delivered id.
      _lastEventId = 0;
    }
    public void Open()
    {
      // A worker that is still running is stopped first, so that only one loop uses the shared
      // fields.
      if (_threadStatus != ThreadStatuses.Closed)
      {
        Close();
      }

      ThreadStatus = ThreadStatuses.Opening;
      _thread = new Thread(Loop);
      _thread.Name = "SelriVex.EventsOnline.WorkingThread";
      _thread.Start();
    }

    public void Close()
    {
      ThreadStatus = ThreadStatuses.Closing;

      // Checks every 30 ms, so a 2500 ms limit allows roughly 83 checks before the abort.
      DateTime closingEnd = DateTime.Now.AddMilliseconds(_workingThreadCloseMaxWaitTime);
      while (DateTime.Now < closingEnd)
      {
        Thread.Sleep(30);
        if (ThreadStatus == ThreadStatuses.Closed) break;
      }
      if (ThreadStatus != ThreadStatuses.Closed)
      {
        try
        {
          if(_thread !=null) _thread.Abort();
        }
        catch (Exception)
        {
          Thread.ResetAbort();
        }
        finally
        {
          // Set even when the abort path ran, so a later Open sees Closed and does not call Close
          // again.
          ThreadStatus = ThreadStatuses.Closed;
          _thread = null;
        }
      }
    }

    private void Loop()
    {
      while (_thread.IsAlive)
      {
        // This is how Close stops the worker: the loop leaves at its next check.
        if (ThreadStatus == ThreadStatuses.Closing)
        {
          break;
        }

        if (!_paused)
        {
          ThreadStatus = ThreadStatuses.Opened;

          var conn = new SqlConnection(_connectionString);
          var comm = new SqlCommand(); comm.Connection = conn;
          DateTime timeStart = DateTime.Now;
          DateTime timeEnd = DateTime.MinValue;
          var monitor = new ArchiveEventsMonitor();
          SqlDataReader reader = null;

          try
          {
            conn.Open();
            comm.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
            comm.CommandType = System.Data.CommandType.Text;

            object scalar = comm.ExecuteScalar();
            if (scalar != null)
            {
              int dataBaseVersion = (int)scalar;
            }

            comm.CommandText = "gsMonitor";
            comm.CommandType = System.Data.CommandType.StoredProcedure;
            // Only events newer than the last delivered id are requested.
            comm.Parameters.AddWithValue("@LastEventId", _lastEventId);

            reader = comm.ExecuteReader();

            // reads server time
            if (reader.Read())
            {
              monitor.ServerDateTime = reader.GetDateTime(0);
            }

            // reads setting refresh
            if (reader.NextResult() && reader.Read())
            {
              string lastSettingRefreshString = reader.GetString(0);

              if (_lastSettingRefreshString != lastSettingRefreshString)
              {
                _lastSettingRefreshString = lastSettingRefreshString;
              }
            }

            // In the third result set, columns 0 to 15 feed the ArchiveEvent constructor, column 4
            // holds the card code and column 16 the tag.
            if (reader.NextResult())
            {
              while (reader.Read())
              {
                var cardCode = new IDCardCode(reader.GetString(4));
                var evt = new ArchiveEvent(reader.GetInt64(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3),
                  cardCode, reader.GetString(5), reader.GetInt32(6), reader.GetString(7), reader.GetInt32(8),
                  reader.GetString(9), reader.GetInt32(10), reader.GetString(11), reader.GetInt32(12),
                  reader.GetDateTime(13), reader.GetString(14), reader.GetInt32(15), 0, 0);
                // Module key is controller address times 256 plus module address, e.g. controller
                // 3, module 5 gives 773. Administrators and global archive operators see every
                // event.
                if (_assignedModules.ContainsKey(evt.ControllerAddress * 256 + evt.ModuleAddress) ||
                    _loggedUser.IsAdministrator() || _loggedUser.IsGlobalArchiveOperator)
                {
                  evt.Tag = reader.GetString(16);
                  if (evt.Id_Person == 0) evt.PersonText = string.Empty;
                  monitor.Events.Add(evt);
                  // next request will be with this id
                  _lastEventId = evt.Id;   
                }
              }
            }
            reader.Close();
            conn.Close();
          }
          catch (Exception exc)
          {
            // Errors go to the subscriber in the monitor instead of ending the loop.
            monitor.Exception = exc;
          }
          finally
          {
            timeEnd = System.DateTime.Now;
            if (reader != null) reader.Dispose();
            comm.Dispose();
            conn.Dispose();
          }

          // Measured in the finally block, so failed requests also report a duration.
          monitor.RequestTime = (timeEnd - timeStart).TotalMilliseconds;

          if (MonitorRead != null)
          {
            try
            {
              // Runs on the worker thread. Handler exceptions are swallowed so polling continues.
              MonitorRead(this, monitor);
            }
            catch (Exception)
            {
            }
          }

          // Pause between passes.
          Thread.Sleep(250);
        }
      }

      // Signals Close that the worker has finished.
      ThreadStatus = ThreadStatuses.Closed;
    }
  }
}
