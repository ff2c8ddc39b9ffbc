/*
 * Holds a server date-time (DateTime.MinValue until set), a list of archive events, a request time
 * and an exception, as plain settable values with no logic linking them.
 */
using System;
using System.Collections.Generic;

namespace VallaFen.Core
{
    public class GSMonitor
    {
        private DateTime _serverDateTime = DateTime.MinValue;
        public DateTime ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }

        public List<ArchiveEvent> _events = new List<ArchiveEvent>();
        /// <summary>
        /// Returns the same list object as the public field, so anything added through Events is
        /// added to this monitor.
        /// </summary>
        public List<ArchiveEvent> Events { get { return _events; } }

        private double _requestTime;
        public double RequestTime 
        {
            get { return _requestTime; } 
            set { _requestTime = value; } 
        }

        private Exception _exception;
        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
    }
}
