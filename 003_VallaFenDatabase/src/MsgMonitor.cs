/*
 * Watches a database variable from the persistent task's work loop and raises ExitRequested once
 * when the variable reads 1. Start first writes 0 to it and clears _exitHandled, so each run can
 * signal exit once. Reads are limited to one every two seconds.
 */
using VallaFen.Komunikace;
using System;

namespace VallaFen.Database
{
    public class MsgMonitor : RALLARIO.SDK.PersistentTask
    {
        public static string ExitDbVariableName = "Exit";

        public event EventHandler ExitRequested;
        private bool _exitHandled = false;

        private System.DateTime _nextRequest = DateTime.UtcNow;

        IDDatabase _database;

        public MsgMonitor(IDDatabase database)
            : base(null)
        {
            // Rejected here so OnWork can use _database without checks.
            if (database == null)
            {
                throw new NullReferenceException("Database cannot be null.");
            }

            _database = database;
        }

        public override void Start()
        {
            _exitHandled = false;

            // Reset the exit variable
            try
            {

                // A failed reset is ignored, and the task still starts.
                _database.WritePromenna(ExitDbVariableName, 0, string.Empty);
            }
            catch { }

            // Basic procedures
            base.Start();
        }

        public override void Stop()
        {
            // Basic procedures
            base.Stop();
        }

        protected override void OnInit()
        {
            // Basic procedures
            base.OnInit();
        }

        protected override bool OnWork()
        {
            if (DateTime.UtcNow > _nextRequest && !_exitHandled)
            {
                if ((int)_database.ReadPromennaValue(ExitDbVariableName, 0) == 1)
                {
                    _exitHandled = true;

                    if (ExitRequested != null)
                    {
                        ExitRequested(this, EventArgs.Empty);
                    }
                }

                // Set after every read, whether it matched or not. After a match there are no more
                // reads until Start runs again.
                _nextRequest = DateTime.UtcNow.AddSeconds(2);
            }

            // Basic procedures
            return base.OnWork();
        }

        protected override void OnFinish()
        {
            // Basic procedures
            base.OnFinish();
        }
    }
}
