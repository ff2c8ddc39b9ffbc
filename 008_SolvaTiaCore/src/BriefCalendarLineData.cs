using System;
using System.Collections.Generic;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for BriefCalendarLineData.
	/// </summary>
	public class BriefCalendarLineData
	{
		/// <summary>
		/// One day of attendance summary, serialized by ToString as fields joined by SplitChar.
		/// </summary>
		private bool _validData = true;

		private int _day;
		private int _month;
		private int _year;

		public bool ValidData
		{
			get{ return _validData;}	
			set{ _validData = value;}
		}

		public int Day{ get{ return _day; } }
		public int Month{ get{ return _month; } }
		public int Year{ get{ return _year; } }

		private TimeSpan _timeWorked = new TimeSpan(0);
		private TimeSpan _night = new TimeSpan(0);
		private TimeSpan _timeCTO = new TimeSpan(0);
		private TimeSpan _timeHoliday = new TimeSpan(0);
		private TimeSpan _timeSaldo = new TimeSpan(0);
		private TimeSpan _timePartialSaldo = new TimeSpan(0);
		private TimeSpan _timePartialFund = new TimeSpan(0);

		/// <summary>
		/// The total amount of time spent in status Work.
		/// </summary>
		public TimeSpan TimeWorked
		{
			get{ return _timeWorked;}	
			set{ _timeWorked = value;}
		}

		/// <summary>
		/// The total amount of night spent in status Work.
		/// </summary>
		public TimeSpan Night
		{
			get{ return _night;}	
			set{ _night = value;}
		}

		/// <summary>
		/// The total amount of CTO (Compensatory time off) spent in status Work.
		/// </summary>
		public TimeSpan TimeCTO
		{
			get{ return _timeCTO;}	
			set{ _timeCTO = value;}
		}

		/// <summary>
		/// The total amount of Holiday spent in status Work.
		/// </summary>
		public TimeSpan TimeHoliday
		{
			get{ return _timeHoliday;}	
			set{ _timeHoliday = value;}
		}

		/// <summary>
		/// The total amount of time in the account.
		/// </summary>
		public TimeSpan TimeSaldo
		{
			get{ return _timeSaldo;}	
			set{ _timeSaldo = value;}
		}

		/// <summary>
		/// The amount of time required by terms of employment (saldo). Within the pay period.
		/// </summary>
		public TimeSpan TimePartialSaldo
		{
			get{ return _timePartialSaldo;}	
			set{ _timePartialSaldo = value;}
		}

		/// <summary>
		/// The amount of time paid by employer for no reason (fund). Within the pay period.
		/// </summary>
		public TimeSpan TimePartialFund
		{
			get{ return _timePartialFund;}	
			set{ _timePartialFund = value;}
		}
		
		/// <summary>
		/// Zoznam stavov.
		/// </summary>
		private List<TimeSpan> _statuses = new List<TimeSpan>();
		public List<TimeSpan> Statuses{ get{ return _statuses; } }

		/// <summary>
		/// An entry (IDStatusTerm = 5).
		/// </summary>
		private DateTime _firstEntry = System.DateTime.MinValue;

		/// <summary>
		/// An exit (IDStatusTerm = 4).
		/// </summary>
		private DateTime _lastExit = System.DateTime.MinValue;


		/// <summary>
		/// This is the char used to split entities in memory.
		/// </summary>
		public static char SplitChar = ';';

		public BriefCalendarLineData(int day, int month, int year)
		{
			_day = day;
			_month = month;
			_year = year;
		}

		/// <summary>
		/// Zretazi jednotlive statusy - vhodne na ukladanie do DB.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string idStatuses = string.Empty;
			for(int i=0; i<_statuses.Count; i++)
			{
				// No separator after the last status; an empty list gives an empty field.
				if (i == _statuses.Count-1)
					idStatuses += _statuses[i].TotalMinutes.ToString();
				else 
					idStatuses += _statuses[i].TotalMinutes.ToString() + SplitChar;
			}

			// Field order is ValidData, year, month, day, worked, night, CTO, holiday, statuses,
			// first entry, last exit, all counts in minutes. Because statuses are themselves split
			// by SplitChar, the number of fields varies. Dates are written as yyyyMMddTHHmmss; an
			// unset MinValue gives 00010101T000000.
			return string.Format("{8}{7}{0}{7}{1}{7}{2}{7}{3}{7}{9}{7}{4}{7}{5}{7}{6}{7}{10}{7}{11}", 
				_year.ToString(), _month.ToString(), _day.ToString(), _timeWorked.TotalMinutes.ToString(), _timeCTO.TotalMinutes.ToString(), _timeHoliday.TotalMinutes.ToString(), idStatuses, BriefCalendarLineData.SplitChar, _validData.ToString(), _night.TotalMinutes.ToString(),
				_firstEntry.Year.ToString("0000") + _firstEntry.Month.ToString("00") + _firstEntry.Day.ToString("00") + "T" + _firstEntry.Hour.ToString("00") + _firstEntry.Minute.ToString("00") + _firstEntry.Second.ToString("00"),
				_lastExit.Year.ToString("0000") + _lastExit.Month.ToString("00") + _lastExit.Day.ToString("00") + "T" + _lastExit.Hour.ToString("00") + _lastExit.Minute.ToString("00") + _lastExit.Second.ToString("00"));
		}

		/// <summary>
		///  Vrati nazvy stlpcov v csv reprezentacii suboru.
		/// </summary>
		/// <returns></returns>
		static public string GetCSVHeader()
		{
			// The header names fewer columns than ToString writes and lists Night in a different
			// position than ToString does.
			return string.Format("Status{0}Year{0}Month{0}Day{0}WorkedTime{0}Night{0}CompensatoryTimeOff{0}Holiday{0}", BriefCalendarLineData.SplitChar);
		}

		/// <summary>
		/// An entry (IDStatusTerm = 5).
		/// </summary>
		public DateTime FirstEntry
		{
			get{ return _firstEntry;}	
			set{ _firstEntry = value;}
		}

		/// <summary>
		/// An exit (IDStatusTerm = 4).
		/// </summary>
		public DateTime LastExit
		{
			get{ return _lastExit;}	
			set{ _lastExit = value;}
		}
	}
}
