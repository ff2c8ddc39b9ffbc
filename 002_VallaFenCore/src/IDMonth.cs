/*
 * Represents one calendar month, defaulting to the current year and month. It renders the month as
 * a display string and gives a date pair: FromDate is the first day of the month and ToDate the
 * first day of the next.
 */
using System;

namespace VallaFen.Core
{
    public class IDMonth
    {
        private int _year = DateTime.Now.Year;

        public int Year
        {
            get { return _year; }
            set { _year = value; }
        }

        private int _month = DateTime.Now.Month;

        public int Month
        {
            get { return _month; }
            set { _month = value; }
        }

        /// <summary>
        /// A .NET custom date format giving the full month name and a four-digit year in the
        /// current culture.
        /// </summary>
        private String _format = "MMMM yyyy";

        public String Format
        {
            get { return _format; }
            set { _format = value;}
        }

        #region Constructors
        public IDMonth()
        {
        }
        public IDMonth(int year, int month)
        {
            _year = year;
            _month = month;
        }
        public IDMonth(int year, int month, string format) : this(year, month)
        {
            _format = format;
        }
        #endregion

        #region Overrides

        public override string ToString()
        {
            // Month must be 1 to 12 and Year a valid DateTime year, otherwise the DateTime
            // constructor throws ArgumentOutOfRangeException; the setters do not check either
            // value.
            return new DateTime(_year, _month, 1).ToString(_format);
        }
        #endregion

        #region Properties

        public DateTime FromDate
        {
            get { return new DateTime(_year, _month, 1); }
        }

        public DateTime ToDate
        {
            // This is the first day of the following month, not the last day of this one, so month
            // 12 rolls over to month 1 of the next year.
            get { return new DateTime(_year, _month, 1).AddMonths(1);; }
        }

        #endregion
    }
}
