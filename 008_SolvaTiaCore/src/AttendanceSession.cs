/*
 * Turns a session's list of events into per-status time totals, including how much of each span
 * falls in the configured night window. CalculateSummary edits the shared event list in place, in
 * a fixed order. It resolves day-long statuses, drops repeated statuses, shifts and rounds entry
 * and exit times, and inserts or stretches breaks by the break rules. It then enforces minimum
 * break lengths, removes same-instant presses and may pad a session that ends on a Short status up
 * to the fund. Last, it books each gap between consecutive events to the earlier event's status.
 * IntersectsNight is called from that last step and takes the date of its night windows from the
 * first event, so the list must be non-empty and already processed when it runs.
 */
using System;

using VallaFen.Core;

namespace SolvaTia.Core
{
    public class AttendanceSession
    {
        /// <summary>
        /// Night window start 22:00 and end 06:00 as initial values; the constructor overwrites all
        /// four from its arguments. IntersectsNight puts the end on the following day for one
        /// window and on the same day for the other.
        /// </summary>
        int _startNightHour = 22;    // default values
        int _startNightMin = 0;
        int _stopNightHour = 6;
        int _stopNightMin = 0;


        //calculates given time intersection with night (daily fund)
        public TimeSpan IntersectsNight(DateTime start, DateTime stop)
        {
            // Returns the overlap of [start, stop] with two night windows built from the date of
            // _events[0], so Events must hold at least one event. The first window runs from that
            // date at the night start to the next day at the night end; the second runs from that
            // date's midnight to the night end. Each overlap uses the same four-case test, and the
            // two are added. Example with 22:00–06:00 and a first event on day D: a span D
            // 21:00–23:30 overlaps the first window from 22:00, giving 1:30, and misses the
            // second, so 1:30 is returned.
            TimeSpan ret = TimeSpan.Zero;

            DateTime startNightFrom;
            DateTime startNightTo;

            startNightFrom = _events[0].EventDateTime.Date;
            startNightFrom = startNightFrom.AddHours(_startNightHour);
            startNightFrom = startNightFrom.AddMinutes(_startNightMin);
            startNightTo = _events[0].EventDateTime.Date;
            // 24 plus the stop hour lands on the following day, e.g. 24+6 gives 06:00 next
            // morning, so this window crosses midnight.
            startNightTo = startNightTo.AddHours(24+_stopNightHour);
            startNightTo = startNightTo.AddMinutes(_stopNightMin);

            // Comparing raw ticks keeps the case tests on plain integers; the TimeSpan results are
            // rebuilt from tick differences.
            Int64 _startNightFrom = startNightFrom.Ticks;
            Int64 _startNightTo = startNightTo.Ticks;
            Int64 _start = start.Ticks;
            Int64 _stop = stop.Ticks;

            // start2 and stop2 hold the clipped span for the partial-overlap cases. The test below
            // admits any span that reaches the window, and a span that only touches an edge enters
            // but yields a zero length.
            Int64 start2 = 0;
            Int64 stop2 = 0;

            //0. = aktualni vylet nere intersectuje s nocni smenou
            //0a. = aktualni vylet leze pres zacatek a konec nocni smeny, a v kazdem pripade uvnitr
            if (_start <= _startNightTo && _stop >= _startNightFrom)
            {
                //1 = aktualni vylet je uvnitr nocni smeny
                //1a = aktualni vylet je presne v intervalu aktualni nocni smeny
                if (_start >= _startNightFrom && _stop <= _startNightTo)
                {
                    // The whole span lies inside the window, so its full length counts.
                    ret = stop - start;
                }
                //2 = aktualni vylet je cely pred nocni smenou
                //3 = aktualni vylet je cely po nocni smene
                //4 = aktualni vylet je cely na dvou mistech mimo nocni smenu, pred a po nocni smene, pres nocni smenu :)
                else if (_start <= _startNightFrom && _stop >= _startNightTo)
                {
                    //3a = aktualni vylet leze pres cely interval nocni smeny
                    ret = new TimeSpan(_startNightTo - _startNightFrom);
                }
                //5 = aktualni vylet intersectuje s nocni smenou, ale neni uvnitr nocni smeny
                //5a = aktualni vylet leze v zacatku nocni smeny od nejakeho casu pred zacatkem smeny do nejakeho casu uvnitr nocni smeny
                else if (_start <= _startNightFrom && _stop <= _startNightTo)
                {
                    // The span enters the window from before, so the start clips to the window
                    // start and the stop stays; e.g. 21:00–23:30 against 22:00–06:00 gives
                    // 22:00–23:30. The else arms only matter at equal boundaries.
                    if (_start < _startNightFrom)
                        start2 = _startNightFrom;
                    else start2 = _start;

                    if (_stop < _startNightTo)
                        stop2 = _stop;
                    else stop2 = _startNightTo;

                    ret = new TimeSpan(stop2 - start2);
                }
                //5b = aktualni vylet leze na konci nocni smeny od nejakeho casu uvnitr nocni smeny do nejakeho casu po konci nocni smeny
                else if (_start >= _startNightFrom && _stop >= _startNightTo)
                {
                    // Mirror case: the span starts inside and runs past the window end, so the
                    // stop clips to the window end; e.g. 05:00–07:00 against the window
                    // 00:00–06:00 counts 1:00.
                    if (_start < _startNightFrom)
                        start2 = _startNightFrom;
                    else start2 = _start;

                    if (_stop < _startNightTo)
                        stop2 = _stop;
                    else stop2 = _startNightTo;

                    ret = new TimeSpan(stop2 - start2);
                }
            }

            // Second window: from midnight of the first event's date to the night end on that same
            // date. It catches early-morning time such as 00:00–06:00, which the first window
            // cannot reach because it starts in the evening.
            startNightFrom = _events[0].EventDateTime.Date;
            startNightTo = _events[0].EventDateTime.Date;
            startNightTo = startNightTo.AddHours(_stopNightHour);
            startNightTo = startNightTo.AddMinutes(_stopNightMin);

            _startNightFrom = startNightFrom.Ticks;
            _startNightTo = startNightTo.Ticks;
            _start = start.Ticks;
            _stop = stop.Ticks;

            start2 = 0;
            stop2 = 0;

            //0. = aktualni vylet nere intersectuje s nocni smenou
            //0a. = aktualni vylet leze pres zacatek a konec nocni smeny, a v kazdem pripade uvnitr
            if (_start <= _startNightTo && _stop >= _startNightFrom)
            {
                //1 = aktualni vylet je uvnitr nocni smeny
                //1a = aktualni vylet je presne v intervalu aktualni nocni smeny
                if (_start >= _startNightFrom && _stop <= _startNightTo)
                {
                    // Added to the first window's result rather than replacing it, so a span
                    // touching both windows counts both overlaps.
                    ret += stop - start;
                }
                //2 = aktualni vylet je cely pred nocni smenou
                //3 = aktualni vylet je cely po nocni smene
                //4 = aktualni vylet je cely na dvou mistech mimo nocni smenu, pred a po nocni smene, pres nocni smenu :)
                else if (_start <= _startNightFrom && _stop >= _startNightTo)
                {
                    //3a = aktualni vylet leze pres cely interval nocni smeny
                    ret += new TimeSpan(_startNightTo - _startNightFrom);
                }
                //5 = aktualni vylet intersectuje s nocni smenou, ale neni uvnitr nocni smeny
                //5a = aktualni vylet leze v zacatku nocni smeny od nejakeho casu pred zacatkem smeny do nejakeho casu uvnitr nocni smeny
                else if (_start <= _startNightFrom && _stop <= _startNightTo)
                {
                    if (_start < _startNightFrom)
                        start2 = _startNightFrom;
                    else start2 = _start;

                    if (_stop < _startNightTo)
                        stop2 = _stop;
                    else stop2 = _startNightTo;

                    ret += new TimeSpan(stop2 - start2);
                }
                //5b = aktualni vylet leze na konci nocni smeny od nejakeho casu uvnitr nocni smeny do nejakeho casu po konci nocni smeny
                else if (_start >= _startNightFrom && _stop >= _startNightTo)
                {
                    if (_start < _startNightFrom)
                        start2 = _startNightFrom;
                    else start2 = _start;

                    if (_stop < _startNightTo)
                        stop2 = _stop;
                    else stop2 = _startNightTo;

                    ret += new TimeSpan(stop2 - start2);
                }
            }

            // The sum of both overlaps; zero when the span reaches neither window.
            return ret;
        }

