/*
 * Polls a database on a background thread and merges device status records into a shared
 * CRTMonitor, which is then handed to StatusChanged subscribers. Each pass calls the StatusMonitor
 * stored procedure with the last server time received, stores the new server time, and updates or
 * adds devices keyed by system id and hardware address. Open starts the worker, and Close stops it
 * through the shared ThreadStatus value, aborting the thread if it has not reported Closed within
 * _workingThreadCloseMaxWaitTime. ReloadVisualization resets the stored time so the next pass
 * sends the initial date again.
 */
using System;
using System.Threading;
using System.Data.SqlClient;

using VallaFen.Core;
using SelriVex.DeviceStatus;

using System.Data;

namespace SelriVex.Controls
{
    // threading na pravidelny update
    public class CRT571VisualizationThread
    {
        #region Public properties
        public CRTMonitor monitor { get { return _monitor; } set { _monitor = value; } }
        // paused
        public bool Paused { get { return _paused; } set { _paused = value; } }
        // thread status
        public ThreadStatuses ThreadStatus { get { return _threadStatus; } set { if (_threadStatus != value) { _threadStatus = value; } } }
        // events
        public delegate void StatusChange(object sender, CRTMonitor monitor);
        /// <summary>
        /// Raised on the worker thread after every unpaused pass, including passes whose query
        /// failed, so handlers run off the caller's thread.
        /// </summary>
        public event StatusChange StatusChanged;
        #endregion
        #region Private variables
       
       
        private DateTime _lastStatusChange = new DateTime(2000, 1, 1);
        private CRTMonitor _monitor = new CRTMonitor();
        private bool _paused = false;
        private Thread _thread;
        // connection string
        private string _connectionString = string.Empty;
        // thread status
        private ThreadStatuses _threadStatus = ThreadStatuses.Closed;
        // enums
        public enum ThreadStatuses { Opening = 0, Opened = 1, Closing = 2, Closed = 4 }
        // time in milisec, if thread is not closed in this time, thread is aborted
        private int _workingThreadCloseMaxWaitTime = 2500;

        // background thread for all visualization
        //  loop connect to database

        #endregion
        #region Constructor destructor
        
        #endregion

        // construktor
        /// <summary>
        /// Inicializace vlakna pro vizualizace
        /// </summary>
        /// <param name="connectionString"></param>
        public CRT571VisualizationThread(string connectionString)
        {
            _connectionString = connectionString;
        }

        private string _lastSettingRefreshString = string.Empty;
        /// <summary>
        /// metoda pro znovu nacteni nastaveni
        /// </summary>
        /// <remarks>
        ///  retrivne nastaveni datumu
        /// </remarks> 
        public void ReloadVisualization()
        {
            // The next pass sends the same initial date as the very first pass did.
            _lastStatusChange = new DateTime(2000, 1, 1);
        }

