/*
 * Bundles one snapshot of results: a request time, the server clock, any exception, and the lists
 * of parkings and events.
 */
using System;
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	public class PMMonitor
		: XmlLoadSave
	{
		private double _requestTime = 0;
		private DateTime _serverDateTime = DateTime.MinValue;
		private Exception _exception = null;
		/// <summary>
		/// Both lists start empty rather than null, but their setters accept any list, including
		/// null, and replace the reference without copying.
		/// </summary>
		private List<PMParking> _parkings = new List<PMParking>();
		private List<PMEventFull> _events = new List<PMEventFull>();

		public PMMonitor()
		{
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

		public DateTime ServerDateTime
		{
			get { return _serverDateTime; }
			set { _serverDateTime = value; }
		}

		public List<PMParking> Parkings
		{
			get { return _parkings; }
			set { _parkings = value; }
		}

		public List<PMEventFull> Events
		{
			get { return _events; }
			set { _events = value; }
		}
	}
}