        /// <summary>
        /// Length of each account array below; the Total properties add indices 0, 1 and 2
        /// directly.
        /// </summary>
        const int _DEFAULT_ACCOUNT_DAYS = 3;

        TimeSpan[] _accountFund = new TimeSpan[_DEFAULT_ACCOUNT_DAYS];
        /// <summary>
        /// The getter hands out the array itself, so callers can write single elements in place;
        /// the setter replaces the whole array.
        /// </summary>
        public TimeSpan[] AccountFund
        {

            get
            {
                return _accountFund;
            }
            set
            {
                _accountFund = value;
            }

        }
        public TimeSpan AccountFundTotal
        {
            get
            {
                // Adds exactly the first three elements, so an array assigned through the setter
                // needs at least three, and any further elements are not counted.
                return _accountFund[0]+_accountFund[1]+_accountFund[2];
            }
        }

        TimeSpan[] _accountFundNight = new TimeSpan[_DEFAULT_ACCOUNT_DAYS];
        public TimeSpan[] AccountFundNight
        {
            get
            {
                return _accountFundNight;
            }
            set
            {
                _accountFundNight = value;
            }
        }
        public TimeSpan AccountFundNightTotal
        {
            get
            {
                return _accountFundNight[0]+_accountFundNight[1]+_accountFundNight[2];
            }
        }

        TimeSpan[] _accountCTO = new TimeSpan[_DEFAULT_ACCOUNT_DAYS];
        public TimeSpan[] AccountCTO
        {
            get
            {
                return _accountCTO;
            }
            set
            {
                _accountCTO = value;
            }
        }
        public TimeSpan AccountCTOTotal
        {
            get
            {
                return _accountCTO[0]+_accountCTO[1]+_accountCTO[2];
            }
        }

        TimeSpan[] _accountHoliday = new TimeSpan[_DEFAULT_ACCOUNT_DAYS];
        public TimeSpan[] AccountHoliday
        {
            get
            {
                return _accountHoliday;
            }
            set
            {
                _accountHoliday = value;
            }
        }
        public TimeSpan AccountHolidayTotal
        {
            get
            {
                return _accountHoliday[0]+_accountHoliday[1]+_accountHoliday[2];
            }
        }