        // Open
        public void Open()
        {           
            // Calling Open on a running instance closes the current worker first, so the new
            // thread replaces it in _thread.
            if (_threadStatus != ThreadStatuses.Closed)
                Close();
            // Stays Opening until the first unpaused pass sets Opened; while paused from the
            // start, it never leaves Opening.
            ThreadStatus = ThreadStatuses.Opening;
            _thread = new Thread(Loop);
            _thread.Name = "SelriVex.Controls.CRT571VisualizationThread";
            _thread.Start();
        }
        // close
        public void Close()
        {
            ThreadStatus = ThreadStatuses.Closing;

            // Close checks every 30 ms for up to 2500 ms. A pass can be in a 250 ms sleep or a
            // long SQL call, so the deadline may pass before Loop reaches its exit.
            DateTime compareTime = DateTime.Now.AddMilliseconds(_workingThreadCloseMaxWaitTime);
            while (DateTime.Now < compareTime)
            {
                Thread.Sleep(30);
                if (ThreadStatus == ThreadStatuses.Closed)
                    break;
            }
            // On timeout the thread is aborted and the finally block forces Closed and clears
            // _thread; if Loop exited in time, _thread keeps pointing at the finished thread.
            if (ThreadStatus != ThreadStatuses.Closed)
            {
                try
                {
                    if (_thread != null)
                        _thread.Abort();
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
        // main loop
        private void Loop()
        {           
            // The loop ends through the Closing check below, not through IsAlive.
            while (_thread.IsAlive)
            {
                if (ThreadStatus == ThreadStatuses.Closing)
                    break;
                else
                {
                    // While paused, no query runs and no event is raised, but the 250 ms sleep and
                    // the Closing check still apply.
                    if (!_paused)
                    {
                        ThreadStatus = ThreadStatuses.Opened;
                        // get refreshed
                        DateTime startTime = DateTime.Now;
                        DateTime finishTime = DateTime.MinValue;
                        // Any failure to connect, query or decode ends only this pass; the monitor
                        // keeps its previous data and polling resumes after the sleep.
                        try
                        {
                            using (SqlConnection connection = new SqlConnection(_connectionString))
                            {
                                connection.Open();
                                // read all C004560s - crtStatusMonitor           
                                using (SqlCommand command = connection.CreateCommand())
                                {
                                    command.CommandText = "StatusMonitor";
                                    command.CommandType = CommandType.StoredProcedure;
                                    command.Parameters.AddWithValue("@StavZmena", _lastStatusChange);
                                    SqlDataReader dataReader = command.ExecuteReader();
                                    // The first result set is read as one row whose column 0 is
                                    // the server time, which becomes the next @StavZmena.
                                    if (dataReader.Read())
                                    {
                                        monitor.ServerDateTime = dataReader.GetDateTime(0);
                                        _lastStatusChange = monitor.ServerDateTime;
                                    }
                                    // The second result set holds one row per device: system id,
                                    // hardware address, and a status blob in column 2.
                                    if (dataReader.NextResult())
                                    {

                                        while (dataReader.Read())
                                        {                                             
                                            int systemID = dataReader.GetInt32(0); // systemID
                                            int HWAddress = dataReader.GetInt32(1); // HWAddress
                                            // Rows with a null status are skipped, and blobs that
                                            // decode to any type other than DeviceCRT571Status are
                                            // ignored.
                                            if (!dataReader.IsDBNull(2)) // status

                                            {
                                               object status = DeviceStatus.DeviceStatus.FromByteArray((byte[])(dataReader.GetValue(2)));
                                               if(status is DeviceCRT571Status)
                                            // retrive data manually since stored procedure does not go in pair with c# stripping
                                            {
                                                    bool found = false;
                                                // Linear search on the pair (SystemId, HWAddress); a
                                                // match gets its status replaced, otherwise a new
                                                // device is appended, so this loop only updates or
                                                // adds entries.
                                                for (int i = 0; i < monitor.CRTDevices.Count; i++)
                                                {
                                                    if (systemID == monitor.CRTDevices[i].SystemId && HWAddress == monitor.CRTDevices[i].HWAddress)
                                                    {// if already exist just fill the data
                                                        found = true;
                                                        monitor.CRTDevices[i].Status = status as DeviceCRT571Status;
                                                        break;
                                                    }
                                                }
                                                if (!found)
                                                { // not found, not already exist
                                                    CRTMonitor.CRTDevice newCRT = new CRTMonitor.CRTDevice(systemID, HWAddress);
                                                    newCRT.Status = status as DeviceCRT571Status;
                                                    monitor.CRTDevices.Add(newCRT);
                                                }
                                            }
                                            }
                                        }
                                    }
                                    dataReader.Close();
                                }

                                connection.Close();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            finishTime = DateTime.Now;
                        }
                        // Measured from before the connection opens to the finally block, so on
                        // failure it is the time until the exception.
                        monitor.RequestTime = (finishTime - startTime).TotalMilliseconds; // time for one sql request 
                        if (StatusChanged != null)
                        {
                            try
                            {
                                // Handler exceptions are caught so a failing subscriber cannot
                                // stop polling.
                                StatusChanged(this, monitor);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    Thread.Sleep(250);
                }
            }
            // Close waits for this value; reaching it ends the wait early.
            ThreadStatus = ThreadStatuses.Closed;
        }
    }
}
