namespace SolvaTia.Core
{
	/// <summary>
	/// Various general parameters item.
	/// </summary>
	public class GeneralParams
	{
		/// <summary>
		/// Priznak, ci existuju nejake zmeny oproti DB.
		/// </summary>
		private bool _changed = true;
		/// <summary>
		/// Starts true, so new parameters count as unsaved.
		/// </summary>
		public bool Changed
		{
			get{ return _changed; }
			set{ _changed = value; }
		}

		// Show a line counter
		private bool _showLineReport = false;
		public bool ShowLineReport
		{
			get{ return _showLineReport; }
			set
			{
				if (_showLineReport != value)
				{
					_showLineReport = value;
					// Goes through the property rather than the field; the effect is the same.
					Changed = true;
				}
			}
		}

		// Do not expect "entry" status at the first line with employees first line of data
		private bool _doNotCheckEntry = false;
		public bool DoNotCheckEntry
		{
			get{ return _doNotCheckEntry; }
			set
			{
				if (_doNotCheckEntry != value)
				{
					_doNotCheckEntry = value;
					_changed = true;
				}
			}
		}

		// Do not expect "exit" status at the last line with employees last line of data
		private bool _doNotCheckExit = false;
		public bool DoNotCheckExit
		{
			get{ return _doNotCheckExit; }
			set
			{
				if (_doNotCheckExit != value)
				{
					_doNotCheckExit = value;
					_changed = true;
				}
			}
		}

		// Highlight the presence time if it exceeds a certain limit.
		private bool _highlightDailyPresenceEnabled = false;
		public bool HighlightDailyPresenceEnabled
		{
			get{ return _highlightDailyPresenceEnabled; }
			set
			{
				if (_highlightDailyPresenceEnabled != value)
				{
					_highlightDailyPresenceEnabled = value;
					_changed = true;
				}
			}
		}

		// Limit to highlight the presence time if it exceeds a certain limit. In minutes.
		private int _highlightDailyPresenceLimit = (8 * 60);
		public int HighlihtDailyPresenceLimit
		{
			get{ return _highlightDailyPresenceLimit; }
			set
			{
				if (_highlightDailyPresenceLimit != value)
				{
					_highlightDailyPresenceLimit = value;
					_changed = true;
				}
			}
		}

		// Subtract the start of the interval.
		private int _subtractStart = 0;
		public int SubtractStart
		{
			get{ return _subtractStart; }
			set
			{
				if (_subtractStart != value)
				{
					_subtractStart = value;
					_changed = true;
				}
			}
		}

		// Subtract the end of the interval.
		private int _subtractStop = 0;
		public int SubtractStop
		{
			get{ return _subtractStop; }
			set
			{
				if (_subtractStop != value)
				{
					_subtractStop = value;
					_changed = true;
				}
			}
		}

		// Interval size in minutes at the start od the interval. Zero means round off is disabled.
		private int _roundStart = 0;
		public int RoundStart
		{
			get{ return _roundStart; }
			set
			{
				if (_roundStart != value)
				{
					_roundStart = value;
					_changed = true;
				}
			}
		}

		// Interval size in minutes at the end od the interval. Zero means round off is disabled.
		private int _roundStop = 0;
		public int RoundStop
		{
			get{ return _roundStop; }
			set
			{
				if (_roundStop != value)
				{
					_roundStop = value;
					_changed = true;
				}
			}
		}

		public GeneralParams()
		{
		}

		/// <summary>
		/// Fields are assigned directly; the highlight and check settings keep their defaults.
		/// </summary>
		public GeneralParams(int subtractStart, int subtractStop, int roundStart, int roundStop)
		{
			_subtractStart = subtractStart;
			_subtractStop = subtractStop;
			_roundStart = roundStart;
			_roundStop = roundStop;
		}
	}
}