        TimeSpan[] _accountBallance = new TimeSpan[_DEFAULT_ACCOUNT_DAYS];
        public TimeSpan[] AccountBallance
        {
            get
            {
                return _accountBallance;
            }
            set
            {
                _accountBallance = value;
            }
        }
        public TimeSpan AccountBallanceTotal
        {
            get
            {
                return _accountBallance[0]+_accountBallance[1]+_accountBallance[2];
            }
        }

        TimeSpan[] _accountMandatory = new TimeSpan[_DEFAULT_ACCOUNT_DAYS];
        public TimeSpan[] AccountMandatory
        {
            get
            {
                return _accountMandatory;
            }
            set
            {
                _accountMandatory = value;
            }
        }
        public TimeSpan AccountMandatoryTotal
        {
            get
            {
                return _accountMandatory[0]+_accountMandatory[1]+_accountMandatory[2];
            }
        }

        IDEventList _events;
        /// <summary>
        /// CalculateSummary removes, adds, re-times and sorts events in this list in place, so
        /// whoever supplied it sees the processed list afterwards.
        /// </summary>
        public IDEventList Events
        {
            get
            {
                return _events;
            }
            set
            {
                _events = value;
            }
        }

        GeneralParams _parametres;
        public GeneralParams Parametres
        {
            get
            {
                return _parametres;
            }
            set
            {
                _parametres = value;
            }
        }

        IDStatusCollection _statuses;
        public IDStatusCollection Statuses
        {
            get
            {
                return _statuses;
            }
            set
            {
                _statuses = value;
            }
        }

        SessionSummaryItemCollection _summaryItemCollection;
        /// <summary>
        /// Receives the per-status lengths and night times written by CalculateSummary; it is
        /// created once in the constructor and has no setter.
        /// </summary>
        public SessionSummaryItemCollection SummaryItemCollection
        {
            get
            {
                return _summaryItemCollection;
            }
        }

        int _fund;
        /// <summary>
        /// Daily fund in minutes, turned into new TimeSpan(0, Fund, 0) by CalculateSummary, e.g.
        /// 480 gives 8:00. It is booked whole for day-long cases and pads a session that ends on a
        /// Short status.
        /// </summary>
        public int Fund
        {
            get
            {
                return _fund;
            }
        }

        /// <summary>
        /// Break rules applied in collection order by CalculateSummary; each rule can insert break
        /// events, stretch breaks or trim events.
        /// </summary>
        BreakRuleCollection _breakRuleCollection;

        //constructor
        public AttendanceSession(IDEventList events, GeneralParams parametres, IDStatusCollection statuses, int fund, BreakRuleCollection breakRules, int nightStartHour, int nightStartMin, int nightStopHour, int nightStopMin)
        {
            _events = events;
            _parametres = parametres;
            _statuses = statuses;
            _fund = fund;
            // The summary collection is built from the same status collection that resolves event
            // statuses.
            _summaryItemCollection = new SessionSummaryItemCollection(_statuses);
            _breakRuleCollection = breakRules;
            _startNightHour = nightStartHour;
            _startNightMin = nightStartMin;
            _stopNightHour = nightStopHour;
            _stopNightMin = nightStopMin;
        }

