/*
 * Turns one person's attendance events for a single month into per-day sessions, account totals
 * and HTML or CSV reports. The constructor runs a fixed pipeline: sort the events, optionally flag
 * missing entries, split the events into one AttendanceSession per calendar day, let each session
 * summarize itself while a carried value passes from day to day, and then sort every summary item
 * into worked, night, holiday, CTO, balance and mandatory columns. Each of those columns is a
 * three-slot array indexed 0 for a working day, 1 for Saturday or Sunday and 2 for a holiday. The
 * lazy Total* properties add up those per-day columns. The calendar, brief-line and summary
 * builders and GetCalendarLines read them to render output, and the calendar builder also fills
 * LineReport and public StringBuilder fields. Label text comes from static translatable fields
 * that LoadStrings or LoadStringsFromDatabase replace for every instance at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text;
using VallaFen.Core;
using VallaFen.Utils;
using RALLARIO.Winform.Utils;
using RALLARIO.XmlLoadSave;

namespace SolvaTia.Core
{
    /// <summary>
    /// Holds the results for one month and one set of inputs; all calculation happens in the full
    /// constructor, and the report methods only read the session accounts it leaves behind.
    /// </summary>
    public class AttendanceCalculator : ITranslatable
    {
        /// <summary>
        /// Label texts used in the generated HTML headers, cells and messages. They are static, so
        /// any reload through LoadStrings or LoadStringsFromDatabase changes them for every
        /// calculator in the process, not just this instance.
        /// </summary>
        [Translatable] static string rsCalendarDate = "Datum";
        [Translatable] static string rsCalendarDay = "Den";
        [Translatable] static string rsCalendarType = "Typ";
        [Translatable] static string rsCalendarFrom = "Od";
        [Translatable] static string rsCalendarTo = "Do";
        [Translatable] static string rsCalendarFund = "Odprac.";
        [Translatable] static string rsCalendarHoliday = "Dovolená";
        [Translatable] static string rsCalendarCto = "Náhradní volno";
        [Translatable] static string rsCalendarBalance = "Saldo";
        [Translatable] static string rsPartialCalendarBalance = "Průběžné saldo";
        [Translatable] static string rsPartialCalendarFund = "Průběžně odpr.";
        [Translatable] static string rsShowAllDetails = "Zobrazit";
        [Translatable] static string rsHideAllDetails = "Skrýt";
        [Translatable] static string rsShowDetail = "zobrazit";
        [Translatable] static string rsHideDetail = "skrýt";
        [Translatable] static string rsWD = "pracovní den";
        [Translatable] static string rsWeekend = "so+ne";
        [Translatable] static string rsHoliday = "svátek";
        [Translatable] static string rsTotal = "součet";
        [Translatable] static string rsFundTotal = "odpracováno";
        [Translatable] static string rsCTOTotal = "náhradní&nbsp;volno";
        [Translatable] static string rsHolidayTotal = "dovolená";
        [Translatable] static string rsBallanceTotal = "saldo";
        [Translatable] static string rsMandatory = "úvazek";
        [Translatable] static string rsPeriod = "období: ";
        [Translatable] static string rsPrintDate = "Zpracováno dne: ";
        [Translatable] static string rsDetails = "Podrobnosti";
        [Translatable] static string rsNegativeDifferenceFound = "Nalezena záporná hodnota způsobená zaokrouhlením anebo odečtem.";
        [Translatable] static string rsNote = "Poznámka";
        [Translatable] static string rsAtNight = "v noci";
        [Translatable] static string rsNight = "Noc";

        /// <summary>
        /// Public labels kept for the line report, which other code reads through the LineReport
        /// property; LoadStringsFromDatabase does not overwrite these six.
        /// </summary>
        [Translatable] public static string rsLineReportDay = "Day";
        [Translatable] public static string rsLineReportEntry = "Entry";
        [Translatable] public static string rsLineReportExit = "Exit";
        [Translatable] public static string rsLineReportSum = "Sum";
        [Translatable] public static string rsLineReportPresent = "Present";
        [Translatable] public static string rsLineReportNotPresent = "Not present";

        /// <summary>
        /// Timeaccounts
        /// </summary>
        [Translatable] public static string rsTimeAccounts = "Časová konta";

        /// <summary>
        /// Night window boundaries handed to every AttendanceSession. The 22:00 and 06:00 defaults
        /// only survive on the parameterless constructor, because the full constructor always
        /// overwrites all four fields.
        /// </summary>
        int _nightStartHour = 22;
        int _nightStartMin;
        int _nightStopHour = 6;
        int _nightStopMin;
        /// <summary>
        /// Separator placed between fields of the CSV line built by CreateBriefHTMLLine; it is also
        /// passed to Strings.AdjustCSV for each value.
        /// </summary>
        string _csvSeparator = ";";

        /// <summary>
        /// One session per day of the month, in day order, so index i always refers to day i + 1;
        /// created by CreateSessions and null on the parameterless constructor.
        /// </summary>
        AttendanceSessionCollection _sessionCollection;
        /// <summary>
        /// Output buffers that CreateCalendarHTML and CreateSummaryHTML replace on each call; they
        /// stay null until the matching method has run and hold the table, script and CSS without
        /// the page wrapper or body rules.
        /// </summary>
        public StringBuilder CalendarTable;
        public StringBuilder CalendarJS;
        public StringBuilder CalendarCss;
        public StringBuilder SummaryTable;
        public StringBuilder SummaryJS;
        public StringBuilder SummaryCss;

        /// <summary>
        /// Inputs captured by the constructor and shared by every calculation and report method;
        /// _events is sorted and its MissingEntry flags are rewritten in place, so the caller's
        /// list is changed.
        /// </summary>
        IDStatusCollection _statuses;
        GeneralParams _parametres;
        private BreakRuleCollection _breakRules;
        IDHolidayCollection _holidays;
        IDEventList _events;

        int _month;
        AttendancePlan _plan;

        /// <summary>
        /// Counters written by CalculateAccounts: _holidaysCount counts holiday dates in the month
        /// regardless of weekday, and _wdCount counts days that received a mandatory fund.
        /// </summary>
        int _holidaysCount;
        int _wdCount;
        int _year;
        /// <summary>
        /// Daily mandatory working time in minutes; it is turned into a TimeSpan with new
        /// TimeSpan(0, _fund, 0), so 480 means 8:00.
        /// </summary>
        int _fund;
        /// <summary>
        /// Holds the value returned by the last session's CalculateSummary after the chain in
        /// CalculateSummaries.
        /// </summary>
        int _presahId;

        /// <summary>
        /// Caches for the Total* properties, each three slots (working day, weekend, holiday); null
        /// means not yet computed.
        /// </summary>
        TimeSpan[] _totalFund;
        TimeSpan[] _totalFundNight;
        TimeSpan[] _totalCTO;
        TimeSpan[] _totalHoliday;
        TimeSpan[] _totalBallance;
        TimeSpan[] _totalMandatory;
        /// <summary>
        /// Separator used for the CSV line; changing it after construction affects the next
        /// CreateBriefHTMLLine call.
        /// </summary>
        public string CSVSeparator
        {
            get { return _csvSeparator; }
            set { _csvSeparator = value; }
        }

        /// <summary>
        /// Exposes the per-day sessions; index 0 is the first of the month.
        /// </summary>
        public AttendanceSessionCollection SessionCollection { get { return _sessionCollection; } }
        public int HolidaysCount { get { return _holidaysCount; } }

        public int WdCount { get { return _wdCount; } }
        public int Month { get { return _month; } }
        public int Year { get { return _year; } }
        public int Fund { get { return _fund; } }
        public int PresahId { get { return _presahId; } }

        /// <summary>
        /// Sums AccountFund slot by slot over all sessions on first read and caches the result. The
        /// cache is never cleared. Because the constructor finishes CalculateAccounts before
        /// anything reads it, the cached sum reflects the completed accounts. Example: two sessions
        /// with worked time 8:00 on a working day and 4:00 on a Saturday give {8:00, 4:00, 0:00}.
        /// </summary>
        public TimeSpan[] TotalFund
        {
            get
            {
                if (_totalFund == null)
                {
                    _totalFund = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
                    foreach (AttendanceSession asess in SessionCollection)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            _totalFund[i] += asess.AccountFund[i];
                        }
                    }
                }
                return _totalFund;
            }
        }

        /// <summary>
        /// Same lazy, cached three-slot sum as TotalFund, but over AccountFundNight, which
        /// CalculateAccounts fills only for items it also counted as worked.
        /// </summary>
        public TimeSpan[] TotalFundNight
        {
            get
            {
                if (_totalFundNight == null)
                {
                    _totalFundNight = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
                    foreach (AttendanceSession asess in SessionCollection)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            _totalFundNight[i] += asess.AccountFundNight[i];
                        }
                    }
                }
                return _totalFundNight;
            }
        }

        /// <summary>
        /// Lazy three-slot sum of AccountCTO; it only contains time from CTO statuses on days that
        /// carry a mandatory fund.
        /// </summary>
        public TimeSpan[] TotalCTO
        {
            get
            {
                if (_totalCTO == null)
                {
                    _totalCTO = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
                    foreach (AttendanceSession asess in SessionCollection)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            _totalCTO[i] += asess.AccountCTO[i];
                        }
                    }
                }
                return _totalCTO;
            }
        }
        /// <summary>
        /// Lazy three-slot sum of AccountHoliday, cached after the first read like the other
        /// totals.
        /// </summary>
        public TimeSpan[] TotalHoliday
        {
            get
            {
                if (_totalHoliday == null)
                {
                    _totalHoliday = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
                    foreach (AttendanceSession asess in SessionCollection)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            _totalHoliday[i] += asess.AccountHoliday[i];
                        }
                    }
                }
                return _totalHoliday;
            }
        }
        /// <summary>
        /// Lazy three-slot sum of AccountBallance; because each day's balance is worked plus
        /// holiday minus the day's fund, a negative slot means a shortfall in that kind of day.
        /// </summary>
        public TimeSpan[] TotalBallance
        {
            get
            {
                if (_totalBallance == null)
                {
                    _totalBallance = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
                    foreach (AttendanceSession asess in SessionCollection)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            _totalBallance[i] += asess.AccountBallance[i];
                        }
                    }
                }
                return _totalBallance;
            }
        }

        /// <summary>
        /// Lazy three-slot sum of AccountMandatory, the fund assigned to each day that counts as a
        /// working day.
        /// </summary>
        public TimeSpan[] TotalMandatory
        {
            get
            {
                if (_totalMandatory == null)
                {
                    _totalMandatory = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
                    foreach (AttendanceSession asess in SessionCollection)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            _totalMandatory[i] += asess.AccountMandatory[i];
                        }
                    }
                }
                return _totalMandatory;
            }
        }

        /// <summary>
        /// Time accounts whose TimeSets slots are zeroed and refilled by CalculateAccounts, so the
        /// passed-in objects are changed by constructing a calculator.
        /// </summary>
        public List<IDTimeAccount> TimeAccounts { get; private set; }

        /// <summary>
        /// Filled by CreateCalendarHTML with one entry per day when every status has a Fund, FundWD
        /// or None account flag.
        /// </summary>
        public LineReport LineReport { get; } = new LineReport();

        /// <summary>
        /// Set by CreateSummaryHTML to the three CSS rules that colour the wd, weekend and holiday
        /// cells, so callers can reuse them when they combine calendar and summary output.
        /// </summary>
        public String SummaryCSSPartForCreatePersonHTMLSimplyfiedCalendarAndSummary = String.Empty;

        // Kontruktor.
        public AttendanceCalculator(IDHolidayCollection holidays, BreakRuleCollection breakRules, IDStatusCollection statuses, GeneralParams parametres, IDEventList events, int month, int year, int fund, int presahId, AttendancePlan plan, int nightStartHour, int nightStartMin, int nightStopHour, int nightStopMin, List<IDTimeAccount> timeAccounts)
        {
            // Stores every input before the pipeline below runs, because each later step reads
            // these fields.
            _breakRules = breakRules;
            _statuses = statuses;
            _parametres = parametres;
            _events = events;
            _month = month;
            _year = year;
            _fund = fund;
            _holidays = holidays;
            _plan = plan;

            // Night boundaries are copied before CreateSessions, which passes them into each new
            // AttendanceSession.
            _nightStartHour = nightStartHour;
            _nightStartMin = nightStartMin;

            _nightStopHour = nightStopHour;
            _nightStopMin = nightStopMin;
            TimeAccounts = timeAccounts;

            // Sorting has to come first: CheckMissingEntries compares each event with the one
            // before it, and CreateSessions assigns events by looking at the previous event's day
            // and status.
            _events.Sort();

            // When DoNotCheckEntry is set, the check is skipped and the MissingEntry flags keep
            // whatever value the events already carry.
            if (!_parametres.DoNotCheckEntry)
                CheckMissingEntries(_events, _statuses);


            // The order of these three calls matters. Sessions must hold their events before they
            // can summarize, and CalculateAccounts reads the summary items that CalculateSummaries
            // produced.
            CreateSessions();
            // The incoming presahId is threaded through every day's CalculateSummary, and the
            // final result is stored as PresahId.
            _presahId = CalculateSummaries(presahId);
            CalculateAccounts();

        }

        /// <summary>
        /// Leaves every collection null, so the Total* properties, the report methods and
        /// GetCalendarLines can only be used on an instance built by the full constructor.
        /// </summary>
        public AttendanceCalculator() { }

        // Kontrola a nastaveni priznaku chybejicich udalosti (prichody/odchody)
        public static void CheckMissingEntries(IDEventList events, IDStatusCollection statuses)
        {
            // Walks the sorted events once, keeping the day-of-month of the previous event.
            // lastDayIndex starts at 0, and EventDateTime.Day is at least 1, so the first event is
            // always treated as the start of a new day.
            int dayIndex = 0;
            int lastDayIndex = 0;
            for (int i = 0; i < events.Count; i++)
            {
                // vyresetovat priznak chybejici udalosti
                events[i].MissingEntry = false;
                // Only the day of the month is compared, not the month or year.
                dayIndex = events[i].EventDateTime.Day;

                IDStatus status = statuses.GetItemFromID(events[i].IdStatus);

                // On the first event of a day, an Exit status is flagged because no Entry precedes
                // it that day. Example: day 5 starting with Exit at 07:00 gets MissingEntry set.
                if (dayIndex != lastDayIndex)
                {
                    // nova event ve dni
                    lastDayIndex = dayIndex;
                    // pokud je status Odchod, tak naplnit chybu
                    if (status.TermFlags == IDStatus.TermFlag.Exit)
                        events[i].MissingEntry = true;
                }
                else
                {
                    // v den ma dvacta udalost, tedky overit dvojici (odchod,odchod)
                    IDStatus status1 = statuses.GetItemFromID(events[i - 1].IdStatus);
                    // Within the same day, two Exit statuses in a row flag the second one.
                    // Example: Entry 08:00, Exit 12:00, Exit 16:00 flags the 16:00 event, while
                    // Entry, Exit, Entry, Exit flags nothing.
                    if (status.TermFlags == IDStatus.TermFlag.Exit && status1.TermFlags == IDStatus.TermFlag.Exit)
                        events[i].MissingEntry = true;
                }
            }

        }

        // Vyvori jednotlive session (sebequize bloky s udalostmi)
        private void CreateSessions()
        {
            // Creates exactly DaysInMonth sessions (28 to 31), each with its own empty event list
            // and the shared parameters, so every day has a session even if no event falls on it.
            int lastDay = DateTime.DaysInMonth(this._year, this._month);
            _sessionCollection = new AttendanceSessionCollection();
            for (int i = 1; i < lastDay + 1; i++)
            {
                _sessionCollection.Add(new AttendanceSession(new IDEventList(), _parametres, _statuses, _fund, _breakRules, _nightStartHour, _nightStartMin, _nightStopHour, _nightStopMin));
            }

            // preset records whether the previous event had an Entry status; together with
            // lastDayIndex it decides whether an event belongs to the previous day's session.
            bool preset = false;
            int dayIndex = 1;
            int lastDayIndex = 1;
            IDStatus status = null;
            for (int i = 0; i < _events.Count; i++)
            {

                // dayIndex is the event's day of the month and selects the session at dayIndex -
                // 1.
                dayIndex = _events[i].EventDateTime.Day;
                // The first event outside the selected month ends the distribution. If its status
                // is not Exit, the loop stops without storing it. If it is an Exit, it is appended
                // to the last day's session and the method returns, so at most one such event is
                // stored and no later event is handled.
                if (_events[i].EventDateTime.Month != _month)
                {
                    status = _statuses.GetItemFromID(_events[i].IdStatus);
                    if (status.TermFlags != IDStatus.TermFlag.Exit)
                        break;
                    // Appends the Exit to the month's last session, where a session that ended
                    // with an Entry can pair with it.
                    _sessionCollection[lastDay - 1].Events.Add(_events[i]);
                    return;
                }

                status = _statuses.GetItemFromID(_events[i].IdStatus);
                // An event on the day right after an Entry is treated as part of the previous
                // day's shift. Example: Entry on day 3 at 22:00 and Exit on day 4 at 06:00 puts
                // the Exit only into the session of day 3.
                if ((dayIndex == lastDayIndex + 1) && preset)
                {
                    if (status.TermFlags == IDStatus.TermFlag.Exit)
                        _sessionCollection[lastDayIndex - 1].Events.Add(_events[i]);
                    else
                    {
                        // A non-Exit event in that position is added to both the new day's session
                        // and the previous day's session, so the previous day can close its open
                        // Entry and the new day still starts with it.
                        _sessionCollection[dayIndex - 1].Events.Add(_events[i]);
                        _sessionCollection[lastDayIndex - 1].Events.Add(_events[i]);
                    }
                }
                else
                {
                    // All other events go only into the session of their own day.
                    _sessionCollection[dayIndex - 1].Events.Add(_events[i]);
                }

                // Nastaveni priznaku chybejiciho vstupu
                if (_events[i].MissingEntry)
                    _sessionCollection[dayIndex - 1].MissingEntry = true;

                // Flags are copied to the session of the event's own day, even when the event was
                // placed only in the previous day's session; the per-day warning columns of the
                // calendar read them.
                if (_events[i].Warning)
                    _sessionCollection[dayIndex - 1].Warning = true;
                if (_events[i].ConsecutiveStatesWarning)
                    _sessionCollection[dayIndex - 1].ConsecutiveStatesWarning = true;
                // Only an Entry status arms the carry-over for the next event; any other status
                // clears it.
                if (status.TermFlags == IDStatus.TermFlag.Entry)
                    preset = true;
                else
                    preset = false;

                // Remembered for the next iteration's next-day test.
                lastDayIndex = dayIndex;

            }
        }

        // Vypocte jednotlive sumare pro kazdou session (zaroven vraci index presahu do kalendarniho mesice).
        private int CalculateSummaries(int presahId)
        {
            // Each session receives the value returned by the previous one, so days must be
            // processed in order from the first of the month; an empty collection would return
            // presahId unchanged.
            int id = presahId;
            for (int i = 0; i < _sessionCollection.Count; i++)
            {
                // The value each CalculateSummary returns becomes the input for the following day.
                id = _sessionCollection[i].CalculateSummary(id);
            }
            return id;
        }

        // Doplni info o soucetech dni, dovolenych, nahradnich volnych,
        private void CalculateAccounts()
        {
            // Counters start from zero because they are only incremented below.
            _wdCount = 0;
            _holidaysCount = 0;
            // The plan is used only when it exists and has the Use bit set in Flags; otherwise
            // working days are simply weekdays that are not holidays.
            bool useWorkPlan = false;
            if (_plan != null && (_plan.Flags & (int)AttendancePlan.AttendancePlanFlag.Use) == (int)AttendancePlan.AttendancePlanFlag.Use)
                useWorkPlan = true;
            // Clears the three slots of every time account before the per-day loop adds to them,
            // so values from an earlier calculation with the same objects do not pile up.
            foreach (IDTimeAccount timeAccount in TimeAccounts)
            {
                timeAccount.TimeSets[0] = TimeSpan.Zero;
                timeAccount.TimeSets[1] = TimeSpan.Zero;
                timeAccount.TimeSets[2] = TimeSpan.Zero;
            }
            // Each iteration handles day i + 1 and writes only into that day's session accounts,
            // in slot id.
            for (int i = 0; i < _sessionCollection.Count; i++)
            {
                DateTime dt = new DateTime(_year, _month, i + 1);
                int id = 0;
                // id picks the account slot: 2 for a holiday, 1 for Saturday or Sunday, 0
                // otherwise. A holiday wins over the weekend, so a holiday on a Saturday goes to
                // slot 2. IsHoliday is called with month and day only.
                if (_holidays.IsHoliday(_month, i + 1))
                {
                    id = 2;
                    _holidaysCount++;
                }
                else if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                {
                    id = 1;
                }
                // With a plan, each day marked Work gets the fund as mandatory time and as a debit
                // on the balance, in that day's slot. A planned work Saturday is therefore debited
                // in slot 1. Without a plan, only slot-0 days are debited. Example: _fund 480 on a
                // working Monday sets AccountMandatory[0] to 8:00 and AccountBallance[0] to -8:00.
                if (useWorkPlan) { if (_plan[i] == AttendancePlanStatus.Work) { _wdCount++; _sessionCollection[i].AccountBallance[id] -= new TimeSpan(0, _fund, 0); _sessionCollection[i].AccountMandatory[id] = new TimeSpan(0, _fund, 0); } }
                else { if (id == 0) { _wdCount++; _sessionCollection[i].AccountBallance[id] -= new TimeSpan(0, _fund, 0); _sessionCollection[i].AccountMandatory[id] = new TimeSpan(0, _fund, 0); } }
                // Each summary item carries a status ID and the length of time spent in it that
                // day; each item is sorted into the accounts below.
                foreach (SessionSummaryItem ssi in _sessionCollection[i].SummaryItemCollection)
                {
                    IDStatus status = this._statuses.GetItemFromID(ssi.IdStatus);
                    // Adds the item's length to every time account that lists its status, in the
                    // day's slot, whatever the status's account flag. A status ID listed twice in
                    // one account is added twice.
                    if (TimeAccounts != null)
                        foreach (IDTimeAccount timeAccount in TimeAccounts)
                            foreach (int statusId in timeAccount.AssignedStatusesId)
                                if (statusId == status.Id)
                                    timeAccount.TimeSets[id] = timeAccount.TimeSets[id].Add(ssi.Length);
                    // Fund statuses always count as worked time, together with their night part.
                    // FundWD statuses count only on a day with a mandatory fund: a slot-0 day
                    // without a plan, or a Work day in the plan.
                    if (status.AccountFlags == IDStatus.AccountFlag.Fund || ((status.AccountFlags == IDStatus.AccountFlag.FundWD && (id == 0 && !useWorkPlan || (useWorkPlan && _plan[i] == AttendancePlanStatus.Work)))))
                    {
                        _sessionCollection[i].AccountFund[id] += ssi.Length;
                        _sessionCollection[i].AccountFundNight[id] += ssi.Night;
                    }
                    // Holiday statuses always count as holiday time, and HolidayWD statuses only
                    // on a day with a mandatory fund, using the same test as FundWD.
                    if (status.AccountFlags == IDStatus.AccountFlag.Holiday || ((status.AccountFlags == IDStatus.AccountFlag.HolidayWD && (id == 0 && !useWorkPlan || (useWorkPlan && _plan[i] == AttendancePlanStatus.Work)))))
                        _sessionCollection[i].AccountHoliday[id] += ssi.Length;
                    // CTO time is recorded only on days with a mandatory fund, and it does not
                    // enter the balance below.
                    if (status.AccountFlags == IDStatus.AccountFlag.Cto && (id == 0 && !useWorkPlan || (useWorkPlan && _plan[i] == AttendancePlanStatus.Work)))
                        _sessionCollection[i].AccountCTO[id] += ssi.Length;
                }

                // The balance adds worked and holiday time on top of the fund debit. Example: fund
                // 8:00, worked 7:30, holiday 1:00 gives -8:00 + 7:30 + 1:00 = +0:30.
                _sessionCollection[i].AccountBallance[id] += _sessionCollection[i].AccountFund[id] + _sessionCollection[i].AccountHoliday[id];


            }

        }


        #region BrowserBased


        /// <summary>
        /// Full calendar page with header and footer, without the cumulative-fund column,
        /// simplified layout or note column; only the night column is selectable.
        /// </summary>
        public StringBuilder CreateCalendarHTML(bool print, IDPerson person, int ssheetsIndex, bool showNight)
        {
            return CreateCalendarHTML(print, person, ssheetsIndex, false, false, false, true, true, showNight);
        }

        /// <summary>
        /// Full calendar page with header and footer and every optional column off, including the
        /// night column.
        /// </summary>
        public StringBuilder CreateCalendarHTML(bool print, IDPerson person, int ssheetsIndex)
        {
            return CreateCalendarHTML(print, person, ssheetsIndex, false, false, false);
        }

        /// <summary>
        /// Simplified calendar with the cumulative-fund column and an empty note column, wrapped as
        /// a full page with header and footer.
        /// </summary>
        public StringBuilder CreateRSCReportHTML(bool print, IDPerson person, int ssheetsIndex)
        {
            return CreateCalendarHTML(print, person, ssheetsIndex, true, true, true);
        }

        /// <summary>
        /// Forwards with addFooter and addHeader both true and showNight false.
        /// </summary>
        public StringBuilder CreateCalendarHTML(bool print, IDPerson person, int ssheetsIndex, bool printPartialFund, bool printSimplified, bool addNoteColumn)
        {
            return CreateCalendarHTML(print, person, ssheetsIndex, printPartialFund, printSimplified, addNoteColumn, true, true);
        }

        /// <summary>
        /// Builds one data row per day of the month with the same daily figures as the calendar
        /// table, for callers that render their own layout.
        /// </summary>
        public List<BriefCalendarLineData> GetCalendarLines()
        {
            List<BriefCalendarLineData> l = new List<BriefCalendarLineData>();


            // Same plan test as CalculateAccounts: the plan counts only when its Use bit is set.
            bool useWorkPlan = false;
            if (_plan != null)
            {
                useWorkPlan = ((_plan.Flags & (int)AttendancePlan.AttendancePlanFlag.Use) == (int)AttendancePlan.AttendancePlanFlag.Use);
            }

            TimeSpan preset = TimeSpan.Zero;
            TimeSpan partialFund = TimeSpan.Zero;

            for (int i = 0; i < SessionCollection.Count; i++)
            {
                DateTime dt = new DateTime(_year, _month, i + 1);
                DayOfWeek d = dt.DayOfWeek;
                int id = 0;
                // Day type uses the same precedence as CalculateAccounts: holiday first, then
                // Saturday or Sunday, otherwise a working day.
                if (_holidays.IsHoliday(_month, i + 1))
                {
                    id = 2;
                }
                else if (d == DayOfWeek.Sunday || d == DayOfWeek.Saturday)
                {
                    id = 1;
                }

                // Starts from the daily fund and drops it to zero on days that carry no mandatory
                // fund, mirroring the debit rule in CalculateAccounts.
                TimeSpan fund = new TimeSpan(0, _fund, 0);
                if (useWorkPlan)
                {
                    if (_plan[i] != AttendancePlanStatus.Work)
                        fund = TimeSpan.Zero;
                }
                else
                {
                    if (id != 0)
                        fund = TimeSpan.Zero;
                }
                // Running total of holiday minus worked time. Example: day 1 with 8:30 worked and
                // day 2 with 8:00 holiday give -8:30 and then -0:30.
                partialFund += SessionCollection[i].AccountHolidayTotal - SessionCollection[i].AccountFundTotal;
                // The daily figure is the fund minus holiday and worked time, so it is positive
                // when time is missing. Example: fund 8:00 and 8:30 worked give -0:30, the
                // opposite sign of AccountBallance for that day.
                fund = fund - SessionCollection[i].AccountHolidayTotal - SessionCollection[i].AccountFundTotal;

                // Running sum of the daily figures, reported as TimePartialSaldo.
                preset += fund;

                BriefCalendarLineData o = new BriefCalendarLineData(i + 1, this.Month, this.Year);
                IDStatus ss = _statuses.GetItemFromID(SessionCollection[i].SummaryItemCollection.DayLongStatus);
                o.TimeWorked = SessionCollection[i].AccountFundTotal;
                o.Night = SessionCollection[i].AccountFundNightTotal;
                o.TimeCTO = SessionCollection[i].AccountCTOTotal;
                o.TimeHoliday = SessionCollection[i].AccountHolidayTotal;
                o.TimeSaldo = fund;
                o.TimePartialSaldo = preset;
                o.TimePartialFund = partialFund;
                // Lengths are copied in the order of the day's summary items, so position in
                // Statuses follows that collection, not the status IDs.
                for (int ii = 0; ii < SessionCollection[i].SummaryItemCollection.Count; ii++)
                {

                    o.Statuses.Add(SessionCollection[i].SummaryItemCollection[ii].Length);
                }

                // First entry and last exit are only looked up when DayLongStatus is -1 and the
                // day has events; otherwise the row keeps its default times and validity.
                if (SessionCollection[i].SummaryItemCollection.DayLongStatus == -1)
                {
                    IDEventList events = SessionCollection[i].Events;
                    if (events.Count > 0)
                    {

                        DateTime f = DateTime.MinValue;
                        DateTime t = DateTime.MinValue;
                        // The first event whose status is not Exit gives the first entry time.
                        for (int ii = 0; ii < events.Count; ii++)
                        {
                            if (this._statuses.GetItemFromID(events[ii].IdStatus).TermFlags != IDStatus.TermFlag.Exit)
                            {
                                f = events[ii].EventDateTime;
                                o.FirstEntry = f;
                                break;
                            }
                        }
                        // Scanning backwards, the last event whose status is not Entry gives the
                        // last exit time.
                        for (int ii = events.Count - 1; ii >= 0; ii--)
                        {
                            if (this._statuses.GetItemFromID(events[ii].IdStatus).TermFlags != IDStatus.TermFlag.Entry)
                            {
                                t = events[ii].EventDateTime;
                                o.LastExit = t;
                                break;
                            }
                        }

                        // If either scan finds nothing, for example a day holding only Entry
                        // events, the row is marked as not valid.
                        if (f == DateTime.MinValue || t == DateTime.MinValue)
                        {
                            o.ValidData = false;
                        }


                    }
                }

                l.Add(o);
            }

            return l;
        }

        /// <summary>
        /// Forwards with showNight false.
        /// </summary>
        public StringBuilder CreateCalendarHTML(bool print, IDPerson person, int ssheetsIndex, bool printPartialFund, bool printSimplified, bool addNoteColumn, bool addFooter, bool addHeader)
        {
            return CreateCalendarHTML(print, person, ssheetsIndex, printPartialFund, printSimplified, addNoteColumn, addFooter, addHeader, false);
        }

        /// <summary>
        /// Returns true only when every status has a Fund, FundWD or None account flag; an empty
        /// collection returns true. CreateCalendarHTML uses the same rule to decide whether to fill
        /// LineReport.
        /// </summary>
        public static bool CanProceedLineReport(IDStatusCollection statuses)
        {
            foreach (IDStatus item in statuses)
            {
                switch (item.AccountFlags)
                {
                    case IDStatus.AccountFlag.FundWD:
                    case IDStatus.AccountFlag.Fund:
                    case IDStatus.AccountFlag.None: break;
                    default: return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the monthly calendar in three parallel buffers: table markup in sb, CSS in
        /// styleSheet and script in scriptSheet. Each day gets a summary row, plus hidden detail
        /// rows per event unless printSimplified is set. The table, script and CSS are copied into
        /// CalendarTable, CalendarJS and CalendarCss before the page wrapper is added, so the
        /// method must run before those fields are read.
        /// </summary>
        public StringBuilder CreateCalendarHTML(bool print, IDPerson person, int ssheetsIndex, bool printPartialFund, bool printSimplified, bool addNoteColumn, bool addFooter, bool addHeader, bool showNight)
        {

            bool useWorkPlan = false;
            // Set when a detail row shows a negative duration; it adds the red warning banner
            // above the table at the end.
            bool border = false;
            if (_plan != null)
            {
                useWorkPlan = ((_plan.Flags & (int)AttendancePlan.AttendancePlanFlag.Use) == (int)AttendancePlan.AttendancePlanFlag.Use);
            }

            StringBuilder sb = new StringBuilder();
            StringBuilder styleSheet = new StringBuilder();
            StringBuilder scriptSheet = new StringBuilder();

            // Cleared as soon as any status has a flag other than Fund, FundWD or None; when
            // cleared, LineReport gets no entries from this call.
            bool canCalculateLineReport = true;

            List<IDStatus> lisReal = new List<IDStatus>();
            List<IDStatus> lisLine = new List<IDStatus>();

            foreach (IDStatus status in this._statuses)
            {
                switch (status.AccountFlags)
                {
                    case IDStatus.AccountFlag.Fund:
                    case IDStatus.AccountFlag.FundWD:
                        lisReal.Add(status);
                        break;
                    case IDStatus.AccountFlag.None:
                        lisLine.Add(status);
                        break;
                    default:
                        canCalculateLineReport = false;
                        break;
                }
            }

            // With print set, black borders are used. Otherwise the base table, cell and header
            // rules are emitted only for ssheetsIndex 0, and for any other index the host page's
            // existing styles apply.
            if (print)
            {
                styleSheet.Append("\t\ttable {border-collapse: collapse;font-size: 100%;border: 2px solid black; width: 100%}\r\n");
            }
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("\t\ttable {border-collapse: collapse;font-size: 100%;border: 1px solid buttonface; width: 100%}\r\n");
            }
            if (print)
            {
                styleSheet.Append("\t\ttd{padding: 0.1em 0.2em 0.1em 0.2em;border-left: 1px solid black;border-top: 1px solid black;border-bottom: 1px solid black;}\r\n");
            }
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("\t\ttd{padding: 0.1em 0.2em 0.1em 0.2em;border-left: 1px solid buttonface;border-top: 1px solid buttonface;border-bottom: 1px solid buttonface;}\r\n");
            }

            if (print)
            {
                styleSheet.Append("\t\tth{padding: 0.2em;border-left: 1px solid black; border-bottom: 2px solid black; border-top: 2px solid black; background-color: white;color: black; font-weight: bold; text-align: left;}\r\n");
            }
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("\t\tth{padding: 0.2em;border-left: 1px solid buttonshadow; border-bottom: 1px solid buttonshadow; background-color: buttonface;color: buttontext; font-weight: normal;}\r\n");

            }
            // Per-status classes are named status plus the zero-padded three-digit ID. Example: ID
            // 7 gives .status007 with that status's text and background colours.
            if (ssheetsIndex == 0)
                styleSheet.Append("\t\t.klik{cursor: hand;text-decoration: underline;}\r\n");
            styleSheet.Append("\t\t.Poznamka{font-size: 70%;}\r\n");
            for (int i = 0; i < _statuses.Count; i++)
            {
                styleSheet.Append(String.Format("\t\t.status{0} {{color:#{1};background-color:#{2};}}\r\n", _statuses[i].Id.ToString("000"), _statuses[i].TextColor, _statuses[i].BackgroundColor));
            }

            // ZobrazDetail and SkryjDetail switch one day's detail rows by changing the display of
            // the .detailNN rule inside document.styleSheets[ssheetsIndex], so the generated CSS
            // must sit at that index in the host page.
            scriptSheet.Append("function ZobrazDetail(id,sender)\r\n");
            scriptSheet.Append("\t\t{\r\n");
            // id.substr(6,2) cuts the two-digit day out of the "detailNN" class name. Example:
            // "detail07" yields "07", so the replacement link keeps the id klik07 that the bulk
            // functions look up.
            scriptSheet.Append("\t\t\todkaz = '<div id=\"klik'+id.substr(6,2)+'\" class=\"klik\" onClick=\"SkryjDetail('+\"'\"+id+\"'\"+', this);\">" + rsHideDetail + "<\\/div>';\r\n");
            scriptSheet.Append("\t\t\tsender.parentNode.innerHTML = odkaz;\r\n");
            scriptSheet.Append("\t\t\tvar selector = \".\" + id;\r\n");
            // ssheetsIndex is baked into the script as a literal index into document.styleSheets.
            scriptSheet.Append("\t\t\tfor (var i=0;i<document.styleSheets[" + ssheetsIndex.ToString() + "].rules.length;i++)\r\n");
            scriptSheet.Append("\t\t\t{\r\n");
            scriptSheet.Append("\t\t\t\t rule = document.styleSheets[" + ssheetsIndex.ToString() + "].rules[i];\r\n");
            scriptSheet.Append("\t\t\t\t if (rule.selectorText == selector)\r\n");
            scriptSheet.Append("\t\t\t\t {\r\n");
            scriptSheet.Append("\t\t\t\t\t rule.style.display='table-row';\r\n");
            scriptSheet.Append("\t\t\t\t }\r\n");
            scriptSheet.Append("\t\t\t }\r\n");
            scriptSheet.Append("\t\t}\r\n");
            scriptSheet.Append("\t\tfunction SkryjDetail(id,sender)\r\n");
            scriptSheet.Append("\t\t{\r\n");
            scriptSheet.Append("\t\t\todkaz = '<div id=\"klik'+id.substr(6,2)+'\" class=\"klik\" onClick=\"ZobrazDetail('+\"'\"+id+\"'\"+', this);\">" + rsShowDetail + "<\\/div>';\r\n");
            scriptSheet.Append("\t\t\tsender.parentNode.innerHTML = odkaz;\r\n");
            scriptSheet.Append("\t\t\tvar selector = \".\" + id;\r\n");
            scriptSheet.Append("\t\t\tfor (var i=0;i<document.styleSheets[" + ssheetsIndex.ToString() + "].rules.length;i++)\r\n");
            scriptSheet.Append("\t\t\t{\r\n");
            scriptSheet.Append("\t\t\t\t rule = document.styleSheets[" + ssheetsIndex.ToString() + "].rules[i];\r\n");
            scriptSheet.Append("\t\t\t\t if (rule.selectorText == selector)\r\n");
            scriptSheet.Append("\t\t\t\t {\r\n");
            scriptSheet.Append("\t\t\t\t\t rule.style.display='none';\r\n");
            scriptSheet.Append("\t\t\t\t }\r\n");
            scriptSheet.Append("\t\t\t }\r\n");
            scriptSheet.Append("\t\t}\r\n");


            // In print mode the person and the localized month name and year head the output;
            // MonthNames is indexed with _month - 1 because the array is zero-based.
            if (print)
            {
                sb.Append(HTMLUtils.th1(person.ToString()));
                sb.Append(HTMLUtils.th2(rsPeriod + " " + DateTimeFormatInfo.CurrentInfo.MonthNames[(_month - 1)] + " " + _year.ToString("0000")));
            }

            // ZobrazDetaily and SkryjDetaily loop over every day number, zero-pad it to match the
            // klikNN ids, rewrite each existing link, and then switch every rule whose selector
            // starts with .detail.
            scriptSheet.Append("\t\tfunction ZobrazDetaily(sender)\r\n");
            scriptSheet.Append("\t\t{\r\n");
            // The loop bound is the number of sessions + 1, so days 1 through the last day of the
            // month are visited.
            scriptSheet.Append("\t\t\t for (i=1;i<" + (SessionCollection.Count + 1).ToString() + ";i++)\r\n");
            scriptSheet.Append("\t\t\t {\r\n");
            scriptSheet.Append("\t\t\t\t \tvar id = i.toString();\r\n");
            scriptSheet.Append("\t\t\t\t if (id.length==1)\r\n");
            scriptSheet.Append("\t\t\t\t\t id=\"0\"+id;\r\n");
            scriptSheet.Append("\t\t\t\t var detail = \"detail\"+id;\r\n");
            scriptSheet.Append("\t\t\t\t id=\"klik\"+id;\r\n");
            scriptSheet.Append("\t\t\t\t odkaz = '<div id=\"'+id+'\" class=\"klik\" onClick=\"SkryjDetail('+\"'\"+detail+\"'\"+', this);\">" + rsHideDetail + "<\\/div>';\r\n");
            scriptSheet.Append("\t\t\t\t var elem = document.getElementById(id);\r\n");
            scriptSheet.Append("\t\t\t\t if (elem)\r\n");
            scriptSheet.Append("\t\t\t\t\t elem.parentNode.innerHTML = odkaz;\r\n");
            scriptSheet.Append("\t\t\t }\r\n");
            scriptSheet.Append("\t\t\tfor (var i=0;i<document.styleSheets[" + ssheetsIndex.ToString() + "].rules.length;i++)\r\n");
            scriptSheet.Append("\t\t\t{\r\n");
            scriptSheet.Append("\t\t\t\t rule = document.styleSheets[" + ssheetsIndex.ToString() + "].rules[i];\r\n");
            // substr(1,6) skips the leading dot of a class selector, so ".detail12" compares as
            // "detail".
            scriptSheet.Append("\t\t\t\t if (rule.selectorText.substr(1,6) == 'detail')\r\n");
            scriptSheet.Append("\t\t\t\t {\r\n");
            scriptSheet.Append("\t\t\t\t\t rule.style.display='table-row';\r\n");
            scriptSheet.Append("\t\t\t\t }\r\n");
            scriptSheet.Append("\t\t\t }\r\n");
            scriptSheet.Append("\t\t\t sender.parentNode.innerHTML = '<div class=\"klik\" onClick=\"SkryjDetaily(this);\">" + rsHideAllDetails + "<\\/div>';\r\n");
            scriptSheet.Append("\t\t}\r\n");
            scriptSheet.Append("\t\tfunction SkryjDetaily(sender)\r\n");
            scriptSheet.Append("\t\t{\r\n");
            scriptSheet.Append("\t\t\t for (i=1;i<" + (SessionCollection.Count + 1).ToString() + ";i++)\r\n");
            scriptSheet.Append("\t\t\t {\r\n");
            scriptSheet.Append("\t\t\t\t \tvar id = i.toString();\r\n");
            scriptSheet.Append("\t\t\t\t if (id.length==1)\r\n");
            scriptSheet.Append("\t\t\t\t\t id=\"0\"+id;\r\n");
            scriptSheet.Append("\t\t\t\t var detail = \"detail\"+id;\r\n");
            scriptSheet.Append("\t\t\t\t id=\"klik\"+id;\r\n");
            scriptSheet.Append("\t\t\t\t odkaz = '<div id=\"'+id+'\" class=\"klik\" onClick=\"ZobrazDetail('+\"'\"+detail+\"'\"+', this);\">" + rsShowDetail + "<\\/div>';\r\n");
            scriptSheet.Append("\t\t\t\t var elem = document.getElementById(id);\r\n");
            scriptSheet.Append("\t\t\t\t if (elem)\r\n");
            scriptSheet.Append("\t\t\t\t\t elem.parentNode.innerHTML = odkaz;\r\n");
            scriptSheet.Append("\t\t\t }\r\n");
            scriptSheet.Append("\t\t\tfor (var i=0;i<document.styleSheets[" + ssheetsIndex.ToString() + "].rules.length;i++)\r\n");
            scriptSheet.Append("\t\t\t{\r\n");
            scriptSheet.Append("\t\t\t\t rule = document.styleSheets[" + ssheetsIndex.ToString() + "].rules[i];\r\n");
            scriptSheet.Append("\t\t\t\t if (rule.selectorText.substr(1,6) == 'detail')\r\n");
            scriptSheet.Append("\t\t\t\t {\r\n");
            scriptSheet.Append("\t\t\t\t\t rule.style.display='none';\r\n");
            scriptSheet.Append("\t\t\t\t }\r\n");
            scriptSheet.Append("\t\t\t }\r\n");
            scriptSheet.Append("\t\t\t sender.parentNode.innerHTML = '<div class=\"klik\" onClick=\"ZobrazDetaily(this);\">" + rsShowAllDetails + "<\\/div>';\r\n");
            scriptSheet.Append("\t\t}\r\n");

            // A non-zero ssheetsIndex gives the table the name Kalendar through toTable.
            if (ssheetsIndex == 0)
                sb.Append(HTMLUtils.toTable());
            else
                sb.Append(HTMLUtils.toTable("Kalendar"));

            sb.Append(HTMLUtils.toTR());

            sb.Append(HTMLUtils.tableHeaderCell(rsCalendarDate));
            sb.Append(HTMLUtils.tableHeaderCell(rsCalendarDay));
            // The header row decides the column set, and every later data row must append the same
            // number of cells in the same order: Type, CTO and Holiday only when not simplified,
            // Night only with showNight, partial fund and note when asked, and the detail-link
            // column only on screen and not simplified.
            if (!printSimplified)
                sb.Append(HTMLUtils.tableHeaderCell(rsCalendarType));
            sb.Append(HTMLUtils.tableHeaderCell(rsCalendarFrom));
            sb.Append(HTMLUtils.tableHeaderCell(rsCalendarTo));
            sb.Append(HTMLUtils.tableHeaderCell(rsCalendarFund));
            if (showNight)
                sb.Append(HTMLUtils.tableHeaderCell(rsNight));
            if (!printSimplified)
                sb.Append(HTMLUtils.tableHeaderCell(rsCalendarCto));
            if (!printSimplified)
                sb.Append(HTMLUtils.tableHeaderCell(rsCalendarHoliday));
            sb.Append(HTMLUtils.tableHeaderCell(rsCalendarBalance));
            sb.Append(HTMLUtils.tableHeaderCell(rsPartialCalendarBalance));
            if (printPartialFund)
                sb.Append(HTMLUtils.tableHeaderCell(rsPartialCalendarFund));
            if (addNoteColumn)
                sb.Append(HTMLUtils.tableHeaderCell(rsNote + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"));
            // The header of the link column holds the show-all switch that calls ZobrazDetaily.
            if (!print && !printSimplified)
                sb.Append(HTMLUtils.tableHeaderCell("<div class=\"klik\" onClick=\"ZobrazDetaily(this);\">" + rsShowAllDetails + "</div>"));
            sb.Append(HTMLUtils.tcTR());

            // full collects the running balance and partFund the running holiday-minus-worked
            // total, both added to after each day.
            TimeSpan full = TimeSpan.Zero;
            TimeSpan partFund = TimeSpan.Zero;


            // prdt holds the date of the current day so the detail loop can key LineReport entries
            // by it.
            DateTime prdt = DateTime.MinValue;

            for (int i = 0; i < SessionCollection.Count; i++)
            {
                DateTime dt = new DateTime(_year, _month, i + 1);
                DayOfWeek d = dt.DayOfWeek;
                int id = 0;
                // Same day-type rule as in CalculateAccounts: holiday, then Saturday or Sunday,
                // otherwise 0.
                if (_holidays.IsHoliday(_month, i + 1))
                {
                    id = 2;
                }
                else if (d == DayOfWeek.Sunday || d == DayOfWeek.Saturday)
                {
                    id = 1;
                }

                // Adds one entry per day to LineReport, keyed by the day's date, with the worked
                // total and an empty event list filled further down.
                if (canCalculateLineReport)
                {
                    prdt = new DateTime(_year, _month, i + 1);
                    LineReport.EventTable.Add(prdt, new List<KeyValuePair<IDStatus, DateTime>>());
                    LineReport.PresenceTime.Add(prdt, SessionCollection[i].AccountFundTotal);
                }


                // Same per-day figure as GetCalendarLines: the fund on days that carry one, minus
                // holiday and worked time. Example: fund 8:00 and worked 9:15 give -1:15.
                TimeSpan fund = new TimeSpan(0, _fund, 0);
                if (useWorkPlan)
                {
                    if (_plan[i] != AttendancePlanStatus.Work)
                        fund = TimeSpan.Zero;
                }
                else
                {
                    if (id != 0)
                        fund = TimeSpan.Zero;
                }

                // partFund is updated before the figure is adjusted, and full after it, so the row
                // for day N shows totals that already include day N.
                partFund += SessionCollection[i].AccountHolidayTotal - SessionCollection[i].AccountFundTotal;
                fund = fund - SessionCollection[i].AccountHolidayTotal - SessionCollection[i].AccountFundTotal;
                full += fund;


                #region kalendarHTMLStyle
                // Each summary row gets the id prehledNN, and its background follows the day type:
                // one colour for holidays, one for weekends and one for working days.
                styleSheet.Append("\t\t#prehled" + (i + 1).ToString("00") + "{");
                if (id == 2)
                    styleSheet.Append("background-color: #FFDFCC;");
                else if (id == 1)
                    styleSheet.Append("background-color: #CCE7FF;");
                else
                    styleSheet.Append("background-color: #FFFFF0;");
                styleSheet.Append("}\r\n");
                styleSheet.Append("\t\t.detail" + (i + 1).ToString("00") + "{");
                if (id == 2)
                    styleSheet.Append("background-color: #FFDFCC;");
                else if (id == 1)
                    styleSheet.Append("background-color: #CCE7FF;");
                else
                    styleSheet.Append("background-color: #FFFFF0;");
                // Detail rows start hidden on screen and are revealed by the scripts; in print
                // they are always shown.
                if (print)
                    styleSheet.Append("display: table-row;");
                else
                    styleSheet.Append("display: none;");
                styleSheet.Append("}\r\n");
                #endregion

                sb.Append(HTMLUtils.toTRId("prehled" + (i + 1).ToString("00")));


                // A trailing " *" marks days that carry a mandatory fund, decided by the plan when
                // used, otherwise by slot 0.
                string dayIndex = (i + 1).ToString() + ".";

                if (useWorkPlan)
                {
                    if (_plan[i] == AttendancePlanStatus.Work)
                        dayIndex += " *";
                }
                else
                {
                    if (id == 0)
                        dayIndex += " *";
                }

                // Builds a three-position warning code: E for a missing entry, C for consecutive
                // states and S for the session warning, with a space for each flag not set.
                // Example: MissingEntry and Warning give " ! E S" after the prefix below.
                string warnings = string.Empty;
                bool anyWarning = false;
                if (SessionCollection[i].MissingEntry)
                {
                    warnings += "E";
                    anyWarning = true;
                }
                else { warnings += " "; }

                if (SessionCollection[i].ConsecutiveStatesWarning)
                {
                    anyWarning = true;
                    warnings += "C";
                }
                else { warnings += " "; }

                if (SessionCollection[i].Warning)
                {
                    anyWarning = true;
                    warnings += "S";
                }
                else { warnings += " "; }

                // The " ! " prefix and the red span are added only when at least one flag is set,
                // so clean days show only the number.
                if (anyWarning)
                    warnings = " ! " + warnings;

                if (anyWarning)
                    dayIndex = dayIndex + " <span style = \"color: red; font-weight: bold;\">" + warnings + "</span>";

                sb.Append(HTMLUtils.tableCell(dayIndex));

                // DayNames is indexed by the DayOfWeek value, which counts from Sunday as 0, in
                // the current culture.
                sb.Append(HTMLUtils.tableCell(DateTimeFormatInfo.CurrentInfo.DayNames[(int)d]));

                // A positive DayLongStatus marks a whole-day status: the row shows the status
                // name, leaves From and To empty and puts an x in the night column.
                if (SessionCollection[i].SummaryItemCollection.DayLongStatus > 0)
                {
                    IDStatus ss = this._statuses.GetItemFromID(SessionCollection[i].SummaryItemCollection.DayLongStatus);
                    if (!printSimplified)
                    {
                        // The status name appears only when the day has worked, CTO or holiday
                        // time; otherwise the Type cell is blank.
                        if (SessionCollection[i].AccountFundTotal != TimeSpan.Zero || SessionCollection[i].AccountCTOTotal != TimeSpan.Zero || SessionCollection[i].AccountHolidayTotal != TimeSpan.Zero)
                            sb.Append(HTMLUtils.tableCell(ss.Name));
                        else
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    }
                    // From and To stay empty because a whole-day status has no clock times.
                    sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    sb.Append(HTMLUtils.tableCell("&nbsp;"));

                    TimeSpan done = SessionCollection[i].AccountFundTotal;
                    if (done != TimeSpan.Zero)
                        sb.Append(HTMLUtils.tableCell(done.Hours.ToString("00") + ":" + done.Minutes.ToString("00")));
                    else
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));

                    // Nocni
                    if (showNight)
                        sb.Append(HTMLUtils.tableCell("x"));

                    done = SessionCollection[i].AccountCTOTotal;
                    if (!printSimplified)
                    {
                        if (done != TimeSpan.Zero)
                            sb.Append(HTMLUtils.tableCell(done.Hours.ToString("00") + ":" + done.Minutes.ToString("00")));
                        else
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    }
                    done = SessionCollection[i].AccountHolidayTotal;
                    if (!printSimplified)
                    {

                        if (done != TimeSpan.Zero)
                            sb.Append(HTMLUtils.tableCell(done.Hours.ToString("00") + ":" + done.Minutes.ToString("00")));
                        else
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    }

                    // The balance cell is blank for a zero figure, while the running total in the
                    // next cell is always printed.
                    if (fund == TimeSpan.Zero)
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    else
                        sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(fund)));

                    sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(full)));
                    if (printPartialFund)
                        sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(partFund)));
                    if (!print && !printSimplified)
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    if (addNoteColumn)
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));
                    sb.Append(HTMLUtils.tcTR());
                }
                else
                {
                    // Days without a whole-day status show clock times from their events, or empty
                    // cells when the session has no events.
                    IDEventList events = SessionCollection[i].Events;
                    if (events.Count > 0)
                    {
                        if (!printSimplified)
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));

                        // prvni and posledni hold the day's first and last shown times;
                        // DateTime.MinValue means not found and is shown as a red ??:??.
                        DateTime prvni = DateTime.MinValue;
                        DateTime posledni = DateTime.MinValue;

                        // The first event that is not an Exit gives the From time.
                        for (int j = 0; j < events.Count; j++)
                        {
                            if (this._statuses.GetItemFromID(events[j].IdStatus).TermFlags != IDStatus.TermFlag.Exit)
                            {
                                prvni = events[j].EventDateTime;
                                break;
                            }
                        }

                        // Only events whose date equals the current day go into LineReport, so an
                        // event carried over from the next day into this session is left out.
                        if (canCalculateLineReport)
                        {
                            for (int j = 0; j < events.Count; j++)
                            {
                                if (events[j].EventDateTime.Date == prdt)
                                {
                                    LineReport.EventTable[prdt].Add(new KeyValuePair<IDStatus, DateTime>(this._statuses.GetItemFromID(events[j].IdStatus), events[j].EventDateTime));
                                }
                            }
                        }




                        // The last event gives the To time when its status is Exit or one of the
                        // two day-long flags, or when it is an Entry and DoNotCheckExit is set.
                        // Any other final status leaves the time unknown.
                        if (this._statuses.GetItemFromID(events[events.Count - 1].IdStatus).TermFlags == IDStatus.TermFlag.Exit || this._statuses.GetItemFromID(events[events.Count - 1].IdStatus).TermFlags == IDStatus.TermFlag.DayLong || this._statuses.GetItemFromID(events[events.Count - 1].IdStatus).TermFlags == IDStatus.TermFlag.DayLongImmediately)
                        {
                            posledni = events[events.Count - 1].EventDateTime;
                        }
                        else if (this._statuses.GetItemFromID(events[events.Count - 1].IdStatus).TermFlags == IDStatus.TermFlag.Entry && _parametres.DoNotCheckExit)
                        {
                            posledni = events[events.Count - 1].EventDateTime;
                        }
                        else
                        {
                            posledni = DateTime.MinValue;
                        }


                        // Times are formatted as two-digit hour and minute of the event.
                        if (prvni != DateTime.MinValue)
                            sb.Append(HTMLUtils.tableCell(prvni.Hour.ToString("00") + ":" + prvni.Minute.ToString("00")));
                        else
                            sb.Append(HTMLUtils.tableCell("<span style= \"color: red; font-weight: bold;\">??:??</span>"));
                        if (posledni != DateTime.MinValue)
                            sb.Append(HTMLUtils.tableCell(posledni.Hour.ToString("00") + ":" + posledni.Minute.ToString("00")));
                        else
                            sb.Append(HTMLUtils.tableCell("<span style= \"color: red; font-weight: bold;\">??:??</span>"));

                        // Worked time is shown as hours including whole days, so 27:05 prints as
                        // 27:05 rather than 03:05.
                        TimeSpan done = SessionCollection[i].AccountFundTotal;
                        if (done != TimeSpan.Zero)
                        {
                            // The highlight applies only when the feature is enabled and the total
                            // is strictly above the limit. Example: a 600-minute limit highlights
                            // 10:01 but not 10:00.
                            if (_parametres.HighlightDailyPresenceEnabled && done.TotalMinutes > _parametres.HighlihtDailyPresenceLimit)
                                sb.Append(HTMLUtils.tableCell("<span style = \"color: red; font-weight: bold;\">" + (done.Hours + done.Days * 24).ToString("00") + ":" + done.Minutes.ToString("00") + "</span>"));
                            else
                                sb.Append(HTMLUtils.tableCell((done.Hours + done.Days * 24).ToString("00") + ":" + done.Minutes.ToString("00")));

                            if (showNight)
                            {
                                string s = SessionCollection[i].AccountFundNightTotal.Hours.ToString("00") + ":" + SessionCollection[i].AccountFundNightTotal.Minutes.ToString("00");
                                sb.Append(HTMLUtils.tableCell(s));
                            }
                        }
                        else
                        {
                            sb.Append( HTMLUtils.tableCell("&nbsp;"));
                            if (showNight)
                                sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        }

                        // CTO and holiday totals are formatted the same way but only appear in the
                        // non-simplified layout.
                        done = SessionCollection[i].AccountCTOTotal;
                        if (!printSimplified)
                        {
                            if (done != TimeSpan.Zero)
                                sb.Append(HTMLUtils.tableCell((done.Hours + done.Days * 24).ToString("00") + ":" + done.Minutes.ToString("00")));
                            else
                                sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        }

                        done = SessionCollection[i].AccountHolidayTotal;
                        if (!printSimplified)
                        {
                            if (done != TimeSpan.Zero)
                                sb.Append(HTMLUtils.tableCell((done.Hours + done.Days * 24).ToString("00") + ":" + done.Minutes.ToString("00")));
                            else
                                sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        }


                        // Balance and running totals follow the same blank-on-zero rule as the
                        // whole-day branch.
                        if (fund == TimeSpan.Zero)
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        else
                            sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(fund)));
                        sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(full)));
                        if (printPartialFund)
                            sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(partFund)));
                        // The detail link carries the padded day number in its id and class, which
                        // the scripts rely on to find and switch the right rows.
                        if (!print && !printSimplified)
                        {
                            if (events.Count > 0)
                                sb.Append(HTMLUtils.tableCell("<div id=\"klik" + (i + 1).ToString("00") + "\" class=\"klik\" onClick=\"ZobrazDetail('detail" + (i + 1).ToString("00") + "', this);\">" + rsShowDetail + "</div>"));
                            else
                                sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        }
                        if (addNoteColumn)
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        sb.Append(HTMLUtils.tcTR());

                        // Detail rows are only built in the full layout; each carries the detailNN
                        // class whose CSS rule the scripts change.
                        if (!printSimplified)
                        {

                            // The first detail row opens here; later rows open inside the loop.
                            sb.Append(HTMLUtils.toTRClass("detail" + (i + 1).ToString("00")));
                            // Podrobny popis
                            sb.Append(HTMLUtils.tableCell("&nbsp;", string.Empty, 1, events.Count));

                            // One row per event, showing its status, its time, the next event's
                            // time as the end, and the interval's length in the column for the
                            // status's account type.
                            for (int j = 0; j < events.Count; j++)
                            {
                                if (j > 0)
                                {
                                    sb.Append(HTMLUtils.toTRClass("detail" + (i + 1).ToString("00")));
                                }


                                // presenceTimeStr stays "-" for the last event, which has no
                                // following event to end its interval.
                                string presenceTimeStr = "-";
                                string warnings2 = string.Empty;
                                bool anyWarning2 = false;
                                if (events[j].MissingEntry)
                                {
                                    warnings2 += "E";
                                    anyWarning2 = true;
                                }
                                else { warnings2 += " "; }

                                if (events[j].ConsecutiveStatesWarning)
                                {
                                    anyWarning2 = true;
                                    warnings2 += "C";
                                }
                                else { warnings2 += " "; }

                                if (events[j].Warning)
                                {
                                    anyWarning2 = true;
                                    warnings2 += "S";
                                }
                                else { warnings2 += " "; }

                                if (anyWarning2)
                                    warnings2 = " ! " + warnings2;

                                if (anyWarning2)
                                    sb.Append(HTMLUtils.tableCell(" <span style = \"color: red; font-weight: bold;\">" + warnings2 + "</span>", string.Empty, 1, 1));
                                else
                                    sb.Append(HTMLUtils.tableCell("&nbsp;", string.Empty, 1, 1));

                                // The status cells take the status class, so they use that
                                // status's configured colours.
                                IDStatus ss = this._statuses.GetItemFromID(events[j].IdStatus);
                                sb.Append(HTMLUtils.tableCell(ss.Name ?? "", "status" + ss.Id.ToString("000")));
                                sb.Append(HTMLUtils.tableCell(events[j].EventDateTime.Hour.ToString("00") + ":" + events[j].EventDateTime.Minute.ToString("00"), "status" + ss.Id.ToString("000")));

                                // The end time is the next event's time; the last event leaves the
                                // cell blank.
                                if (j < events.Count - 1)
                                    sb.Append(HTMLUtils.tableCell(events[j + 1].EventDateTime.Hour.ToString("00") + ":" + events[j + 1].EventDateTime.Minute.ToString("00"), "status" + ss.Id.ToString("000")));
                                else
                                    sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));

                                // Duration runs from this event to the next one, so a pair of
                                // events out of order gives a negative value.
                                TimeSpan duration = TimeSpan.Zero;
                                if (j < events.Count - 1)
                                {
                                    duration = events[j + 1].EventDateTime - events[j].EventDateTime;

                                    // Night overlap is computed for every interval but only shown
                                    // for Fund statuses; other statuses get a blank night cell.
                                    TimeSpan presenceTime = SessionCollection[i].IntersectsNight(events[j].EventDateTime, events[j + 1].EventDateTime);

                                    if (ss.AccountFlags == IDStatus.AccountFlag.Fund)
                                        presenceTimeStr = presenceTime.Hours.ToString("00") + ":" + presenceTime.Minutes.ToString("00");
                                    else
                                        presenceTimeStr = "&nbsp;";
                                }

                                // A zero duration, including the last event of the day, fills the
                                // row with blank cells only.
                                if (duration != TimeSpan.Zero)
                                {
                                    // The choice of column repeats the rules of CalculateAccounts:
                                    // Fund always, FundWD only on days with a mandatory fund, and
                                    // likewise for Holiday, HolidayWD and CTO.
                                    if (ss.AccountFlags == IDStatus.AccountFlag.Fund || ((ss.AccountFlags == IDStatus.AccountFlag.FundWD && (id == 0 && !useWorkPlan || (useWorkPlan && _plan[i] == AttendancePlanStatus.Work)))))
                                    {
                                        // A negative duration is wrapped in !!! markers, and in
                                        // this branch and the Holiday branch it also sets border,
                                        // which adds the warning banner.
                                        if (duration < TimeSpan.Zero)
                                        {
                                            sb.Append(HTMLUtils.tableCell("!!! " + (duration.Hours + duration.Days * 24).ToString("00") + ":" + duration.Minutes.ToString("00") + " !!!", "status" + ss.Id.ToString("000")));
                                            border = true;
                                            if (showNight)
                                                sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        }
                                        else
                                        {
                                            sb.Append(HTMLUtils.tableCell((duration.Hours + duration.Days * 24).ToString("00") + ":" + duration.Minutes.ToString("00"), "status" + ss.Id.ToString("000")));
                                            if (showNight)
                                                sb.Append(HTMLUtils.tableCell(presenceTimeStr, "status" + ss.Id.ToString("000")));
                                        }

                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                    }
                                    else if (ss.AccountFlags == IDStatus.AccountFlag.Holiday || ((ss.AccountFlags == IDStatus.AccountFlag.HolidayWD && (id == 0 && !useWorkPlan || (useWorkPlan && _plan[i] == AttendancePlanStatus.Work)))))
                                    {
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        if (duration < TimeSpan.Zero)
                                        {
                                            sb.Append(HTMLUtils.tableCell("!!! " + (duration.Hours + duration.Days * 24).ToString("00") + ":" + duration.Minutes.ToString("00") + " !!!", "status" + ss.Id.ToString("000")));
                                            if (showNight)
                                                sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                            border = true;
                                        }
                                        else
                                        {
                                            sb.Append(HTMLUtils.tableCell((duration.Hours + duration.Days * 24).ToString("00") + ":" + duration.Minutes.ToString("00"), "status" + ss.Id.ToString("000")));
                                            if (showNight)
                                                sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        }
                                    }
                                    else if (ss.AccountFlags == IDStatus.AccountFlag.Cto && (id == 0 && !useWorkPlan || (useWorkPlan && _plan[i] == AttendancePlanStatus.Work)))
                                    {
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        // CTO intervals get the same negative-duration markers but
                                        // do not set border.
                                        if (duration < TimeSpan.Zero)
                                        {
                                            sb.Append(HTMLUtils.tableCell("!!! " + (duration.Hours + duration.Days * 24).ToString("00") + ":" + duration.Minutes.ToString("00") + " !!!", "status" + ss.Id.ToString("000")));
                                            if (showNight)
                                                sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        }
                                        else
                                        {
                                            sb.Append(HTMLUtils.tableCell((duration.Hours + duration.Days * 24).ToString("00") + ":" + duration.Minutes.ToString("00"), "status" + ss.Id.ToString("000")));
                                            if (showNight)
                                                sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        }
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                    }
                                    else
                                    {
                                        // Statuses outside all account categories still show the
                                        // night overlap when the night column is on.
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        if (showNight)
                                            sb.Append(HTMLUtils.tableCell(presenceTimeStr, "status" + ss.Id.ToString("000")));
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                    }
                                }
                                else
                                {
                                    sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                    if (showNight)
                                        sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                    sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                    sb.Append(HTMLUtils.tableCell("&nbsp;", "status" + ss.Id.ToString("000")));
                                }


                                // The first detail row also gets a spacer under the balance
                                // columns, with events.Count as its last argument, matching the
                                // number of detail rows. Its width counts balance, cumulative
                                // balance, the optional partial-fund column and, on screen, the
                                // link column. Example: on screen with printPartialFund it is 4.
                                if (j == 0)
                                {
                                    if (print)
                                    {
                                        if (printPartialFund)
                                            sb.Append(HTMLUtils.tableCell("&nbsp;", string.Empty, 3, events.Count));
                                        else
                                            sb.Append(HTMLUtils.tableCell("&nbsp;", string.Empty, 2, events.Count));
                                    }
                                    else
                                    {
                                        if (printPartialFund)
                                            sb.Append(HTMLUtils.tableCell("&nbsp;", string.Empty, 4, events.Count));
                                        else
                                            sb.Append(HTMLUtils.tableCell("&nbsp;", string.Empty, 3, events.Count));
                                    }
                                }
                                // The note column gets an empty cell on every detail row.
                                if (addNoteColumn)
                                    sb.Append(HTMLUtils.tableCell("&nbsp;"));
                                sb.Append(HTMLUtils.tcTR());
                            }
                        }
                    }
                    else
                    {
                        // A day without events still fills every column present in the header,
                        // with blanks apart from the balance figures.
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        if (showNight)
                            sb.Append(HTMLUtils.tableCell("&nbsp"));
                        if (!printSimplified)
                        {
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        }
                        // Balance and running totals are printed even for empty days, so the
                        // cumulative column continues without gaps.
                        if (fund == TimeSpan.Zero)
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        else
                            sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(fund)));
                        sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(full)));
                        if (printPartialFund)
                            sb.Append(HTMLUtils.tableCell(CZTextTool.TimeSpanToHHMM(partFund)));
                        if (!print && !printSimplified)
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        if (addNoteColumn)
                            sb.Append(HTMLUtils.tableCell("&nbsp;"));
                        sb.Append(HTMLUtils.tcTR());
                    }
                }
            }
            // The table is closed before the page wrapper is added around it.
            sb.Append(HTMLUtils.tcTable());

            string bmsg = string.Empty;
            // The banner is only built when a negative detail duration was found in the Fund or
            // Holiday branch.
            if (border)
            {
                bmsg = "<div style=\"background-color: #F00; text-align: center; color: #FFF; font-weight: bold; padding: 0.5em;\">" + rsNegativeDifferenceFound + "</div>";
            }

            // The public copies are taken before the body and heading rules are added, so they
            // hold only the table-level styles and the scripts needed to embed the calendar in
            // another page.
            CalendarTable = new StringBuilder(bmsg + sb.ToString());
            CalendarJS = new StringBuilder(scriptSheet.ToString());
            CalendarCss = new StringBuilder(styleSheet.ToString());

            // Body and heading rules are appended only to the local stylesheet for the standalone
            // page; on screen with a non-zero ssheetsIndex no body rule is added.
            if (print)
                styleSheet.Append("body {font-family: sans-serif; font-size: 12px; background-color: white; margin: 0px; padding: 1em;}\r\n");
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("body {font-family: Segoe UI, sans-serif; font-size: 9.75pt; background-color: white; margin: 0px; padding: 0px;}\r\n");
            }

            if (ssheetsIndex == 0)
            {
                styleSheet.Append("\t\th1{margin: 1em 0em 0.5em 0em;font-size: 120%;font-width: bold;border-bottom: 1px solid black;padding-bottom:0.2em}\r\n");
                styleSheet.Append("\t\th2{margin: 0.5em 0em 0.5em 0em;font-size: 110%;font-width: bold;}\r\n");
            }

            // The page head is inserted in front of the table in one piece: doctype, html, the
            // header built from the person name with the full CSS and script, the body tag, and
            // the banner. Without addHeader the returned markup has no banner, though
            // CalendarTable still holds it.
            if (addHeader)
            {
                sb.Insert(0, HTMLUtils.DocType401() + HTMLUtils.toHTML()
                    + HTMLUtils.Header(person.ToString(), styleSheet.ToString(), scriptSheet.ToString()) + HTMLUtils.toBody()
                    + bmsg);
            }

            // The processing date is added only when both print and addFooter are set, using the
            // long date format of the current culture.
            if (print && addFooter)
                sb.Append(HTMLUtils.tp(rsPrintDate + DateTime.Now.ToLongDateString() + ".", "Poznamka"));

            // addFooter closes body and html; callers that set it without addHeader get closing
            // tags with no opening ones.
            if (addFooter)
            {
                sb.Append(HTMLUtils.tcBody());
                sb.Append(HTMLUtils.tcHTML());
            }

            return sb;
        }

        /// <summary>
        /// Renders one person's monthly totals as a table row and returns the same values as a CSV
        /// line through csvLine. HTML shows hours as HH:MM and CSV as decimal hours, so every HTML
        /// cell appended here must be matched by a CSV field to keep the two aligned.
        /// </summary>
        public StringBuilder CreateBriefHTMLLine(bool print, IDPerson person, bool showNight, bool showNightInWorkingDaysOnly, out string csvLine)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(HTMLUtils.toTR());
            // The name is the family name, followed by the first name and a comma with the title
            // when those are not empty. Example: family, name and title give "Family Name, Title".
            string fullName = person.Family;
            if (person.Name != string.Empty)
                fullName += " " + person.Name;
            if (person.Title != string.Empty)
                fullName += ", " + person.Title;
            sb.Append(HTMLUtils.tableCell(fullName));
            // The CSV line starts here and each later field is prefixed with the separator.
            csvLine = Strings.AdjustCSV(fullName, this._csvSeparator);
            sb.Append(HTMLUtils.tableCell(person.PersonalNumber));
            csvLine += this._csvSeparator + Strings.AdjustCSV(person.PersonalNumber, this._csvSeparator);

            // The mandatory total adds all three slots and is followed by the daily fund in
            // parentheses.
            TimeSpan allFund = this.TotalMandatory[0] + this.TotalMandatory[1] + this.TotalMandatory[2];
            if (allFund == TimeSpan.Zero)
            {
                // A zero value is shown without bold and written as 0 in the CSV; non-zero values
                // are bold and written as total hours with two decimals in the current culture.
                // Example: 7:30 becomes 7.50 or 7,50.
                sb.Append(HTMLUtils.tableCell((allFund.Hours + allFund.Days * 24).ToString("00") + ":" + allFund.Minutes.ToString("00") + "&nbsp;(" + AttendancePersonalParams.ToStrFund2(_fund) + ")"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
            }
            else
            {
                sb.Append(HTMLUtils.tableCell("<b>" + (allFund.Hours + allFund.Days * 24).ToString("00") + ":" + allFund.Minutes.ToString("00") + "</b>&nbsp;(" + AttendancePersonalParams.ToStrFund2(_fund) + ")"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(allFund.TotalHours.ToString("N2"), this._csvSeparator);
            }



            // Worked total over all day types, shown with the wd cell class.
            TimeSpan allDone = this.TotalFund[0] + this.TotalFund[1] + this.TotalFund[2];

            if (allDone == TimeSpan.Zero)
            {
                sb.Append(HTMLUtils.tableCell((allDone.Hours + allDone.Days * 24).ToString("00") + ":" + allDone.Minutes.ToString("00"), "wd"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
            }
            else
            {
                sb.Append(HTMLUtils.tableCell("<b>" + (allDone.Hours + allDone.Days * 24).ToString("00") + ":" + allDone.Minutes.ToString("00") + "</b>", "wd"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(allDone.TotalHours.ToString("N2"), this._csvSeparator);
            }

            // Balance over all three slots; its sign decides the prefix and formatting below.
            TimeSpan saldo = this.TotalBallance[0] + this.TotalBallance[1] + this.TotalBallance[2];

            // A positive balance is shown in HTML with a leading plus.
            if (saldo > TimeSpan.Zero)
            {
                sb.Append(HTMLUtils.tableCell("<b>+" + (saldo.Hours + saldo.Days * 24).ToString("00") + ":" + saldo.Minutes.ToString("00") + "</b>"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
            }
            else if (saldo < TimeSpan.Zero)
            {
                // For a negative TimeSpan the Days, Hours and Minutes parts are all negative, so
                // each is made absolute before formatting. Example: -27:05 has Days -1, Hours -3,
                // Minutes -5 and prints as -27:05.
                sb.Append(HTMLUtils.tableCell("<b>-" + (Math.Abs(saldo.Hours) + Math.Abs(saldo.Days) * 24).ToString("00") + ":" + Math.Abs(saldo.Minutes).ToString("00") + "</b>"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(saldo.TotalHours.ToString("N2"), this._csvSeparator);
            }
            else
            {
                sb.Append(HTMLUtils.tableCell((Math.Abs(saldo.Hours) + Math.Abs(saldo.Days) * 24).ToString("00") + ":" + Math.Abs(saldo.Minutes).ToString("00")));
                csvLine += this._csvSeparator + Strings.AdjustCSV(saldo.TotalHours.ToString("N2"), this._csvSeparator);
            }



            // Worked time on working days only, from slot 0 of TotalFund.
            if (this.TotalFund[0] == TimeSpan.Zero)
            {
                sb.Append(HTMLUtils.tableCell((this.TotalFund[0].Hours + this.TotalFund[0].Days * 24).ToString("00") + ":" + this.TotalFund[0].Minutes.ToString("00"), "wd"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
            }
            else
            {
                sb.Append(HTMLUtils.tableCell("<b>" + (this.TotalFund[0].Hours + this.TotalFund[0].Days * 24).ToString("00") + ":" + this.TotalFund[0].Minutes.ToString("00") + "</b>", "wd"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(this.TotalFund[0].TotalHours.ToString("N2"), this._csvSeparator);
            }

            // The night column appears only with showNight, and then covers either working days
            // only or all three day types.
            if (showNight)
            {
                if (showNightInWorkingDaysOnly)
                {

                    if (this.TotalFundNight[0] == TimeSpan.Zero)
                    {
                        sb.Append(HTMLUtils.tableCell((this.TotalFundNight[0].Hours + this.TotalFundNight[0].Days * 24).ToString("00") + ":" + this.TotalFundNight[0].Minutes.ToString("00"), "wd"));
                        csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
                    }
                    else
                    {
                        sb.Append(HTMLUtils.tableCell("<b>" + (this.TotalFundNight[0].Hours + this.TotalFundNight[0].Days * 24).ToString("00") + ":" + this.TotalFundNight[0].Minutes.ToString("00") + "</b>", "wd"));
                        csvLine += this._csvSeparator + Strings.AdjustCSV(this.TotalFundNight[0].TotalHours.ToString("N2"), this._csvSeparator);
                    }

                }
                else
                {
                    // Night time over all day types when not limited to working days.
                    TimeSpan nightfund = this.TotalFundNight[0] + this.TotalFundNight[1] + this.TotalFundNight[2];
                    if (nightfund == TimeSpan.Zero)
                    {
                        sb.Append(HTMLUtils.tableCell((nightfund.Hours + nightfund.Days * 24).ToString("00") + ":" + nightfund.Minutes.ToString("00"), "wd"));
                        csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
                    }
                    else
                    {
                        sb.Append(HTMLUtils.tableCell("<b>" + (nightfund.Hours + nightfund.Days * 24).ToString("00") + ":" + nightfund.Minutes.ToString("00") + "</b>", "wd"));
                        csvLine += this._csvSeparator + Strings.AdjustCSV(nightfund.TotalHours.ToString("N2"), this._csvSeparator);
                    }


                }
            }



            // Worked time on Saturdays and Sundays, from slot 1.
            if (this.TotalFund[1] == TimeSpan.Zero)
            {
                sb.Append(HTMLUtils.tableCell((this.TotalFund[1].Hours + this.TotalFund[1].Days * 24).ToString("00") + ":" + this.TotalFund[1].Minutes.ToString("00"), "weekend"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
            }
            else
            {
                sb.Append(HTMLUtils.tableCell("<b>" + (this.TotalFund[1].Hours + this.TotalFund[1].Days * 24).ToString("00") + ":" + this.TotalFund[1].Minutes.ToString("00") + "</b>", "weekend"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(this.TotalFund[1].TotalHours.ToString("N2"), this._csvSeparator);
            }

            // Nominal hours for the month's holidays: the number of holiday dates times the daily
            // fund. Example: 2 holidays at 480 minutes give 16:00.
            TimeSpan normHours = TimeSpan.FromMinutes(this._holidaysCount * this._fund);

            if (this.TotalFund[2] == TimeSpan.Zero)
            {
                sb.Append(HTMLUtils.tableCell((this.TotalFund[2].Hours + this.TotalFund[2].Days * 24).ToString("00") + ":" + this.TotalFund[2].Minutes.ToString("00") + " (" + this._holidaysCount.ToString() + ", " + (normHours.Hours + normHours.Days * 24).ToString("00") + ":" + normHours.Minutes.ToString("00") + ")", "holiday"));
                // The holiday cell adds the holiday count and the nominal hours in parentheses, so
                // the CSV gets three fields here instead of one.
                csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator) + this._csvSeparator + Strings.AdjustCSV(this._holidaysCount.ToString(), this._csvSeparator) + this._csvSeparator + Strings.AdjustCSV(normHours.TotalHours.ToString("N2"), this._csvSeparator);
            }
            else
            {
                sb.Append(HTMLUtils.tableCell("<b>" + (this.TotalFund[2].Hours + this.TotalFund[2].Days * 24).ToString("00") + ":" + this.TotalFund[2].Minutes.ToString("00") + "</b> (" + this._holidaysCount.ToString() + ", " + (normHours.Hours + normHours.Days * 24).ToString("00") + ":" + normHours.Minutes.ToString("00") + ")", "holiday"));
                csvLine += this._csvSeparator + Strings.AdjustCSV(this.TotalFund[2].TotalHours.ToString("N2"), this._csvSeparator) + this._csvSeparator + Strings.AdjustCSV(this._holidaysCount.ToString(), this._csvSeparator) + this._csvSeparator + Strings.AdjustCSV(normHours.TotalHours.ToString("N2"), this._csvSeparator);
            }

            // Adds one column per status flagged ShowInBrief, in collection order, each holding
            // that status's total for the month.
            foreach (IDStatus status in this._statuses)
            {
                if (status.ShowInBrief)
                {
                    TimeSpan wdsum = TimeSpan.Zero;
                    TimeSpan weekendsum = TimeSpan.Zero;
                    TimeSpan holidaysum = TimeSpan.Zero;
                    // The plan test is repeated per status with the same Use-bit rule as
                    // CalculateAccounts.
                    bool useWorkPlan = false;
                    if (_plan != null && (_plan.Flags & (int)AttendancePlan.AttendancePlanFlag.Use) == (int)AttendancePlan.AttendancePlanFlag.Use)
                        useWorkPlan = true;

                    for (int i = 0; i < this.SessionCollection.Count; i++)
                    {
                        DateTime dt = new DateTime(_year, _month, i + 1);
                        int id = 0;
                        if (_holidays.IsHoliday(_month, i + 1))
                        {
                            id = 2;
                        }
                        else if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                        {
                            id = 1;
                        }

                        // A null result means the day has no summary item for this status, so the
                        // day adds nothing.
                        SessionSummaryItem ssi = this.SessionCollection[i].SummaryItemCollection.StatusSummary(status.Id);
                        if (ssi != null)
                        {
                            switch (id)
                            {
                                // Weekend and holiday time is counted only for Fund or Holiday
                                // statuses, or for any status on a day the plan marks as Work.
                                case 1:
                                    if (status.AccountFlags == IDStatus.AccountFlag.Fund || status.AccountFlags == IDStatus.AccountFlag.Holiday || (useWorkPlan && this._plan[i] == AttendancePlanStatus.Work))
                                        weekendsum += ssi.Length;
                                    break;
                                case 2:
                                    if (status.AccountFlags == IDStatus.AccountFlag.Fund || status.AccountFlags == IDStatus.AccountFlag.Holiday || (useWorkPlan && this._plan[i] == AttendancePlanStatus.Work))
                                        holidaysum += ssi.Length;
                                    break;
                                // Working-day time counts whenever no plan is used, or when the
                                // plan marks the day as Work.
                                default:
                                    if (!useWorkPlan || (useWorkPlan && this._plan[i] == AttendancePlanStatus.Work))
                                        wdsum += ssi.Length;
                                    break;
                            }
                        }
                    }
                    // The status total is the sum of the three day types, formatted with the same
                    // zero and non-zero rules as the fixed columns.
                    TimeSpan sum = wdsum + holidaysum + weekendsum;
                    if (sum == TimeSpan.Zero)
                    {
                        sb.Append(HTMLUtils.tableCell((sum.Hours + sum.Days * 24).ToString("00") + ":" + sum.Minutes.ToString("00"), ""));
                        csvLine += this._csvSeparator + Strings.AdjustCSV(0f.ToString("N2"), this._csvSeparator);
                    }
                    else
                    {
                        sb.Append(HTMLUtils.tableCell("<b>" + (sum.Hours + sum.Days * 24).ToString("00") + ":" + sum.Minutes.ToString("00") + "</b>", ""));
                        csvLine += this._csvSeparator + Strings.AdjustCSV(sum.TotalHours.ToString("N2"), this._csvSeparator);
                    }
                }
            }

            // Two trailing empty cells are added when the night column is on.
            if (showNight)
            {
                sb.Append(HTMLUtils.tableCell("&nbsp;"));
                sb.Append(HTMLUtils.tableCell("&nbsp;"));
            }

            sb.Append(HTMLUtils.tcTR());

            return sb;
        }

        /// <summary>
        /// Full summary page with header and footer, with the night row selectable.
        /// </summary>
        public StringBuilder CreateSummaryHTML(bool print, IDPerson person, int ssheetsIndex, bool showNight)
        {
            return CreateSummaryHTML(print, person, ssheetsIndex, true, true, showNight);
        }

        /// <summary>
        /// Builds the monthly summary table: a row per account type split into working day, weekend
        /// and holiday columns plus a total, then per-status details and time accounts. The table
        /// and CSS are copied into SummaryTable and SummaryCss before the page wrapper is added.
        /// </summary>
        public StringBuilder CreateSummaryHTML(bool print, IDPerson person, int ssheetsIndex, bool addFooter, bool addHeader, bool showNight)
        {
            StringBuilder styleSheet = new StringBuilder();

            // Base table, cell and header rules follow the same print and ssheetsIndex rules as
            // the calendar.
            if (print)
                styleSheet.Append("\t\ttable {border-collapse: collapse;font-size: 100%;border: 2px solid black; width: 100%; background-color: white;}\r\n");
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("\t\ttable {border-collapse: collapse;font-size: 100%;border: 1px solid buttonface; width: 100%; background-color: white;}\r\n");
            }
            if (print)
            {
                styleSheet.Append("\t\ttd{padding: 0.1em 0.2em 0.1em 0.2em;border-left: 1px solid black;border-top: 1px solid black;border-bottom: 1px solid black;}\r\n");
            }
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("\t\ttd{padding: 0.1em 0.2em 0.1em 0.2em;border-left: 1px solid buttonface;border-top: 1px solid buttonface;border-bottom: 1px solid buttonface;}\r\n");
            }
            if (print)
            {
                styleSheet.Append("\t\tth{padding: 0.2em;border-left: 1px solid black; border-bottom: 2px solid black; border-top: 2px solid black; background-color: white;color: black; font-weight: bold; text-align: left;}\r\n");
            }
            else
            {
                if (ssheetsIndex == 0)
                    styleSheet.Append("\t\tth{padding: 0.2em;border-left: 1px solid buttonshadow; border-bottom: 1px solid buttonshadow; background-color: buttonface;color: buttontext; font-weight: normal;}\r\n");
            }
            // The .klik rule is emitted only for ssheetsIndex 0.
            if (ssheetsIndex == 0)
                styleSheet.Append("\t\t.klik{cursor: hand;text-decoration: underline;}\r\n");
            styleSheet.Append("\t\t.Poznamka{font-size: 70%;}");

            // The day-type colour rules are stored in the public field as well, so callers can
            // reuse them for other output.
            SummaryCSSPartForCreatePersonHTMLSimplyfiedCalendarAndSummary = "\t\t.holiday {background-color: #FFE6D6;}\r\n\t\t.weekend {background-color: #CCE7FF;}\r\n\t\t.wd {background-color: #FFFFF0;}\r\n";

            styleSheet.Append(SummaryCSSPartForCreatePersonHTMLSimplyfiedCalendarAndSummary);

            // Status colour classes use the same zero-padded three-digit naming as in the
            // calendar.
            for (int i = 0; i < _statuses.Count; i++)
            {
                styleSheet.Append(String.Format("\t\t.status{0} {{color:#{1};background-color:#{2};}}\r\n", _statuses[i].Id.ToString("000"), _statuses[i].TextColor, _statuses[i].BackgroundColor));
            }


            StringBuilder sb = new StringBuilder();

            // Person and period headings are only added in print mode with addHeader.
            if (print && addHeader)
            {
                sb.Append(HTMLUtils.th1(person.ToString()));
                sb.Append(HTMLUtils.th2(rsPeriod + " " + DateTimeFormatInfo.CurrentInfo.MonthNames[(_month - 1)] + " " + _year.ToString("0000")));
            }
            // A non-zero ssheetsIndex gives the table the name Prehled through toTable.
            if (ssheetsIndex == 0)
                sb.Append(HTMLUtils.toTable());
            else
                sb.Append(HTMLUtils.toTable("Prehled"));

            sb.Append(HTMLUtils.toTR());

            sb.Append(HTMLUtils.tableHeaderCell("&nbsp;"));
            sb.Append(HTMLUtils.tableHeaderCell(rsWD));
            sb.Append(HTMLUtils.tableHeaderCell(rsWeekend));
            // The holiday header shows the holiday count and the nominal hours. Example: 1 holiday
            // at 450 minutes shows (1, 07:30).
            TimeSpan normHours = TimeSpan.FromMinutes(_holidaysCount * _fund);
            sb.Append(HTMLUtils.tableHeaderCell(rsHoliday + " (" + _holidaysCount.ToString() + ", " + (normHours.Hours + normHours.Days * 24).ToString("00") + ":" + normHours.Minutes.ToString("00") + ")"));
            sb.Append(HTMLUtils.tableHeaderCell(rsTotal));

            sb.Append(HTMLUtils.tcTR());

            // Sumar ostre pritomnosti v den
            TimeSpan sum = TotalFund[0] + TotalFund[1] + TotalFund[2];

            // Each account row has the same five cells: label, working day, weekend, holiday and
            // total, with the day-type classes for colouring.
            sb.Append(HTMLUtils.toTR());
            sb.Append(HTMLUtils.tableCell(rsFundTotal));
            // Hours include whole days, so totals above 24 hours are shown in full.
            sb.Append(HTMLUtils.tableCell((TotalFund[0].Hours + TotalFund[0].Days * 24).ToString("00") + ":" + TotalFund[0].Minutes.ToString("00"), "wd"));
            sb.Append(HTMLUtils.tableCell((TotalFund[1].Hours + TotalFund[1].Days * 24).ToString("00") + ":" + TotalFund[1].Minutes.ToString("00"), "weekend"));
            sb.Append(HTMLUtils.tableCell((TotalFund[2].Hours + TotalFund[2].Days * 24).ToString("00") + ":" + TotalFund[2].Minutes.ToString("00"), "holiday"));
            sb.Append(HTMLUtils.tableCell((sum.Hours + sum.Days * 24).ToString("00") + ":" + sum.Minutes.ToString("00")));

            sb.Append(HTMLUtils.tcTR());

            // The night row appears only with showNight and uses TotalFundNight.
            if (showNight)
            {

                TimeSpan nightSum = TotalFundNight[0] + TotalFundNight[1] + TotalFundNight[2];

                sb.Append(HTMLUtils.toTR());
                sb.Append(HTMLUtils.tableCell(rsAtNight));
                sb.Append(HTMLUtils.tableCell((TotalFundNight[0].Hours + TotalFundNight[0].Days * 24).ToString("00") + ":" + TotalFundNight[0].Minutes.ToString("00"), "wd"));
                sb.Append(HTMLUtils.tableCell((TotalFundNight[1].Hours + TotalFundNight[1].Days * 24).ToString("00") + ":" + TotalFundNight[1].Minutes.ToString("00"), "weekend"));
                sb.Append(HTMLUtils.tableCell((TotalFundNight[2].Hours + TotalFundNight[2].Days * 24).ToString("00") + ":" + TotalFundNight[2].Minutes.ToString("00"), "holiday"));
                sb.Append(HTMLUtils.tableCell((nightSum.Hours + nightSum.Days * 24).ToString("00") + ":" + nightSum.Minutes.ToString("00")));

                sb.Append(HTMLUtils.tcTR());
            }

            // CTO row; only CTO time from days with a mandatory fund reaches these totals.
            TimeSpan cts = TotalCTO[0] + TotalCTO[1] + TotalCTO[2];

            sb.Append(HTMLUtils.toTR());
            sb.Append(HTMLUtils.tableCell(rsCTOTotal));
            sb.Append(HTMLUtils.tableCell((TotalCTO[0].Hours + TotalCTO[0].Days * 24).ToString("00") + ":" + TotalCTO[0].Minutes.ToString("00"), "wd"));
            sb.Append(HTMLUtils.tableCell((TotalCTO[1].Hours + TotalCTO[1].Days * 24).ToString("00") + ":" + TotalCTO[1].Minutes.ToString("00"), "weekend"));
            sb.Append(HTMLUtils.tableCell((TotalCTO[2].Hours + TotalCTO[2].Days * 24).ToString("00") + ":" + TotalCTO[2].Minutes.ToString("00"), "holiday"));
            sb.Append(HTMLUtils.tableCell((cts.Hours + cts.Days * 24).ToString("00") + ":" + cts.Minutes.ToString("00")));

            sb.Append(HTMLUtils.tcTR());

            // Holiday row, summed from AccountHoliday.
            TimeSpan holid = TotalHoliday[0] + TotalHoliday[1] + TotalHoliday[2];

            sb.Append(HTMLUtils.toTR());
            sb.Append(HTMLUtils.tableCell(rsHolidayTotal));
            sb.Append(HTMLUtils.tableCell((TotalHoliday[0].Hours + TotalHoliday[0].Days * 24).ToString("00") + ":" + TotalHoliday[0].Minutes.ToString("00"), "wd"));
            sb.Append(HTMLUtils.tableCell((TotalHoliday[1].Hours + TotalHoliday[1].Days * 24).ToString("00") + ":" + TotalHoliday[1].Minutes.ToString("00"), "weekend"));
            sb.Append(HTMLUtils.tableCell((TotalHoliday[2].Hours + TotalHoliday[2].Days * 24).ToString("00") + ":" + TotalHoliday[2].Minutes.ToString("00"), "holiday"));
            sb.Append(HTMLUtils.tableCell((holid.Hours + holid.Days * 24).ToString("00") + ":" + holid.Minutes.ToString("00")));

            sb.Append(HTMLUtils.tcTR());

            // Mandatory row; its label adds the daily fund in parentheses.
            TimeSpan allFund = TotalMandatory[0] + TotalMandatory[1] + TotalMandatory[2];

            sb.Append(HTMLUtils.toTR());
            sb.Append(HTMLUtils.tableCell(rsMandatory + "&nbsp;(" + AttendancePersonalParams.ToStrFund2(_fund) + ")"));
            sb.Append(HTMLUtils.tableCell((TotalMandatory[0].Hours + TotalMandatory[0].Days * 24).ToString("00") + ":" + TotalMandatory[0].Minutes.ToString("00"), "wd"));
            sb.Append(HTMLUtils.tableCell((TotalMandatory[1].Hours + TotalMandatory[1].Days * 24).ToString("00") + ":" + TotalMandatory[1].Minutes.ToString("00"), "weekend"));
            sb.Append(HTMLUtils.tableCell((TotalMandatory[2].Hours + TotalMandatory[2].Days * 24).ToString("00") + ":" + TotalMandatory[2].Minutes.ToString("00"), "holiday"));
            sb.Append(HTMLUtils.tableCell((allFund.Hours + allFund.Days * 24).ToString("00") + ":" + allFund.Minutes.ToString("00")));

            sb.Append(HTMLUtils.tcTR());

            // The balance row always carries a sign: zero and positive values get "+", so an even
            // balance shows as +00:00.
            TimeSpan saldo = TotalBallance[0] + TotalBallance[1] + TotalBallance[2];

            sb.Append(HTMLUtils.toTR());
            sb.Append(HTMLUtils.tableCell(rsBallanceTotal));
            // Negative parts are made absolute before formatting so the minus sign appears only
            // once.
            if (TotalBallance[0] >= TimeSpan.Zero)
                sb.Append(HTMLUtils.tableCell("+" + (TotalBallance[0].Hours + TotalBallance[0].Days * 24).ToString("00") + ":" + TotalBallance[0].Minutes.ToString("00"), "wd"));
            else
                sb.Append(HTMLUtils.tableCell("-" + (Math.Abs(TotalBallance[0].Hours) + Math.Abs(TotalBallance[0].Days) * 24).ToString("00") + ":" + Math.Abs(TotalBallance[0].Minutes).ToString("00"), "wd"));
            if (TotalBallance[1] >= TimeSpan.Zero)
                sb.Append(HTMLUtils.tableCell("+" + (TotalBallance[1].Hours + TotalBallance[1].Days * 24).ToString("00") + ":" + TotalBallance[1].Minutes.ToString("00"), "weekend"));
            else
                sb.Append(HTMLUtils.tableCell("-" + (Math.Abs(TotalBallance[1].Hours) + Math.Abs(TotalBallance[1].Days) * 24).ToString("00") + ":" + Math.Abs(TotalBallance[1].Minutes).ToString("00"), "weekend"));
            if (TotalBallance[2] >= TimeSpan.Zero)
                sb.Append(HTMLUtils.tableCell("+" + (TotalBallance[2].Hours + TotalBallance[2].Days * 24).ToString("00") + ":" + TotalBallance[2].Minutes.ToString("00"), "holiday"));
            else
                sb.Append(HTMLUtils.tableCell("-" + (Math.Abs(TotalBallance[2].Hours) + Math.Abs(TotalBallance[2].Days) * 24).ToString("00") + ":" + Math.Abs(TotalBallance[2].Minutes).ToString("00"), "holiday"));
            if (saldo >= TimeSpan.Zero)
                sb.Append(HTMLUtils.tableCell("+" + (saldo.Hours + saldo.Days * 24).ToString("00") + ":" + saldo.Minutes.ToString("00")));
            else
                sb.Append(HTMLUtils.tableCell("-" + (Math.Abs(saldo.Hours) + Math.Abs(saldo.Days) * 24).ToString("00") + ":" + Math.Abs(saldo.Minutes).ToString("00")));


            sb.Append(HTMLUtils.tcTR());


            // Subdetail
            sb.Append(HTMLUtils.toTR());
            // Section heading for per-status details; the last argument is 5, matching the five
            // columns of the table.
            sb.Append(HTMLUtils.tableHeaderCell(rsDetails, string.Empty, 5));
            sb.Append(HTMLUtils.tcTR());
            // Only statuses with ShowInSummary get a row, using the same day-type and plan rules
            // as the status columns of CreateBriefHTMLLine.
            foreach (IDStatus status in _statuses)
            {
                if (status.ShowInSummary)
                {

                    sb.Append(HTMLUtils.toTR());
                    sb.Append(HTMLUtils.tableCell(status.Name));
                    TimeSpan isWorkingDaySum = TimeSpan.Zero;
                    TimeSpan isHolidaySum = TimeSpan.Zero;
                    TimeSpan isWeekendSum = TimeSpan.Zero;
                    bool useWorkPlan = false;
                    if (_plan != null && ((_plan.Flags & (int)AttendancePlan.AttendancePlanFlag.Use) == (int)AttendancePlan.AttendancePlanFlag.Use))
                        useWorkPlan = true;
                    for (int i = 0; i < SessionCollection.Count; i++)
                    {
                        DateTime dt = new DateTime(_year, _month, i + 1);
                        int id = 0;
                        if (_holidays.IsHoliday(_month, i + 1))
                        {
                            id = 2;
                        }
                        else if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                        {
                            id = 1;
                        }
                        // A null summary means the status did not occur that day.
                        SessionSummaryItem ssi = SessionCollection[i].SummaryItemCollection.StatusSummary(status.Id);
                        if (ssi != null)
                        {
                            // Weekend and holiday time counts only for Fund or Holiday statuses or
                            // on planned Work days; working-day time counts unless the plan marks
                            // the day as something other than Work.
                            switch (id)
                            {
                                case 1:
                                    if (status.AccountFlags == IDStatus.AccountFlag.Fund || status.AccountFlags == IDStatus.AccountFlag.Holiday || (useWorkPlan && this._plan[i] == AttendancePlanStatus.Work))
                                        isWeekendSum += ssi.Length;
                                    break;
                                case 2:
                                    if (status.AccountFlags == IDStatus.AccountFlag.Fund || status.AccountFlags == IDStatus.AccountFlag.Holiday || (useWorkPlan && this._plan[i] == AttendancePlanStatus.Work))
                                        isHolidaySum += ssi.Length;
                                    break;
                                default:
                                    if (!useWorkPlan || (useWorkPlan && this._plan[i] == AttendancePlanStatus.Work))
                                        isWorkingDaySum += ssi.Length;
                                    break;
                            }
                        }
                    }
                    sb.Append(HTMLUtils.tableCell((isWorkingDaySum.Hours + isWorkingDaySum.Days * 24).ToString("00") + ":" + isWorkingDaySum.Minutes.ToString("00"), "wd"));
                    sb.Append(HTMLUtils.tableCell((isWeekendSum.Hours + isWeekendSum.Days * 24).ToString("00") + ":" + isWeekendSum.Minutes.ToString("00"), "weekend"));
                    sb.Append(HTMLUtils.tableCell((isHolidaySum.Hours + isHolidaySum.Days * 24).ToString("00") + ":" + isHolidaySum.Minutes.ToString("00"), "holiday"));
                    TimeSpan sumRes = isWorkingDaySum + isHolidaySum + isWeekendSum;
                    sb.Append(HTMLUtils.tableCell((sumRes.Hours + sumRes.Days * 24).ToString("00") + ":" + sumRes.Minutes.ToString("00"), ""));
                    sb.Append(HTMLUtils.tcTR());

                }
            }

            // The time-account section is emitted only when accounts were given and the list is
            // not empty.
            if (TimeAccounts != null && TimeAccounts.Count > 0)
            {
                sb.Append(HTMLUtils.toTR());
                sb.Append(HTMLUtils.tableHeaderCell(rsTimeAccounts, string.Empty, 5));
                sb.Append(HTMLUtils.tcTR());

                // Accounts are listed by name, using the slot totals CalculateAccounts collected
                // from their assigned statuses.
                foreach (IDTimeAccount timeAccount in this.TimeAccounts.OrderBy(x => x.Name).ToList())
                {
                    sb.Append(HTMLUtils.toTR());
                    sb.Append(HTMLUtils.tableCell(timeAccount.Name));
                    sb.Append(HTMLUtils.tableCell((timeAccount.TimeSets[0].Hours + timeAccount.TimeSets[0].Days * 24).ToString("00") + ":" + timeAccount.TimeSets[0].Minutes.ToString("00"), "wd"));
                    sb.Append(HTMLUtils.tableCell((timeAccount.TimeSets[1].Hours + timeAccount.TimeSets[1].Days * 24).ToString("00") + ":" + timeAccount.TimeSets[1].Minutes.ToString("00"), "weekend"));
                    sb.Append(HTMLUtils.tableCell((timeAccount.TimeSets[2].Hours + timeAccount.TimeSets[2].Days * 24).ToString("00") + ":" + timeAccount.TimeSets[2].Minutes.ToString("00"), "holiday"));
                    TimeSpan sumRes = timeAccount.TimeSets[0] + timeAccount.TimeSets[1] + timeAccount.TimeSets[2];
                    sb.Append(HTMLUtils.tableCell((sumRes.Hours + sumRes.Days * 24).ToString("00") + ":" + sumRes.Minutes.ToString("00"), ""));
                    sb.Append(HTMLUtils.tcTR());
                }
            }

            sb.Append(HTMLUtils.tcTable());
            // Unlike the calendar, the processing date here depends only on print, not on
            // addFooter.
            if (print)
                sb.Append(HTMLUtils.tp(rsPrintDate + DateTime.Now.ToLongDateString() + ".", "Poznamka"));




            // Snapshots are taken before the body and heading rules are added, so embedding
            // callers get only the table-level styles.
            SummaryTable = new StringBuilder(sb.ToString());
            SummaryCss = new StringBuilder(styleSheet.ToString());

            // Body and heading rules go only into the standalone page stylesheet.
            if (print)
                styleSheet.Append("body {font-family: sans-serif; font-size: 12px; background-color: white; margin: 0px; padding: 1em;}\r\n");
            else
                styleSheet.Append("body {font-family: Segoe UI, sans-serif; font-size: 9.75pt; background-color: white; margin: 0px; padding: 0px;}\r\n");
            styleSheet.Append("\t\th1{margin: 1em 0em 0.5em 0em;font-size: 120%;font-width: bold;border-bottom: 1px solid black;padding-bottom:0.2em;}\r\n");
            styleSheet.Append("\t\th2{margin: 0.5em 0em 0.5em 0em;font-size: 110%;font-width: bold;}\r\n");

            // Each Insert(0) places its text in front of the previous one, so inserting body,
            // header, html and doctype in that order yields doctype, html, header, body. This page
            // carries no script.
            if (addHeader)
            {

                sb.Insert(0, HTMLUtils.toBody());
                sb.Insert(0, HTMLUtils.Header(person.ToString(), styleSheet.ToString(), string.Empty));
                sb.Insert(0, HTMLUtils.toHTML());
                sb.Insert(0, HTMLUtils.DocType401());
            }
            // addFooter closes body and html regardless of addHeader.
            if (addFooter)
            {
                sb.Append(HTMLUtils.tcBody());
                sb.Append(HTMLUtils.tcHTML());
            }



            return sb;
        }

        #endregion

        /// <summary>
        /// Returns the translatable names collected by TranslationManager for this instance.
        /// </summary>
        public NameValueCollection GetNames()
        {
            var collection = TranslationManager.GetNames(this);
            return collection;
        }

        /// <summary>
        /// Load strings from resource corresponding to current UI language
        /// </summary>
        public void LoadStrings()
        {
            // Passes this object as both arguments to TranslationManager.LoadStrings, which fills
            // the translatable static labels.
            TranslationManager.LoadStrings(this, this);
        }


        /// <summary>
        /// Load strings from database
        /// </summary>
        public void LoadStringsFromDatabase(string language, string connectionString)
        {

            // Loads the strings for the given language and connection before any value is read;
            // every later GetValue reads from this loaded container.
            APS.Translation.Core.StringsContainer cnt = new APS.Translation.Core.StringsContainer("APS400.nDochazkaWeb", "AttendanceCalendarWebControl", language, connectionString);
            cnt.Load();

            // Each static label is overwritten by its key, so the new texts apply to every
            // calculator in the process; the six rsLineReport labels are not touched here.
            rsCalendarDate = cnt.GetValue("Date");
            rsCalendarDay = cnt.GetValue("Day");
            rsCalendarType = cnt.GetValue("Type");
            rsCalendarFrom = cnt.GetValue("From");

            rsCalendarTo = cnt.GetValue("To");
            rsCalendarFund = cnt.GetValue("Worked");
            rsCalendarHoliday = cnt.GetValue("Leave");
            rsCalendarCto = cnt.GetValue("CompensatoryTimeOff");
            rsCalendarBalance = cnt.GetValue("Balance");
            rsPartialCalendarBalance = cnt.GetValue("CumulativeBalance");
            rsPartialCalendarFund = cnt.GetValue("CumulativeWorked");
            rsShowAllDetails = cnt.GetValue("Show");
            rsHideAllDetails = cnt.GetValue("Hide");
            rsShowDetail = cnt.GetValue("show_");
            rsHideDetail = cnt.GetValue("hide_");
            rsWD = cnt.GetValue("Workday");
            rsWeekend = cnt.GetValue("SatSun");
            rsHoliday = cnt.GetValue("Holiday");
            rsTotal = cnt.GetValue("Total");
            rsFundTotal = cnt.GetValue("Worked_");
            rsCTOTotal = cnt.GetValue("CompensatoryTimeOff_");
            rsHolidayTotal = cnt.GetValue("Leave_");
            rsBallanceTotal = cnt.GetValue("Balance_");
            rsMandatory = cnt.GetValue("Workload_");
            rsPeriod = cnt.GetValue("TimePeriod_");
            rsPrintDate = cnt.GetValue("ProcessedOn");
            rsDetails = cnt.GetValue("Details");
            rsNegativeDifferenceFound = cnt.GetValue("NegativeValueFound");
            rsNote = cnt.GetValue("Note");
            rsAtNight = cnt.GetValue("AtNight_");
            rsNight = cnt.GetValue("Night");
            // rsTimeAccounts, the heading of the time-account section in the summary, is loaded
            // last.
            rsTimeAccounts = cnt.GetValue("TimeAccounts");
        }
    }

}
