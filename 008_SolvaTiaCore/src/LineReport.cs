using System.Collections.Generic;
using RALLARIO.Winform.Utils;
using VallaFen.Core;
using VallaFen.Utils;
using Microsoft.Win32;
using System.Text;
using System;
namespace SolvaTia.Core
{
    /// <summary>
    /// Caller fills EventTable and PresenceTime, then calls CreateHtmlReport, which returns only
    /// the table rows without a table element.
    /// </summary>
    public class LineReport
    {
        #region CSS Style Classes
        public const string CSS_STYLE_DAY_NAME = "d";
        public const string CSS_STYLE_PRESENCE_NAME = "p";
        public const string CSS_STYLE_PRESENCE_MISSING_NAME = "pm";
        public const string CSS_STYLE_ABSENCE_NAME = "a";
        public const string CSS_STYLE_ABSENCE_MISSING_NAME = "am";
        public const string CSS_STYLE_SUM = "s";
        public const string CSS_STYLE_SUM_MISSING  = "sm";
        public const string CSS_STYLE_HEADER = "h";
        public const string CSS_STYLE_DIVIDER = "l";
        #endregion
        private const string HTML_ENTITY_NBSP = "&nbsp;";

        private static string _css = string.Empty;
        
        #region Props
        /// <summary>
        /// Built once on first read and cached; class names in it must stay in step with the
        /// CSS_STYLE_ constants.
        /// </summary>
        public static string Css
        {
            get
            {
                // Not synchronized; two threads may both build the string, which yields the same
                // value.
                if (string.IsNullOrEmpty(_css))
                    _css = "\r\n    body\r\n    {\r\n        font-family: Sans-Serif;\r\n        font-size: 90%;\r\n    }\r\n    h1\r\n    {\r\n        font-size: 120%; \r\n        font-weight: bold;\r\n    }\r\n    h2 \r\n    {\r\n        font-size: 100%; \r\n        font-weight: bold;\r\n    }\r\n    table \r\n    {\r\n        border-collapse: collapse; \r\n        border: 1px solid #ACA899; \r\n        font-size: 100%;\r\n    }\r\n    td \r\n    {\r\n        border: 1px solid #ACA899;\r\n        font-size: 100%; \r\n        padding: 0.2em 0.4em 0.2em 0.4em; \r\n        text-align: center;\r\n    }\r\n    .d\r\n    {\r\n        \r\n    }\r\n    .p\r\n    {\r\n        background-color: #E6FFE6;\r\n    }\r\n    .pm\r\n    {\r\n        color: #FF0000;\r\n    }\r\n    .a\r\n    {\r\n        background-color: #FFDADA;\r\n    }\r\n    .am\r\n    {\r\n        color: #FF0000;\r\n    }\r\n    .s\r\n    {\r\n        font-weight: bold;\r\n    }\r\n    .sm\r\n    {\r\n        font-weight: bold;\r\n        color: #FF0000;\r\n    }\r\n    .h\r\n    {\r\n        font-weight: bold;\r\n    }\r\n    .l\r\n    {\r\n        page-break-after: always; \r\n    }\r\n";
                return _css;
            }
        }
        /// <summary>
        /// Hashtable with the date of the report as the key and a Liste with events of the report as the value
        /// </summary>
        public Dictionary<DateTime, List<KeyValuePair<IDStatus, DateTime>>> EventTable { get; private set; }

        /// <summary>
        /// Hastable with the date as the key and the presence time as the value 
        /// </summary>
        public System.Collections.Generic.Dictionary<DateTime, TimeSpan> PresenceTime { get; private set; }

        #endregion Props

        public LineReport()
        {
            EventTable = new Dictionary<DateTime, List<KeyValuePair<IDStatus, DateTime>>>();
            PresenceTime = new Dictionary<DateTime, TimeSpan>();
        }

