/*
 * Groups the results of one monitoring request: server time, tours, guards on tour, archive
 * events, how long the request took and any exception. The three lists are created once and have
 * no setters, so callers fill them in place; nothing here tracks changes.
 */
using System;
using System.Collections.Generic;

namespace VallaFen.Core
{
    public class GTMonitor
    {
        #region Private Field Members
        private DateTime _serverDateTime = DateTime.MinValue;
        private List<GTTourInfo> _tours = new List<GTTourInfo>();
        private List<GTGuardInfo> _guardsOnTour = new List<GTGuardInfo>();
        private double _requestTime = 0;
        /// <summary>
        /// A public field; Events returns this same list, so edits through either are seen by both.
        /// </summary>
        public List<ArchiveEvent> _events = new List<ArchiveEvent>();
        private Exception _exception = null;
        #endregion

        #region Public Properties

        public DateTime ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }

        public List<GTTourInfo> Tours { get { return _tours; } }
        public List<GTGuardInfo> GuardsOnTour { get { return _guardsOnTour; } }
        public List<ArchiveEvent> Events { get { return _events; } }

        public double RequestTime
        {
            get { return _requestTime; }
            set { _requestTime = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
        #endregion

        #region Constructors
        public GTMonitor()
        {
        }
        #endregion
    }
}
