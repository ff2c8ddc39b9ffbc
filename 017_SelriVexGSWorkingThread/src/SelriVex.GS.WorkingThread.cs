/*
 * Polls a SQL Server database on a background thread, running the gsMonitor stored procedure about
 * every 250 ms and passing each result to OnMonitorRead subscribers as an ArchiveEventsMonitor.
 * Open starts the loop. Close and the loop coordinate through the shared ThreadStatus: Close sets
 * Closing, the loop answers with Closed, and Close aborts the thread if that answer does not come
 * in time. _lastEventId carries over from one poll to the next, so each call asks only for events
 * after the last one read. Reload sets it back to zero. OnSettingChanged fires only when the
 * settings string returned by the procedure differs from the previous one.
 */
using VallaFen.Core;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace SelriVex.GS.WorkingThread
{
    public class GSThread
    {
        #region Main Thread properties & variables

        public delegate void GSMonitorEvent(Object sender, ArchiveEventsMonitor monitor);

        public enum ThreadStatuses { Opening = 0, Opened = 1, Closing = 2, Closed = 4 };
        /// <summary>
        /// Starting at Closed lets the first Open skip calling Close.
        /// </summary>
        private ThreadStatuses _threadStatus = ThreadStatuses.Closed;

        private string _connectionString = String.Empty;

        /// <summary>
        /// Milliseconds Close waits for the loop to report Closed before aborting the thread.
        /// </summary>
        private int _workingThreadCloseMaxWaitTime = 2500;
        private long _lastEventId;
        /// <summary>
        /// While set, the loop only sleeps: it runs no query, raises no event and leaves
        /// ThreadStatus unchanged.
        /// </summary>
        private bool _paused;
        /// <summary>
        /// Starts empty, so the first non-empty settings string raises OnSettingChanged.
        /// </summary>
        private string _lastSettingRefreshString = String.Empty;
        private Thread _thread;

        public event GSMonitorEvent OnMonitorRead;
        public event EventHandler OnSettingChanged;

        public bool Paused { get { return _paused; } set { _paused = value; } }

        public ThreadStatuses ThreadStatus
        {
            get { return _threadStatus; }
            set
            {
                // Only assigns when the value differs. No notification is raised either way.
                if (_threadStatus != value)
                {
                    _threadStatus = value;
                }
            }
        }

        #endregion Main Thread properties & variables

        /// <summary>
        /// Poll counter kept modulo 32. The database version is read only on passes where it is
        /// zero.
        /// </summary>
        private Int32 _databaseVersionChecker = 0;

        public GSThread(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void Reload()
        {
            _lastEventId = 0;
        }

        public void Open()
        {
            // Stops any previous loop first, so a second Open does not leave two loops polling.
            if (_threadStatus != ThreadStatuses.Closed)
            {
                Close();
            }
            ThreadStatus = ThreadStatuses.Opening;
            // Zeroing the counter makes the new loop read the database version on its first poll.
            _databaseVersionChecker = 0;

            _thread = new Thread(Loop)
            {
                Name = "SelriVex.GS.WorkingThread"
            };
            _thread.Start();
        }

        public void Close()
        {
            // The loop checks for Closing once per pass. A pass already in progress, including
            // subscriber handlers, has about 2500 ms to finish before the abort below.
            ThreadStatus = ThreadStatuses.Closing;
            DateTime endWait = DateTime.Now.AddMilliseconds(_workingThreadCloseMaxWaitTime);
            while (DateTime.Now < endWait)
            {
                Thread.Sleep(30);
                if (ThreadStatus == ThreadStatuses.Closed)
                {
                    break;
                }
            }

            // The finally block forces Closed and drops the thread reference, whether the abort
            // succeeds or throws.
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
                    Thread.ResetAbort();
                }
                finally
                {
                    ThreadStatus = ThreadStatuses.Closed;
                    _thread = null;
                }
            }
        }

        private void Loop()
        {
            Int32 currentDatabaseVersion = 0;
            try
            {
                while (_thread.IsAlive)
                {
                    // This is the normal exit path. The status reaches Closed at the end of the
                    // method.
                    if (ThreadStatus == ThreadStatuses.Closing) break;
                    if (!_paused)
                    {
                        // Each polling pass sets Opened, so the Opening status set by Open becomes
                        // Opened on the first unpaused pass.
                        ThreadStatus = ThreadStatuses.Opened;

                        var monitor = new ArchiveEventsMonitor();

                        // Brackets the database work. The finally below always sets end, so
                        // RequestTime is set even after an error.
                        var begin = DateTime.Now;
                        var end = DateTime.MinValue;

                        using (var connection = new SqlConnection(_connectionString))
                        {
                            using (var command = connection.CreateCommand())
                            {
                                try
                                {
                                    connection.Open();

                                    // The version is a local of this thread, so each Open reads it
                                    // again. If the query returns null, it stays 0.
                                    if (_databaseVersionChecker == 0)
                                    {
                                        command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                                        command.CommandType = System.Data.CommandType.Text;
                                        Object resultVerze = command.ExecuteScalar();
                                        if (resultVerze != null)
                                            currentDatabaseVersion = (Int32)resultVerze;
                                    }
                                    _databaseVersionChecker++;
                                    // Example: a read at 0 leaves the counter at 1. After 31 more
                                    // passes it reaches 32 % 32 = 0, and the version is read
                                    // again. If an earlier step throws, the counter stays at 0 and
                                    // the next pass retries the read.
                                    _databaseVersionChecker = _databaseVersionChecker % 32;

                                    command.CommandText = "gsMonitor";
                                    command.CommandType = System.Data.CommandType.StoredProcedure;
                                    command.Parameters.AddWithValue("@LastEventId", _lastEventId);
                                    // Versions above 68 receive @AlertLevel 0. With version 0
                                    // (unread or null), the procedure is called without it.
                                    if (currentDatabaseVersion > 68)
                                        command.Parameters.AddWithValue("@AlertLevel", 0);  // jen urovne s prioritou 0, nebo vic (aktualizace podle databazove verze)

                                    // The reader expects the server time in the first result set
                                    // and the settings string in the second. Any further sets are
                                    // identified by their column count.
                                    var dr = command.ExecuteReader();

                                    if (dr.Read())
                                    {
                                        monitor.ServerDateTime = dr.GetDateTime(0);
                                    }

                                    if (dr.NextResult() && dr.Read())
                                    {
                                        var setting = dr.GetString(0);
                                        if (_lastSettingRefreshString != setting)
                                        {
                                            _lastSettingRefreshString = setting;
                                            //aktualizace nastaveni pouze, pokud se pri prvotnim nebo opakovanem nacteni liší od predchoziho stavu
                                            if (OnSettingChanged != null)
                                            {
                                                OnSettingChanged.Invoke(this, EventArgs.Empty);
                                            }
                                        }
                                    }

                                    while (dr.NextResult())
                                    {
                                        // Sets with 17 columns are events and sets with 1 column
                                        // are confirmations. Sets with other widths are skipped
                                        // without being read.
                                        if (dr.FieldCount == 17)
                                        {
                                            while (dr.Read())
                                            {
                                                // Column 4 is wrapped in IDCardCode. The last two
                                                // constructor arguments are always passed as 0.
                                                IDCardCode icode = new IDCardCode(dr.GetString(4));
                                                var ev = new ArchiveEvent(
                                                    dr.GetInt64(0), dr.GetInt32(1), dr.GetString(2),
                                                    dr.GetInt32(3), icode, dr.GetString(5), dr.GetInt32(6), dr.GetString(7),
                                                    dr.GetInt32(8), dr.GetString(9), dr.GetInt32(10), dr.GetString(11),
                                                    dr.GetInt32(12), dr.GetDateTime(13), dr.GetString(14), dr.GetInt32(15), 0, 0);
                                                ev.Tag = dr.GetString(16);
                                                // Events with person id 0 get an empty PersonText.
                                                if (ev.Id_Person == 0)
                                                {
                                                    ev.PersonText = String.Empty;
                                                }
                                                monitor.Events.Add(ev);
                                                // The id of the last row read becomes the lower
                                                // bound for the next poll.
                                                _lastEventId = ev.Id;
                                            }
                                        }
                                        if (dr.FieldCount == 1)
                                        {
                                            while (dr.Read())
                                            {
                                                var conf = new ArchiveEventConfirmation(
                                                    dr.GetInt32(0));
                                                monitor.Confirmations.Add(conf);
                                            }
                                        }
                                    }
                                    dr.Close();
                                    connection.Close();
                                }
                                catch (Exception ex)
                                {
                                    // A failure anywhere in the query pass is attached to the
                                    // monitor instead of ending the loop. Subscribers still
                                    // receive whatever was collected before the error.
                                    monitor.Exception = ex;
                                }
                                finally
                                {
                                    end = DateTime.Now;
                                }
                            }

                            // Time spent opening, querying and reading, in milliseconds.
                            monitor.RequestTime = (end - begin).TotalMilliseconds;

                            try
                            {
                                // begin and end are measured again around the handlers, but this
                                // second interval is not stored.
                                begin = DateTime.Now;
                                if (OnMonitorRead != null)
                                {
                                    try
                                    {
                                        // Exceptions thrown by subscribers are swallowed, so a
                                        // failing handler does not stop polling.
                                        OnMonitorRead.Invoke(this, monitor);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                end = DateTime.Now;
                            }
                            catch (ThreadAbortException)
                            {
                                // An abort is rethrown so it reaches the outer handler instead of
                                // being swallowed here.
                                throw;
                            }
                            catch
                            {
                                // nema za nasledek skonceni cyklu
                            }
                        }
                    }
                    // Runs on every pass, paused or not, and sets the polling interval.
                    Thread.Sleep(250);
                }
            }
            catch (ThreadAbortException)
            {
                // Cancelling the abort lets the thread continue to the final status assignment.
                Thread.ResetAbort();
            }
            catch
            {
            }

            // This is the signal Close waits for while polling ThreadStatus.
            ThreadStatus = ThreadStatuses.Closed;
        }
    }
}