        /// <summary>
        /// Returns header row, one row per day and a footer with totals; an empty EventTable gives
        /// just the header and a 00:00 footer.
        /// </summary>
        public StringBuilder CreateHtmlReport()
        {
            int maxLineCount = 0; //number of event columns for the table to create in hour/minutes entry eg. 07:04
            StringBuilder html = new StringBuilder();
            List<List<KeyValuePair<string, string>>> rows = new List<List<KeyValuePair<string, string>>>();
            List<TimeSpan> presenceTimeList = new List<TimeSpan>();
            List<bool> presenceMissingList = new List<bool>();
            bool presenceMissingAtAll = false;

            //looping through the days of the event table to get the maximal number of events and fill in the rows and presenceTimeList list
            foreach (DateTime date in this.EventTable.Keys)
            {
                bool afterPresenceEvent = false; //is true if after presence event
                int lineCount = 0; //number of colums in hour/minutes entry eg 07:04
                List<KeyValuePair<string, string>> rows2 = new List<KeyValuePair<string, string>>(); //list for the HTML code and the CSS class
                
                // Throws KeyNotFoundException if PresenceTime has no entry for a date present in
                // EventTable; both dictionaries must be filled with the same keys.
                presenceTimeList.Add(this.PresenceTime[date]);
                presenceMissingList.Add(false);
                rows.Add(rows2);
                rows2.Add(new KeyValuePair<string, string>(date.ToShortDateString(), CSS_STYLE_DAY_NAME));
                for (int i = 0; i < this.EventTable[date].Count; i++)
                {
                    lineCount++; //for each entry/exit cell the lineCount is incremented
                    // Only Fund and FundWD count as arrivals; every other flag is treated as a
                    // departure.
                    if (this.EventTable[date][i].Key.AccountFlags == IDStatus.AccountFlag.Fund || this.EventTable[date][i].Key.AccountFlags == IDStatus.AccountFlag.FundWD) //it's a presence event = Kommen
                    {
                        if (afterPresenceEvent == false) //it's entry
                        {
                            rows2.Add(new KeyValuePair<string, string>(this.EventTable[date][i].Value.ToShortTimeString(), CSS_STYLE_PRESENCE_NAME));
                            afterPresenceEvent = true;
                        }
                        else //error in event data = it is folowing off another presence event
                        {
                            afterPresenceEvent = false; //the missing absence event is filled in
                            rows2.Add(new KeyValuePair<string, string>("?", CSS_STYLE_PRESENCE_MISSING_NAME));
                            // Stepping back makes the same event be read again on the next pass,
                            // now that the filler "?" has flipped the expected side; it cannot
                            // loop, because the flipped state always accepts that event.
                            i--;
                            presenceMissingList[presenceMissingList.Count - 1] = true; //Data error shows up in report
                        }
                    }
                    else //it's an absence event
                    {
                        if (afterPresenceEvent == true) //correct case exit comes after entry
                        {
                            rows2.Add(new KeyValuePair<string, string>(this.EventTable[date][i].Value.ToShortTimeString(), CSS_STYLE_ABSENCE_NAME));
                            afterPresenceEvent = false;
                        }
                        else //error in event data = it is folowing off another absence event
                        {
                            afterPresenceEvent = true; //the missing presence event is filled in
                            rows2.Add(new KeyValuePair<string, string>("?", CSS_STYLE_ABSENCE_MISSING_NAME));
                            // Same re-read as for the doubled presence: the "?" stands for the
                            // missing entry and the current exit is placed after it on the next
                            // pass.
                            i--;
                            presenceMissingList[presenceMissingList.Count - 1] = true; //Data error shows up in report
                        }
                    }
                }
                // A day ending on an arrival gets a "?" departure; the Count check keeps empty
                // days from being marked as errors.
                if (afterPresenceEvent == true && this.EventTable[date].Count > 0) //this is the case if the last event of the day is a presence event
                {
                    rows2.Add(new KeyValuePair<string, string>("?", CSS_STYLE_ABSENCE_MISSING_NAME));
                    presenceMissingList[presenceMissingList.Count - 1] = true; //Data error shows up in report
                    // Compares the cell count of this row, which includes the date cell, not
                    // lineCount, so the trailing "?" is only counted in lineCount while this row
                    // is longer than every earlier row.
                    if (rows2.Count > maxLineCount)
                        lineCount++;
                }
                // The widest day decides how many entry/exit columns the whole table gets.
                if (lineCount > maxLineCount) //necessary for the table size
                    maxLineCount = lineCount;
            }

            //second loop through the rows to create table lines (one line per day)
            bool atLeastOnePresenceIsMissing = false;
            TimeSpan sumPresence = TimeSpan.Zero;
            TimeSpan sumNotPresence = TimeSpan.Zero;

            for (int i = 0; i < rows.Count; i++)
            {
                // Every day adds 24 hours to the not-present total; the footer subtracts the
                // summed presence, so days with missing punches or zero presence count as fully
                // not present.
                sumNotPresence += TimeSpan.FromHours(24);
                List<KeyValuePair<string, string>> l = rows[i];
                StringBuilder tr = new StringBuilder();
                tr.AppendLine("\t" + "<tr>");
                int colCnt = 0;
                foreach (var colCnt2 in l)
                {
                    colCnt++;
                    tr.Append(this.CreateCell(colCnt2.Key, colCnt2.Value));
                }
                // Pads with empty cells up to maxLineCount event columns plus the date column, so
                // every row has as many cells as the header.
                for (; colCnt <= maxLineCount; colCnt++)
                {
                    tr.Append(this.CreateCell(HTML_ENTITY_NBSP, ""));
                }
                if (presenceMissingList[i]) //Datenfehler: an entry or exit event is missing
                {
                    atLeastOnePresenceIsMissing = true;
                    tr.Append(this.CreateCell("?", CSS_STYLE_SUM_MISSING));
                    tr.Append(this.CreateCell("?", CSS_STYLE_SUM_MISSING));
                }
                else if (presenceTimeList[i] == TimeSpan.Zero) //no presence time at this day (Wochenende, Urlaub, Krank ...)
                {
                    tr.Append(this.CreateCell(HTML_ENTITY_NBSP, ""));
                    tr.Append(this.CreateCell(HTML_ENTITY_NBSP, ""));
                }
                else //it is the normal case
                {
                    // Per-day value shows Hours and Minutes only, so presence of 24 hours or more
                    // would wrap; for 8:30 present this shows 15:30 not present.
                    TimeSpan notP = TimeSpan.FromHours(24) - presenceTimeList[i];
                    // Days with a data error never add to sumPresence, so the footer totals would
                    // understate them; the footer shows "?" in that case instead.
                    sumPresence += presenceTimeList[i];
                    tr.Append(this.CreateCell(presenceTimeList[i].Hours.ToString("00") + ":" + presenceTimeList[i].Minutes.ToString("00"), CSS_STYLE_SUM));
                    tr.Append(this.CreateCell(notP.Hours.ToString("00") + ":" + notP.Minutes.ToString("00"), CSS_STYLE_SUM));
                }
                tr.AppendLine("\t" + "</tr>");
                html.Append(tr);
            }

            //appending the table header with austritt, eintritt, present, notPresent
            StringBuilder tr2 = new StringBuilder();
            tr2.AppendLine("\t" + "<tr>");
            // Header has one date cell, maxLineCount alternating entry/exit cells and two sum
            // cells, matching the padded body rows.
            tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportDay, CSS_STYLE_HEADER));
            for (int i = 0; i < maxLineCount; i++)
            {
                if (i % 2 == 0)
                    tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportEntry, CSS_STYLE_HEADER));
                else
                    tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportExit, CSS_STYLE_HEADER));
            }
            tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportPresent, CSS_STYLE_HEADER));
            tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportNotPresent, CSS_STYLE_HEADER));
            tr2.AppendLine("\t" + "</tr>");
            // The header is inserted in front only now, because its column count depends on
            // maxLineCount found while building the rows.
            html.Insert(0, tr2);

            //appending the table footer with sum line
            tr2 = new StringBuilder();
            tr2.AppendLine("\t" + "<tr>");
            if (atLeastOnePresenceIsMissing)
            {
                sumNotPresence -= sumPresence;
                tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportSum, CSS_STYLE_SUM));
                // colspan 0 would be written as a plain cell, so the spacer is omitted entirely
                // when no event columns exist.
                if (maxLineCount > 0)
                    tr2.AppendLine(this.CreateCell(HTML_ENTITY_NBSP, "", maxLineCount));
                tr2.Append(this.CreateCell("?", CSS_STYLE_SUM_MISSING));
                tr2.Append(this.CreateCell("?", CSS_STYLE_SUM_MISSING));
            }
            else
            {
                sumNotPresence -= sumPresence;
                tr2.AppendLine(this.CreateCell(AttendanceCalculator.rsLineReportSum, CSS_STYLE_SUM));
                if (maxLineCount > 0)
                    tr2.AppendLine(this.CreateCell(HTML_ENTITY_NBSP, "", maxLineCount));
                // TotalHours is cast to int so totals above 24 hours print fully, e.g. 3 days of
                // 8:15 give 24:45 rather than 00:45.
                tr2.Append(this.CreateCell(((int)sumPresence.TotalHours).ToString("00") + ":" + sumPresence.Minutes.ToString("00"), CSS_STYLE_SUM));
                tr2.Append(this.CreateCell(((int)sumNotPresence.TotalHours).ToString("00") + ":" + sumNotPresence.Minutes.ToString("00"), CSS_STYLE_SUM));
            }
            tr2.AppendLine("\t" + "</tr>");
            html.Append(tr2);
            return html;
        }

        #region INTERNAL METHODS
        private string CreateCell(string cellContent, string cssClass)
        {
            return this.CreateCell(cellContent, cssClass,0);
        }
        /// <summary>
        /// colSpan 0 or less writes no colspan attribute; an empty cssClass writes no class
        /// attribute.
        /// </summary>
        private string CreateCell(string cellContent, string cssClass, int colSpan)
        {
            StringBuilder td = new StringBuilder();
            if (colSpan > 0)
            {
                if (cssClass == string.Empty)
                    td.AppendLine(string.Format("\t\t<td colspan=\"{0}\">",colSpan));
                else
                    td.AppendLine(string.Format("\t\t<td class=\"{0}\" colspan=\"{1}\">", cssClass, colSpan));
            }
            else
            {
                if (cssClass == string.Empty)
                    td.AppendLine("\t\t<td>");
                else
                    td.AppendLine("\t\t<td class=\"" + cssClass + "\">");
            }
            // Content is written as is without HTML encoding, so callers pass ready markup such as
            // the nbsp entity.
            td.AppendLine("\t\t\t" + cellContent);
            td.AppendLine("\t\t</td>");

            return td.ToString();
        }
        #endregion INTERNAL METHODS
    }
}
