using System;
using System.Reflection;
using System.Threading;

namespace RALLARIO.SDK
{
    /// <summary>
    /// A worker thread that runs OnInit, then OnWork over and over until Stop, then OnFinish.
    /// OnWork returns true when there is nothing more to do for now: the thread then sleeps a moment.
    /// </summary>
    public class PersistentTask : IDisposable
    {
        private const int SLEEP_MILLISECONDS = 10;

        private Thread _thread = null;
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
        private volatile bool _isRunning = false;
        private volatile bool _isStopping = false;
        private bool _disposed = false;

        public event EventHandler Started;
        public event EventHandler Stopped;

        public string Name { get; set; } = string.Empty;
        public LogFile LogFile { get; protected set; } = null;
        public bool IsRunning => _isRunning;
        public bool IsStopping => _isStopping;

        public PersistentTask(LogFile logFile)
        {
            LogFile = logFile;
            Name = GetType().Name;
        }

        public virtual void Start()
        {
            // Start, Stop and the worker's cleanup all lock _stopEvent, so the thread fields
            // change together.
            lock (_stopEvent)
            {
                // Start does nothing while a worker is alive.
                if (_thread != null && _thread.IsAlive)
                    return;

                _isStopping = false;
                _stopEvent.Reset();
                _isRunning = true;
                _thread = new Thread(Run) { IsBackground = true, Name = Name };
                _thread.Start();
            }
        }

        /// <summary>
        /// Asks the worker to finish and waits for it, unless called from the worker itself.
        /// </summary>
        public virtual void Stop()
        {
            Thread thread;
            lock (_stopEvent)
            {
                // The thread is copied under the lock because Run's cleanup sets _thread to null.
                thread = _thread;
                if (thread == null)
                    return;
                _isStopping = true;
                _stopEvent.Set();
            }
            // A Stop called from OnWork or another worker callback must not join its own thread,
            // or it would never return.
            if (thread != Thread.CurrentThread)
                thread.Join();
        }

        protected virtual void OnInit()
        {
        }

        protected virtual bool OnWork()
        {
            return true;
        }

        protected virtual void OnFinish()
        {
        }

        private void Run()
        {
            try
            {
                Started?.Invoke(this, EventArgs.Empty);
                OnInit();
                while (!_isStopping)
                {
                    bool doSleep = true;
                    try
                    {
                        // A throwing OnWork leaves doSleep true, so a failure repeats at most
                        // every 10 ms instead of spinning.
                        doSleep = OnWork();
                    }
                    catch (Exception ex)
                    {
                        LogFile?.AddException(MethodBase.GetCurrentMethod(), Name, ex);
                    }
                    if (doSleep)
                        _stopEvent.WaitOne(SLEEP_MILLISECONDS);
                }
                OnFinish();
            }
            catch (Exception ex)
            {
                // An exception from Started, OnInit or OnFinish ends the worker; it is only
                // logged.
                LogFile?.AddException(MethodBase.GetCurrentMethod(), Name, ex);
            }
            finally
            {
                lock (_stopEvent)
                {
                    _thread = null;
                    _isRunning = false;
                    _isStopping = false;
                }
                Stopped?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            _disposed = true;
            if (disposing)
                Stop();
        }
    }
}