        //calculates the summary
        //returns -1 normally, returns ID of Day Long status if there is a change of session
        public int CalculateSummary(int idTransferStatus)
        {
            // The transfer status is looked up first; an id that resolves to nothing skips the
            // day-long shortcuts below and goes straight to event processing.
            IDStatus transferStatus = _statuses.GetItemFromID(idTransferStatus);

            if (transferStatus != null)
            {
                if (transferStatus.TermFlags == IDStatus.TermFlag.DayLong || transferStatus.TermFlags == IDStatus.TermFlag.DayLongImmediately)
                {
                    // With no events, the whole fund is booked to the transfer status and its id
                    // is returned. Nothing below runs, which matters because IntersectsNight reads
                    // _events[0].
                    if (_events.Count == 0)
                    {
                        _summaryItemCollection.StatusSummary(transferStatus.Id).Length = new TimeSpan(0, Fund, 0);
                        _summaryItemCollection.DayLongStatus = transferStatus.Id;
                        return transferStatus.Id;
                    }
                }
                if (transferStatus.TermFlags == IDStatus.TermFlag.DayLong || transferStatus.TermFlags == IDStatus.TermFlag.DayLongImmediately)
                {
                    // A single event whose own status is DayLong also books the full fund to the
                    // transfer status, but the returned id is the event's status, not the transfer
                    // status.
                    if (_events.Count == 1)
                    {
                        IDStatus firstStatus = _statuses.GetItemFromID(_events[0].IdStatus);
                        if (firstStatus != null && firstStatus.TermFlags == IDStatus.TermFlag.DayLong)
                        {
                            _summaryItemCollection.StatusSummary(transferStatus.Id).Length = new TimeSpan(0, Fund, 0);
                            _summaryItemCollection.DayLongStatus = transferStatus.Id;
                            return firstStatus.Id;
                        }
                    }
                }
            }
            //remove DayLong or DayLongImmediately status and get the last one

            IDStatus fakeTransferStatus = null;
            // Day-long statuses count only at the end of the list. Any earlier DayLong or
            // DayLongImmediately event is removed, and i is stepped back so the element that slid
            // into its index is tested too. A trailing DayLong event is kept in fakeTransferStatus
            // and its id is returned after the normal summary. A trailing DayLongImmediately event
            // books the fund and returns at once. Events whose status id does not resolve are
            // passed over here.
            for (int i = 0; i < _events.Count; i++)
            {
                IDStatus status = _statuses.GetItemFromID(_events[i].IdStatus);
                if (status != null)
                {
                    // Special pair: exactly two events, the first DayLongImmediately and the
                    // second DayLong. The fund goes to the first status and the second status's id
                    // is returned, before the removal below could drop the first event.
                    if (i == 0 && status.TermFlags == IDStatus.TermFlag.DayLongImmediately && _events.Count == 2)
                    {
                        IDStatus nextStatus = _statuses.GetItemFromID(_events[i + 1].IdStatus);
                        if (nextStatus != null && nextStatus.TermFlags == IDStatus.TermFlag.DayLong)
                        {
                            _summaryItemCollection.StatusSummary(status.Id).Length = new TimeSpan(0, Fund, 0);
                            _summaryItemCollection.DayLongStatus = status.Id;
                            return nextStatus.Id;
                        }
                    }

                    if (status.TermFlags == IDStatus.TermFlag.DayLong || status.TermFlags == IDStatus.TermFlag.DayLongImmediately)
                    {
                        if (i == _events.Count - 1)
                        {
                            fakeTransferStatus = status;
                            if (fakeTransferStatus.TermFlags == IDStatus.TermFlag.DayLongImmediately)
                            {
                                _summaryItemCollection.StatusSummary(status.Id).Length = new TimeSpan(0, Fund, 0);
                                _summaryItemCollection.DayLongStatus = status.Id;
                                return fakeTransferStatus.Id;
                            }
                        }
                        else
                        {
                            _events.RemoveAt(i);
                            i--;

                            fakeTransferStatus = null;
                        }
                    }
                }
            }

            //remove two in a row statuses
            int lastIdStatus = -1;
            // lastIdStatus starts at -1, so the first event never counts as a repeat. An event is
            // dropped when its status equals the last kept status and it falls on the same day of
            // month, unless DoNotCheckExit is set; e.g. entries with one status at 08:00 and 08:05
            // keep only 08:00. lastDay is refreshed only when the status changes, so a run is
            // compared with the day of its first event.
            int lastDay = 1;
            for (int i = 0; i < _events.Count; i++)
            {
                if (_events[i].IdStatus == lastIdStatus)
                {
                    if (lastDay == _events[i].EventDateTime.Day && !_parametres.DoNotCheckExit)
                    {
                        _events.Remove(_events[i]);
                        i--;
                    }
                }
                else
                {
                    lastIdStatus = _events[i].IdStatus;
                    lastDay = _events[i].EventDateTime.Day;
                }
            }

            //doing add or subtract and round (entry status)
            for (int i = 0; i < _events.Count; i++)
            {
                // From here on, every event's status id must resolve: this loop and the later ones
                // read the status without a null check.
                IDStatus statusToMove = _statuses.GetItemFromID(_events[i].IdStatus);
                if (statusToMove.TermFlags == IDStatus.TermFlag.Entry)
                {
                    // Rebuilding the DateTime from year to minute drops seconds and fractions, so
                    // 07:52:41 becomes 07:52:00 before shifting and rounding.
                    _events[i].EventDateTime = new DateTime(_events[i].EventDateTime.Year, _events[i].EventDateTime.Month, _events[i].EventDateTime.Day, _events[i].EventDateTime.Hour, _events[i].EventDateTime.Minute, 0);

                    if (!statusToMove.DontUseAddOrSubtract)
                    {
                        // SubtractStart is added, so a positive value moves the entry later and a
                        // negative one earlier.
                        _events[i].EventDateTime = _events[i].EventDateTime.AddMinutes(Parametres.SubtractStart);
                    }
                    if (!statusToMove.DontUseRoundingOff && Parametres.RoundStart > 0)
                    {
                        // Rounds the entry up one minute at a time until the minute is 0 or a
                        // multiple of RoundStart, at most 60 steps. With RoundStart 15, 07:31
                        // becomes 07:45 and 07:46 becomes 08:00. Minute 0 always stops the walk,
                        // so a step such as 25 that does not divide 60 still ends at the full
                        // hour: 07:51 becomes 08:00.
                        for (int j = 0; j < 60; j++)
                        {
                            if (_events[i].EventDateTime.Minute == 0 || _events[i].EventDateTime.Minute % Parametres.RoundStart == 0)
                                break;
                            else _events[i].EventDateTime = _events[i].EventDateTime.AddMinutes(1);
                        }
                    }

                }
            }

            //doing add or subtract and round (exit status + short break)
            for (int i = _events.Count - 1; i >= 0; i--)
            {
                // Exit, Short and DayLong events get the mirror treatment: seconds are dropped,
                // SubtractStop minutes are taken away, then the time is rounded down one minute at
                // a time. With RoundStop 15, 16:44 becomes 16:30.
                IDStatus statusToMove = _statuses.GetItemFromID(_events[i].IdStatus);
                if (statusToMove.TermFlags == IDStatus.TermFlag.Exit || statusToMove.TermFlags == IDStatus.TermFlag.Short || statusToMove.TermFlags == IDStatus.TermFlag.DayLong)
                {
                    _events[i].EventDateTime = new DateTime(_events[i].EventDateTime.Year, _events[i].EventDateTime.Month, _events[i].EventDateTime.Day, _events[i].EventDateTime.Hour, _events[i].EventDateTime.Minute, 0);

                    if (!statusToMove.DontUseAddOrSubtract)
                    {
                        _events[i].EventDateTime = _events[i].EventDateTime.AddMinutes(-1 * Parametres.SubtractStop);
                    }
                    if (!statusToMove.DontUseRoundingOff && Parametres.RoundStop > 0)
                    {
                        for (int j = 0; j < 60; j++)
                        {
                            if (_events[i].EventDateTime.Minute == 0 || _events[i].EventDateTime.Minute % Parametres.RoundStop == 0)
                                break;
                            else _events[i].EventDateTime = _events[i].EventDateTime.AddMinutes(-1);
                        }
                    }
                }
            }

            //meni se tady prepisovanim .Tag ...

            //break solution
            DateTime breakDateTime = DateTime.MinValue;

            // Each rule runs in turn over the already rounded events. Within one rule at most one
            // break is inserted per call, because every insertion path leaves the event loop with
            // break. The Tag checks compare against this session, and every Tag is cleared at the
            // end of each rule.
            for (int k = 0; k < _breakRuleCollection.Count; k++)
            {

                bool rule2Exists = false;
                // OnlyIfNotExists: if any event already carries the rule's IDStatus2, the rule
                // inserts nothing. At most it stretches those existing breaks to Length2, then
                // moves to the next rule.
                if (_breakRuleCollection[k].OnlyIfNotExists)
                {
                    for (int i = 0; i < _events.Count; i++)
                    {
                        if (_events[i].IdStatus == _breakRuleCollection[k].IDStatus2)
                        {
                            rule2Exists = true;
                            break;
                        }
                    }
                }

                if (rule2Exists)
                {
                    if (_breakRuleCollection[k].CheckMinLength)
                    {

                        for (int i = 0; i < _events.Count; i++)
                        {

                            if (_events[i].IdStatus == _breakRuleCollection[k].IDStatus2)
                            {

                                if (i < _events.Count - 1)
                                {

                                    IDEvent curEvent = _events[i];
                                    TimeSpan breakLen = _events[i + 1].EventDateTime - curEvent.EventDateTime;

                                    // A break shorter than Length2 minutes is extended. Every
                                    // following event up to the break start plus Length2 is
                                    // collected; the last one collected is moved to that instant
                                    // and the rest are removed. Example with Length2 30, a break
                                    // at 12:00 and events at 12:10 and 12:20: 12:10 is removed and
                                    // 12:20 moves to 12:30.
                                    if (breakLen.TotalMinutes < _breakRuleCollection[k].Length2)
                                    {

                                        DateTime deleteUntil = curEvent.EventDateTime.AddMinutes(_breakRuleCollection[k].Length2);

                                        IDEvent lastDeletedEvent = null;
                                        System.Collections.Generic.List<IDEvent> laterEvents = new System.Collections.Generic.List<IDEvent>();
                                        for (int j = i + 1; j < _events.Count; j++)
                                        {

                                            if (_events[j].EventDateTime > deleteUntil)
                                                break;

                                            lastDeletedEvent = _events[j];
                                            laterEvents.Add(_events[j]);

                                        }

                                        if (laterEvents.Count > 0)
                                        {
                                            laterEvents.Remove(lastDeletedEvent);

                                            lastDeletedEvent.EventDateTime = deleteUntil;

                                            foreach (IDEvent laterEvent in laterEvents)
                                                _events.Remove(laterEvent);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    continue;
                }
                
                // Without WorkBreak, IDStatus1 marks the spans being limited. breakLength is
                // Length1 minutes, the most time allowed in such spans before a break event of
                // IDStatus2 lasting Length2 minutes is inserted.
                int breakIDStatus = _breakRuleCollection[k].IDStatus1;

                // Accumulates span lengths for Cumulative rules; otherwise it holds only the
                // latest span.
                TimeSpan roundLength = TimeSpan.Zero;
                TimeSpan breakLength = new TimeSpan(0, _breakRuleCollection[k].Length1, 0);
                breakDateTime = DateTime.MinValue;

                bool inBreak = false;

                for (int i = 0; i < _events.Count; i++)
                {

                    // WorkBreak mode measures runs of events whose status has the Fund or FundWD
                    // account flag, instead of one status. A run opens at its first such event and
                    // closes at the next event without those flags. Every path through this block
                    // ends in continue or break, so the IDStatus1 logic further down never runs
                    // for WorkBreak rules.
                    if (_breakRuleCollection[k].WorkBreak)
                    {
                        IDStatus curStatus_ = _statuses.GetItemFromID(_events[i].IdStatus);
                        if (curStatus_.AccountFlags == IDStatus.AccountFlag.Fund || curStatus_.AccountFlags == IDStatus.AccountFlag.FundWD)
                        {
                            if (i < _events.Count - 1)
                            {
                                if (!inBreak)
                                {
                                    inBreak = true;
                                    breakDateTime = _events[i].EventDateTime;
                                }
                                continue;
                            }
                        }

                        bool endDayBreakComputation = false;
                        IDStatus prevStatus;

                        // If the last event is itself Fund or FundWD, the run closes at midnight
                        // after that event's date instead of at another event. Its start is this
                        // event when it begins a new run; otherwise the start already recorded for
                        // the open run is kept.
                        if (i == _events.Count - 1)
                        {
                            if (curStatus_.AccountFlags == IDStatus.AccountFlag.Fund || curStatus_.AccountFlags == IDStatus.AccountFlag.FundWD)
                            {
                                inBreak = true;
                                endDayBreakComputation = true;

                                if (i == 0)
                                {
                                    breakDateTime = _events[i].EventDateTime;
                                }
                                else
                                {
                                    prevStatus = _statuses.GetItemFromID(_events[i - 1].IdStatus);
                                    if (prevStatus.AccountFlags != IDStatus.AccountFlag.Fund && prevStatus.AccountFlags != IDStatus.AccountFlag.FundWD)
                                    {
                                        breakDateTime = _events[i].EventDateTime;
                                    }
                                }
                            }
                        }

                        if (!inBreak)
                            continue;

                        inBreak = false;

                        // Cumulative rules add each run to the total, so several short runs can
                        // together exceed Length1; otherwise each run is judged alone.
                        if (_breakRuleCollection[k].Cumulative)
                        {
                            if (endDayBreakComputation)
                                roundLength += _events[i].EventDateTime.Date.AddDays(1) - breakDateTime;
                            else roundLength += _events[i].EventDateTime - breakDateTime;
                        }
                        else
                        {
                            if (endDayBreakComputation)
                                roundLength = _events[i].EventDateTime.Date.AddDays(1) - breakDateTime;
                            else roundLength = _events[i].EventDateTime - breakDateTime;
                        }

                        if (roundLength <= breakLength)
                            continue;

                        // The break is placed where the allowed Length1 runs out within this run.
                        // Example, non-cumulative, with Length1 360 and Length2 30: a run
                        // 06:00–14:00 gives roundLength 8:00, so the break starts at 14:00 − 8:00
                        // + 6:00 = 12:00 and ends at 12:30. Cumulative, with runs 06:00–10:00 and
                        // 11:00–14:00: the first stays below 6:00 and the second brings the total
                        // to 7:00, so the break starts at 13:00.
                        DateTime newBreakStart = _events[i].EventDateTime - roundLength + breakLength;
                        if (endDayBreakComputation)
                            newBreakStart = _events[i].EventDateTime.Date.AddDays(1) - roundLength + breakLength;

                        DateTime newBreakEnd = newBreakStart + new TimeSpan(0, _breakRuleCollection[k].Length2, 0);

                        // Soft break: a break event of IDStatus2 is appended at the new start. A
                        // resume event is added at the break end only if, from index i on, no
                        // untagged event lies at or before the break end. It carries the status of
                        // the last untagged event at or before the break start, so the interrupted
                        // state continues.
                        if (!_breakRuleCollection[k].HardBreak)
                        {

                            //pridat ramcovaci breaky
                            _events.Add(new IDEvent(newBreakStart, 0, _breakRuleCollection[k].IDStatus2, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now, this));

                            //prepsat nasledny logout barevne/breaky do tohoto casu
                            bool otherExists = false;

                            for (int j = i; j < _events.Count; j++)
                            {

                                if (_events[j].EventDateTime <= newBreakEnd && !ReferenceEquals(_events[j].Tag, this))
                                {
                                    otherExists = true;
                                    break;
                                }
                            }

                            if (!otherExists)
                            {
                                IDStatus prevStatus_ = null;
                                // The scan stops at the first event later than the break start;
                                // the break event appended at the end of the list is skipped by
                                // its tag if the scan reaches it.
                                for (int j = 0; j < _events.Count; j++)
                                {

                                    if (_events[j].EventDateTime > newBreakStart)
                                        break;

                                    if (!ReferenceEquals(_events[j].Tag, this))
                                        prevStatus_ = _statuses.GetItemFromID(_events[j].IdStatus);
                                }

                                if (prevStatus_ != null)
                                    _events.Add(new IDEvent(newBreakEnd, 0, prevStatus_.Id, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now));
                            }
                        }
                        else
                        {

                            //pridat ramcovaci breaky
                            _events.Add(new IDEvent(newBreakStart, 0, _breakRuleCollection[k].IDStatus2, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now, this));

                            //odebrat koncici doklad v techto casech a presunout na konec
                            System.Collections.Generic.List<IDEvent> removeLaterEvents = new System.Collections.Generic.List<IDEvent>();
                            // Hard break: every event strictly after the break start and at or
                            // before the break end is collected. All but the last collected, in
                            // list order, are removed, and that last one moves to the break end,
                            // so the break covers the full Length2. When nothing falls inside, a
                            // resume event with the previous untagged status is appended instead.
                            for (int j = 0; j < _events.Count; j++)
                                if (_events[j].EventDateTime <= newBreakEnd && _events[j].EventDateTime > newBreakStart)
                                    removeLaterEvents.Add(_events[j]);

                            for (int j = 0; j < removeLaterEvents.Count - 1; j++)
                                _events.Remove(removeLaterEvents[j]);

                            if (removeLaterEvents.Count > 0)
                            {
                                removeLaterEvents[removeLaterEvents.Count - 1].EventDateTime = newBreakEnd;
                            }
                            else
                            {
                                IDStatus prevStatus_ = null;
                                for (int j = 0; j < _events.Count; j++)
                                {

                                    if (_events[j].EventDateTime > newBreakStart)
                                        break;

                                    if (!ReferenceEquals(_events[j].Tag, this))
                                        prevStatus_ = _statuses.GetItemFromID(_events[j].IdStatus);
                                }

                                if (prevStatus_ != null)
                                    _events.Add(new IDEvent(newBreakEnd, 0, prevStatus_.Id, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now));
                            }

                        }

                        //setrid
                        _events.Sort();
                        // After sorting, a tagged event that shares its instant with the next
                        // event is moved one place later, so the existing event comes first; only
                        // the first such pair is handled.
                        for (int j = 0; j < _events.Count - 1; j++)
                        {
                            if (_events[j].EventDateTime == _events[j + 1].EventDateTime && ReferenceEquals(_events[j].Tag, this))
                            {
                                //prehazet polozky
                                IDEvent eventToSwap = _events[j];
                                _events.Remove(eventToSwap);
                                _events.Insert(j + 1, eventToSwap);

                                break;
                            }
                        }

                        //ochrana proti nekonecne smycce... :(
                        //odebrat stavy dvakrat po sobe pokud bylo; tady by to nemelo mutovat... :(
                        lastIdStatus = -1;
                        lastDay = 1;
                        // Inserting events can leave two events in a row with the same status, so
                        // the same-day repeat removal from earlier runs again on the changed list.
                        for (int j = 0; j < _events.Count; j++)
                        {
                            if (_events[j].IdStatus == lastIdStatus)
                            {
                                if (lastDay == _events[j].EventDateTime.Day && !_parametres.DoNotCheckExit)
                                {
                                    _events.Remove(_events[j]);
                                    j--;
                                }
                            }
                            else
                            {
                                lastIdStatus = _events[j].IdStatus;
                                lastDay = _events[j].EventDateTime.Day;
                            }
                        }
                        // Leaves the event loop after one insertion, so indexes into the reordered
                        // list are not reused.
                        break;

                    }

                    // IDStatus1 mode: a span opens at the first IDStatus1 event and closes at the
                    // next event with a different status; consecutive IDStatus1 events keep the
                    // original start.
                    if (_events[i].IdStatus == breakIDStatus)
                    {
                        if (!inBreak)
                        {
                            inBreak = true;
                            breakDateTime = _events[i].EventDateTime;
                        }
                    }
                    else
                    {
                        if (inBreak)
                        {
                            inBreak = false;

                            if (_breakRuleCollection[k].Cumulative)
                                roundLength += _events[i].EventDateTime - breakDateTime;
                            else roundLength = _events[i].EventDateTime - breakDateTime;


                            // Same placement as in WorkBreak mode: e.g. Length1 240 and an
                            // IDStatus1 span 08:00–13:00 give a break from 12:00 to 12:00 plus
                            // Length2.
                            if (roundLength > breakLength)
                            {
                                DateTime newBreakStart = _events[i].EventDateTime - roundLength + breakLength;
                                DateTime newBreakEnd = newBreakStart + new TimeSpan(0, _breakRuleCollection[k].Length2, 0);

                                // Soft break: the break event is appended at the new start. When
                                // the span runs past the break end, an IDStatus1 event is appended
                                // there so the span resumes after the break.
                                if (!_breakRuleCollection[k].HardBreak)
                                {
                                    //pridat ramcovaci breaky
                                    _events.Add(new IDEvent(newBreakStart, 0, _breakRuleCollection[k].IDStatus2, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now, this));

                                    //pokud nazaciatku
                                    if (_events[i].EventDateTime > newBreakEnd)
                                    {
                                        //zarovnat predchozi
                                        _events.Add(new IDEvent(newBreakEnd, 0, _breakRuleCollection[k].IDStatus1, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now));
                                    }
                                }
                                else
                                {
                                    //pridat ramcovaci breaky
                                    _events.Add(new IDEvent(newBreakStart, 0, _breakRuleCollection[k].IDStatus2, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now, this));

                                    //odebrat koncici doklad v techto casech a presunout na konec
                                    System.Collections.Generic.List<IDEvent> removeLaterEvents = new System.Collections.Generic.List<IDEvent>();
                                    // Hard break from index i: events at or before the break end
                                    // are collected, skipping anything exactly at the break start,
                                    // such as the break event just appended. All but the last
                                    // collected are removed and the last moves to the break end.
                                    // If nothing was collected, an IDStatus1 event is added there.
                                    for (int j = i; j < _events.Count; j++)
                                        if (_events[j].EventDateTime <= newBreakEnd && _events[j].EventDateTime != newBreakStart)
                                            removeLaterEvents.Add(_events[j]);

                                    for (int j = 0; j < removeLaterEvents.Count - 1; j++)
                                        _events.Remove(removeLaterEvents[j]);

                                    if (removeLaterEvents.Count > 0)
                                    {
                                        removeLaterEvents[removeLaterEvents.Count - 1].EventDateTime = newBreakEnd;
                                    }
                                    else _events.Add(new IDEvent(newBreakEnd, 0, _breakRuleCollection[k].IDStatus1, (byte)IDEvent.IDEventKind.Manual, _events[i].Id_Person, 0, string.Empty, DateTime.Now));
                                }

                                //setrid
                                _events.Sort();
                                // Same ordering of a tagged event behind an existing one at the
                                // same instant as in WorkBreak mode.
                                for (int j = 0; j < _events.Count - 1; j++)
                                {
                                    if (_events[j].EventDateTime == _events[j + 1].EventDateTime && ReferenceEquals(_events[j].Tag, this))
                                    {
                                        //prehazet polozky
                                        IDEvent eventToSwap = _events[j];
                                        _events.Remove(eventToSwap);
                                        _events.Insert(j + 1, eventToSwap);

                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                // Tags are cleared after each rule, so the next rule treats this rule's inserted
                // events like any others.
                for (int i = 0; i < _events.Count; i++)
                    _events[i].Tag = null;
            }
            // Appended events are sorted into place once all rules have run.
            _events.Sort();

            //check minimal break length
            for (int k = 0; k < _breakRuleCollection.Count; k++)
            {
                // Minimum-length check for every rule with CheckMinLength, now over the list that
                // includes the inserted breaks. The stretching works as in the OnlyIfNotExists
                // branch.
                if (_breakRuleCollection[k].CheckMinLength)
                {
                    for (int i = 0; i < _events.Count; i++)
                    {
                        if (_events[i].IdStatus == _breakRuleCollection[k].IDStatus2 && i < _events.Count - 1)
                        {
                            IDEvent curEvent = _events[i];

                            if ((_events[i + 1].EventDateTime - curEvent.EventDateTime).TotalMinutes < _breakRuleCollection[k].Length2)
                            {
                                DateTime deleteUntil = curEvent.EventDateTime.AddMinutes(_breakRuleCollection[k].Length2);

                                IDEvent lastDeletedEvent = null;
                                System.Collections.Generic.List<IDEvent> laterEvents = new System.Collections.Generic.List<IDEvent>();
                                for (int j = i + 1; j < _events.Count; j++)
                                {
                                    if (_events[j].EventDateTime > deleteUntil)
                                        break;

                                    lastDeletedEvent = _events[j];
                                    laterEvents.Add(_events[j]);
                                }

                                if (laterEvents.Count > 0)
                                {
                                    laterEvents.Remove(lastDeletedEvent);

                                    lastDeletedEvent.EventDateTime = deleteUntil;

                                    foreach (IDEvent laterEvent in laterEvents)
                                        _events.Remove(laterEvent);
                                }
                            }
                        }
                    }
                }
            }

            //Remove double presses
            _events.Sort();
            // When two events share an instant after sorting, only the later one in list order is
            // kept. i is stepped back, so runs of three or more shrink to one.
            for (int i = 0; i < _events.Count - 1; i++)
            {
                if (_events[i].EventDateTime == _events[i + 1].EventDateTime)
                {
                    _events.RemoveAt(i);
                    i--;
                }
            }
            //dopocitat dobu do fondu, pokud leze mimo den
            breakDateTime = DateTime.MinValue;
            // Runs only when the last event has a Short status. The covered time is summed over
            // runs that start at an event whose status has any account flag and end at the next
            // event with no account flags, or at the last event. Example: Fund 480, flagged time
            // 06:00–12:00 and a Short event at 12:00 give a shortfall of 2:00.
            if (_events.Count > 0 && _statuses.GetItemFromID(_events[_events.Count - 1].IdStatus).TermFlags == IDStatus.TermFlag.Short)
            {
                TimeSpan requiredFund = new TimeSpan(0, Fund, 0);

                TimeSpan providedFund = TimeSpan.Zero;
                breakDateTime = DateTime.MinValue;
                bool inBreak = false;
                for (int i = 0; i < _events.Count; i++)
                {
                    if (_statuses.GetItemFromID(_events[i].IdStatus).AccountFlags == 0 || i == _events.Count - 1)
                    {
                        if (inBreak)
                        {
                            providedFund += _events[i].EventDateTime - breakDateTime;
                        }

                        inBreak = false;
                    }
                    else
                    {
                        if (!inBreak)
                        {
                            inBreak = true;
                            breakDateTime = _events[i].EventDateTime;
                        }
                    }
                }

                // The last event's time plus the shortfall; in the example above, 14:00. When the
                // fund is already met or exceeded this is not later than the last event, and
                // nothing is added.
                DateTime newBraekEnd = _events[_events.Count - 1].EventDateTime.Add(requiredFund - providedFund);

                // The new event, with status argument 0, is later than every other event, so the
                // list stays in time order without sorting.
                if (newBraekEnd > _events[_events.Count - 1].EventDateTime)
                    _events.Add(new IDEvent(newBraekEnd, 0, 0, 0, _events[_events.Count - 1].Id_Person, 0, string.Empty, DateTime.Now));
            }




            //projet vsechna data a nahazet do tridy
            lastIdStatus = -1;
            breakDateTime = DateTime.MinValue;
            // Each gap between consecutive events is booked to the status of the earlier event,
            // both as length and as night overlap; the last event only closes the previous gap.
            // Example: entry 08:00, break 12:00, entry 12:30 and exit 16:30 book 8:00 to the entry
            // status and 0:30 to the break status, and the exit status gets nothing.
            for (int i = 0; i < _events.Count; i++)
            {
                if (lastIdStatus == -1)
                {
                    lastIdStatus = _events[i].IdStatus;
                    breakDateTime = _events[i].EventDateTime;
                }
                else
                {
                    _summaryItemCollection.StatusSummary(lastIdStatus).Length += _events[i].EventDateTime - breakDateTime;
                    // IntersectsNight takes its window date from the first event of the processed
                    // list, so every gap is measured against the same night whatever its own date.
                    _summaryItemCollection.StatusSummary(lastIdStatus).Night += IntersectsNight(breakDateTime, _events[i].EventDateTime);

                    lastIdStatus = _events[i].IdStatus;
                    breakDateTime = _events[i].EventDateTime;
                }
            }

            //return DayLangStatus
            if(fakeTransferStatus != null)
                return fakeTransferStatus.Id;

            // -1 when no trailing DayLong event was found; the early returns above give day-long
            // status ids instead.
            return -1;
        }

        public bool MissingEntry
        {
            get;
            set;
        }

        public bool ConsecutiveStatesWarning
        {
            get;
            set;
        }

        public bool Warning
        {
            get;
            set;
        }
    }
}
