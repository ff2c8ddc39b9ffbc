/*
 * Holds the result of one fetch of archive events: the server's clock, the events and
 * confirmations received, how long the request took, and any exception it raised. The two lists
 * are created empty with the object and have no setter, so they can only be filled in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class ArchiveEventsMonitor
    {
        private DateTime _serverDateTime = DateTime.MinValue;
        private List<ArchiveEvent> _events = new List<ArchiveEvent>();
        private List<ArchiveEventConfirmation> _confirmations = new List<ArchiveEventConfirmation>();
        private double _requestTime = 0;
        private Exception _exception = null;

        public DateTime ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }

        public List<ArchiveEvent> Events
        {
            get { return _events; }
        }

        public List<ArchiveEventConfirmation> Confirmations
        {
            get { return _confirmations; }
        }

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
    }
}
