/*
 * Polls a SQL Server stored procedure on a background thread and passes each batch of results to
 * subscribers of OnResult. Open starts a thread that runs Loop, and Close stops it. While not
 * paused, each pass of Loop calls crMonitor with the last seen operation id and builds a CRMonitor
 * from the server time and any new operation rows. It then advances the id and raises OnResult.
 * The flags _stop, _stopped and _paused and the id cursor are shared between the caller's thread
 * and the loop without locking.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using VallaFen.Core;

namespace SelriVex.Controls
{
    internal class CreditOnlineThread
    {
        private bool _stop;
        private string _connectionString;
        private Thread _thread;
        private bool _paused;
        private long _lastOperationId;

        /// <summary>
        /// Starts true so the first Open skips Close. Loop sets it true when it exits, and Close
        /// sets it true when it gives up waiting.
        /// </summary>
        private bool _stopped = true;

        /// <summary>
        /// Milliseconds Close waits for Loop to exit on its own before aborting the thread.
        /// </summary>
        private int _waitForThreadClose = 500;
        private int _loopDelay = 250;

        public event ResultEvent OnResult;

        public CreditOnlineThread(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void Open()
        {
            // Shuts down a running loop before _thread is replaced.
            if (!_stopped) Close();

            _stop = false;
            _stopped = false;
            _thread = new Thread(Loop);
            _thread.Name = "SelriVex.Controls.CreditOnlineThread";
            _thread.Start();
        }

        public bool Paused { get { return _paused; } set { _paused = value; } }

        public long LastOperationId
        {
            get { return _lastOperationId; }
            set { _lastOperationId = value; }
        }

        public void Close()
        {   
            _stop = true;
            
            // Checks _stopped every 30 ms for at most 500 ms. A 250 ms sleep plus a slow query can
            // outlast this, which leads to Abort.
            DateTime endTime = DateTime.Now.AddMilliseconds(_waitForThreadClose);

            while (DateTime.Now < endTime)
            {
                Thread.Sleep(30);

                if (_stopped) break;
            }

            if (!_stopped)
            {
                try
                {
                    if (_thread != null) _thread.Abort();
                }
                catch(ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch (Exception)
                {

                }
                finally
                {
                    _stopped = true;
                    _thread = null;
                }                
            }

        }

        private void Loop()
        {
            while (_thread.IsAlive)
            {
                if (_stop) break;
                
                _stopped = false;

                if (_paused == false)
                {
                    SqlConnection con = new SqlConnection(_connectionString);
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = con;
                    CRMonitor monitor = new CRMonitor();
                    SqlDataReader reader = null;

                    try
                    {
                        con.Open();

                        cmd.CommandText = "crMonitor";
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@LastOperaceId", _lastOperationId);

                        reader = cmd.ExecuteReader();

                        // First result set: one row holding the server time. If it is empty,
                        // ServerDateTime keeps its default.
                        if (reader.Read())
                        {
                            monitor.ServerDateTime = reader.GetDateTime(0);
                        }

                        // Second result set: operation rows whose column order must match the
                        // constructor's arguments.
                        if (reader.NextResult())
                        {
                            while (reader.Read())
                            {
                                CRKreditOperation operation = new CRKreditOperation(
                                    reader.GetInt64(0),
                                    reader.GetInt64(1),
                                    reader.GetInt32(2),
                                    reader.GetString(3),
                                    reader.GetInt32(4),
                                    reader.GetString(5),
                                    reader.GetInt32(6),
                                    reader.GetDateTime(7),
                                    reader.GetInt32(8),
                                    reader.GetString(9),
                                    reader.GetInt32(10)
                              );

                                operation.Tag = reader.GetInt64(0);

                                // An id of zero means no person or operator, so its text is
                                // blanked.
                                if (operation.IdOsoba == 0) operation.UserText = string.Empty;
                                if (operation.IdOperator == 0) operation.OperatorText = string.Empty;

                                monitor.Operations.Add(operation);
                                _lastOperationId = operation.IdKreditOperace;
                            }
                        }

                        reader.Close();
                        con.Close();

                    }
                    catch (Exception exc)
                    {
                        // Errors are reported through the monitor instead of thrown, so OnResult
                        // still fires and polling continues. Rows read before the failure stay in
                        // the list, and the cursor has already moved past them.
                        monitor.Exception = exc;                        
                    }
                    
                    finally
                    {
                        if (reader != null) reader.Dispose();
                        cmd.Dispose();
                        con.Dispose();
                    }

                    // Raised on the polling thread. Handler exceptions are swallowed so one
                    // subscriber cannot end the loop.
                    if (OnResult != null)
                        try
                        {
                            OnResult(this, monitor);
                        }
                        catch(Exception)
                        {

                        }

                }

                // Also runs while paused, so a paused loop wakes every 250 ms.
                Thread.Sleep(_loopDelay);
            }

            // Tells Close the loop ended without needing Abort.
            _stopped = true;
            
        }

        public delegate void ResultEvent(object sender, CRMonitor monitor);
    }
}
