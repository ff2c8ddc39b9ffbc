/*
 * Runs a background thread that polls a SQL Server stored procedure about every 250 ms for new
 * archive events and confirmations, and hands each batch to MonitorRead listeners. Open starts a
 * thread running Loop, and Close sets the status to Closing and waits for Loop to answer with
 * Closed before aborting the thread. The worker and callers share the status, the pause flag, the
 * alert level and the last event id without locking. The last event id is sent with each poll and
 * advances as rows are read, so each poll asks for events after the previous batch. ReloadEvents
 * sets it back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Threading;
using System.Diagnostics;
using VallaFen.Core;

namespace VallaFen.Database
{
    public class EventsThread
    {
        /// <summary>
        /// Written by both the calling thread (Open, Close) and the worker (Loop); Close watches
        /// for Closed to know the worker has stopped.
        /// </summary>
        public enum ThreadStatuses
        {
            Opening = 0,
            Opened = 1,
            Closing = 2,
            Closed = 4
        }
        private string _connectionString = string.Empty;
        private ThreadStatuses _threadStatus = ThreadStatuses.Closed;
        /// <summary>
        /// Milliseconds Close waits for the worker to report Closed before it aborts the thread.
        /// </summary>
        private int _workingThreadCloseMaxWaitTime = 2500;
        private long _lastEventId = 0;
        /// <summary>
        /// Holds the string from the procedure's second result set; it is replaced only when a
        /// different value arrives.
        /// </summary>
        private string _lastSettingRefreshString = string.Empty;
        /// <summary>
        /// Poll counter kept in the range 0 to 31; the version query runs when it is 0, so on the
        /// first poll after Open and then on every 32nd poll.
        /// </summary>
        private int _databaseVersionChecker = 0;

        /// <summary>
        /// While true, Loop neither queries nor raises MonitorRead but still sleeps 250 ms each
        /// pass, so it resumes within that time once cleared.
        /// </summary>
        private bool _paused = false;
        private Thread _thread;
        private int _alertLevel;
        public delegate void ArchiveEventListEventArgs(List<ArchiveEvent> events);
        /// <summary>
        /// Raised on the worker thread once per unpaused poll, with either the read results or the
        /// caught exception in the monitor.
        /// </summary>
        public event MonitorEvent MonitorRead;
        public delegate void MonitorEvent(object sender, ArchiveEventsMonitor monitor);


        public bool Paused
		{
        	get
			{
                return _paused;
			}
            set
            {
                _paused = value;
            }
		}
        public ThreadStatuses ThreadStatus
        {
            get
            {
                return _threadStatus;
            }
            // Logs only real changes, so Loop setting Opened on every poll writes one trace line,
            // not one per poll.
            set
            {
                if (_threadStatus != value)
                {
                    _threadStatus = value;
                    Debug.WriteLine(DateTime.Now.ToString("hh:mm:ss,fff") + " - " + _threadStatus.ToString());
                }
            }
        }

        public EventsThread(string connectionString)
        {
            _connectionString = connectionString;
        }
        public void ReloadEvents()
        {
            _lastEventId = 0;
        }

        /// <summary>
        /// Both values are read by the worker on its next poll, which then asks for events again
        /// from id 0 with the new level.
        /// </summary>
        public void ReloadEvents(int alertLevel)
        {
            _lastEventId = 0;
            _alertLevel = alertLevel;
        }

        public void Open()
        {
            // A running or half-closed worker is stopped first, so only one worker thread is
            // started here.
            if (_threadStatus != ThreadStatuses.Closed)
            {
                Close();
            }
            ThreadStatus = ThreadStatuses.Opening;
            // Forces a version read on the first poll of the new worker.
            _databaseVersionChecker = 0;
            _thread = new Thread(Loop);
            _thread.Name = "SelriVex.EventsOnline.WorkingThread";
            _thread.Start();
        }
        public void Close()
        {
            ThreadStatus = ThreadStatuses.Closing;

            // Loop sleeps 250 ms between passes and checks for Closing at the top of each, so a
            // worker not stuck in a query normally reports Closed well inside the 2500 ms.
            DateTime waitTime = DateTime.Now.AddMilliseconds(_workingThreadCloseMaxWaitTime);
            while (DateTime.Now < waitTime)
            {
                Thread.Sleep(30);
                if (ThreadStatus == ThreadStatuses.Closed) break;
            }

            // If the worker has not stopped in time it is aborted; finally marks the status Closed
            // and drops the reference whether or not the abort succeeded.
            if (ThreadStatus != ThreadStatuses.Closed)
            {
                try
                {
                    if (_thread != null)
                    {
                        _thread.Abort();
                    }
                } 
                catch (Exception ex)
                {
                    Thread.ResetAbort();
                    Debug.WriteLine(DateTime.Now.ToString("hh:mm:ss,fff") + " - " + ex.Message);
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
            // Local to the worker but kept across polls, so between version checks the last value
            // read decides whether @AlertLevel is sent; it starts at 0, so no alert level is sent
            // until a version above 68 has been read.
            int databaseVersion = 0;
            try
            {
                while (_thread.IsAlive)
                {
                    if (ThreadStatus == ThreadStatuses.Closing) break;

                    if(!_paused)
                    {
                        // The first unpaused pass moves the status from Opening to Opened.
                        ThreadStatus = ThreadStatuses.Opened;

                        DateTime requestTime = DateTime.Now;
                        DateTime responseTime = DateTime.MinValue;
                        ArchiveEventsMonitor monitor = new ArchiveEventsMonitor();
                        try
                        {
                            // A fresh connection is opened and disposed on every poll.
                            using (SqlConnection connection = new SqlConnection(_connectionString))
                            {
                                using (SqlCommand command = connection.CreateCommand())
                                {
                                    connection.Open();

                                    if (_databaseVersionChecker == 0)
                                    {
                                        command.CommandText = "select Hodnota from Promenne where Nazev = 'Verze'";
                                        command.CommandType = System.Data.CommandType.Text;
                                        object result = command.ExecuteScalar();
                                        if (result != null)
                                            databaseVersion = (int)result;

                                        Debug.WriteLine(databaseVersion);
                                    }
                                    _databaseVersionChecker++;
                                    // Example: the counter is 0 and the version is read, then it
                                    // becomes 1; after 32 polls it wraps from 31 back to 0 and the
                                    // version is read again.
                                    _databaseVersionChecker %= 32;


                                    command.CommandText = "gsMonitor";
                                    command.CommandType = System.Data.CommandType.StoredProcedure;

                                    command.Parameters.AddWithValue("@LastEventId", _lastEventId);

                                    // Example: with version 68 only @LastEventId is passed; with
                                    // 69 @AlertLevel is passed as well.
                                    if (databaseVersion > 68)
                                    {
                                        command.Parameters.AddWithValue("@AlertLevel", _alertLevel);
                                    }
                                    
                                    // The first result set gives the server time in its first row,
                                    // and the second gives the refresh string. Later sets are told
                                    // apart by column count: 17 columns are events and 1 column
                                    // holds confirmation ids. Sets with any other width are
                                    // skipped.
                                    SqlDataReader reader = command.ExecuteReader();
                                    if (reader.Read())
                                    {
                                        monitor.ServerDateTime = reader.GetDateTime(0);
                                    }
                                    if (reader.NextResult())
                                    {
                                        if (reader.Read())
                                        {
                                            string refreshStr = reader.GetString(0);
                                            if (_lastSettingRefreshString != refreshStr)
                                            {
                                                _lastSettingRefreshString = refreshStr;
                                            }
                                        }
                                    }
                                    while (reader.NextResult())
                                    {
                                        if (reader.FieldCount == 17)
                                        {
                                            while (reader.Read())
                                            {
                                                // Column 4 is parsed into a card code before the
                                                // event is built.
                                                IDCardCode code = new IDCardCode(reader.GetString(4));

                                                ArchiveEvent e = new ArchiveEvent(reader.GetInt64(0), //id
                                                    reader.GetInt32(1), //type id
                                                    reader.GetString(2), //type text
                                                    reader.GetInt32(3), //person id
                                                    code,//identification card
                                                    reader.GetString(5), //person text
                                                    reader.GetInt32(6), //equipment id
                                                    reader.GetString(7), //equipment text
                                                    reader.GetInt32(8), //action id
                                                    reader.GetString(9), //action text
                                                    reader.GetInt32(10),//user id
                                                    reader.GetString(11),//user text
                                                    reader.GetInt32(12),  // confirmation state
                                                    reader.GetDateTime(13),//event time
                                                    reader.GetString(14), //event note
                                                    reader.GetInt32(15), //alert level
                                                    0, // person page
                                                    0);//drzava id

                                                e.Tag = reader.GetString(16);//country image path

                                                // Rows with person id 0 get empty person text.
                                                if (e.Id_Person == 0)
                                                    e.PersonText = string.Empty;

                                                monitor.Events.Add(e);
                                                // After the loop this holds the id of the last row
                                                // read, which is sent as @LastEventId on the next
                                                // poll.
                                                _lastEventId = e.Id;
                                            }
                                        }
                                        if (reader.FieldCount == 1)
                                        {
                                            while (reader.Read())
                                            {
                                                ArchiveEventConfirmation confirmation = new ArchiveEventConfirmation(reader.GetInt32(0));
                                                monitor.Confirmations.Add(confirmation);
                                            }
                                        }

                                    }
                                    reader.Close();
                                    connection.Close();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(DateTime.Now.ToString("hh:mm:ss,fff") + " - " + ex.Message);
                            // A failed poll still reaches listeners, with the exception set; ids
                            // already read before the failure stay in _lastEventId.
                            monitor.Exception = ex;
                        }
                        finally
                        {
                            responseTime = DateTime.Now;
                        }
                        // Measures the whole poll in milliseconds: opening the connection, the
                        // queries and reading every result set.
                        monitor.RequestTime = (responseTime - requestTime).TotalMilliseconds;
                        if(MonitorRead != null)
                        {
                            try
                            {
                                MonitorRead(this, monitor);
                            }
                            catch(ThreadAbortException)
                            {
                                // An abort raised while a listener runs is passed on, so the
                                // thread ends.
                                throw;
                            }
                            catch(Exception ex)
                            {
                                // Listener errors other than an abort are only logged, so one
                                // failing handler does not stop polling.
                                Debug.WriteLine(DateTime.Now.ToString("hh:mm:ss,fff") + " - " + ex.Message);
                            }
                        }
                        
                        // Checked straight after the listeners run, so a Close during this poll
                        // ends the loop without the extra 250 ms sleep.
                        if (ThreadStatus == ThreadStatuses.Closing || _thread == null) break;
                    }
                    Thread.Sleep(250);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            // This is the value Close's wait loop watches for; it is set after the loop ends on
            // Closing or after an exception is caught above.
            ThreadStatus = ThreadStatuses.Closed;

        }
    }
}
