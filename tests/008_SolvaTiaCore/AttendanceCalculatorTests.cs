/*
 * Checks the attendance calculator on one fixed month whose 1st is a Monday, with 22 working days
 * and 480 minutes of workload a day. Three statuses are used: an entry that counts toward the
 * fund, an exit, and a short break used for lunch. Ev builds events for one person, and Calculate
 * runs them with an empty holiday list and optional break rules. The tests cover worked time with
 * and without an added break, the break rule across midnight, time accounts in the summary, and an
 * exit with no entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolvaTia.Core;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SolvaTiaCore
{
    public class AttendanceCalculatorTests
    {
        const int Entry = 1, Exit = 2, Lunch = 3;

        static IDStatusCollection Statuses()
        {
            var statuses = new IDStatusCollection();
            statuses.Add(new IDStatus(Entry, "Prichod", "", "P", 0, "FFFFFF", "000000", IDStatus.AccountFlag.Fund, 0, 0, 0, IDStatus.TermFlag.Entry));
            statuses.Add(new IDStatus(Exit, "Odchod", "", "O", 0, "FFFFFF", "000000", IDStatus.AccountFlag.None, 0, 0, 0, IDStatus.TermFlag.Exit));
            statuses.Add(new IDStatus(Lunch, "Obed", "", "B", 0, "FFFFFF", "000000", IDStatus.AccountFlag.None, 0, 0, 0, IDStatus.TermFlag.Short));
            return statuses;
        }

        /// <summary>
        /// Each event belongs to person 7 in the test month; only the day, the time and the status
        /// vary.
        /// </summary>
        static IDEvent Ev(int day, int hour, int minute, int status)
        {
            return new IDEvent(new DateTime(2026, 6, day, hour, minute, 0), 0, status, 0, 7, 0, string.Empty, DateTime.MinValue);
        }

        // June 2026: the 1st is a Monday, 22 working days, workload 8 hours a day.
        static AttendanceCalculator Calculate(IDEventList events, List<IDTimeAccount> accounts, BreakRuleCollection breakRules = null)
        {
            return new AttendanceCalculator(new IDHolidayCollection(), breakRules ?? new BreakRuleCollection(), Statuses(), new GeneralParams(), events,
                6, 2026, 480, -1, null, 22, 0, 6, 0, accounts);
        }

        [Fact]
        public void MonthCalendar_CountsWorkedTime_AndInsertsTheBreakAfterSixHours()
        {
            var events = new IDEventList();
            // Monday: a lunch break taken at the terminal, 8:00 worked.
            events.Add(Ev(1, 8, 0, Entry));
            events.Add(Ev(1, 12, 0, Lunch));
            events.Add(Ev(1, 12, 30, Entry));
            events.Add(Ev(1, 16, 30, Exit));
            // Tuesday: no break pressed; the rule puts 30 minutes of lunch after 6 hours of work.
            events.Add(Ev(2, 6, 0, Entry));
            events.Add(Ev(2, 14, 0, Exit));
            var rules = new BreakRuleCollection();
            rules.Add(new BreakRule(1, "Obed po 6 h", 0, 360, Lunch, 30, 0x10, 1));

            var calc = Calculate(events, new List<IDTimeAccount>(), rules);
            string html = calc.CreateCalendarHTML(false, new IDPerson(), 0).ToString();

            // One session per day of the month, 30 in all, with index 0 for the 1st.
            Assert.Equal(30, calc.SessionCollection.Count);
            Assert.Equal(new TimeSpan(8, 0, 0), calc.SessionCollection[0].AccountFundTotal);
            // Tuesday runs from 6:00 to 14:00, 8 hours; the added 30-minute break leaves 7:30.
            // Monday's 4 + 4 hours give 8:00, so the fund total is 15:30.
            Assert.Equal(new TimeSpan(7, 30, 0), calc.SessionCollection[1].AccountFundTotal);
            Assert.Equal(22, calc.WdCount);
            Assert.Equal(new TimeSpan(15, 30, 0), calc.TotalFund[0]);
            Assert.Contains("08:00", html);
            Assert.Contains("07:30", html);
        }

        [Fact]
        public void WorkBreakRule_JudgesTheStretchToMidnightAlone()
        {
            var events = new IDEventList();
            // Monday: 4 hours in the morning and 4 hours from 20:00 to midnight; neither is due a break.
            events.Add(Ev(8, 6, 0, Entry));
            events.Add(Ev(8, 10, 0, Exit));
            // The 20:00 entry has no exit, so that stretch runs to midnight, 4 hours. The morning
            // is also 4 hours, each below the 360 minutes; counted together they would reach 8
            // hours.
            events.Add(Ev(8, 20, 0, Entry));
            var rules = new BreakRuleCollection();
            rules.Add(new BreakRule(1, "Obed po 6 h", 0, 360, Lunch, 30, 0x10, 1));

            var calc = Calculate(events, new List<IDTimeAccount>(), rules);

            // Day 8 is the second Monday, and with zero-based sessions it sits at index 7.
            Assert.DoesNotContain(calc.SessionCollection[7].Events.Cast<IDEvent>(), e => e.IdStatus == Lunch);
        }

        [Fact]
        public void Summary_FillsTheTimeAccountOfItsStatuses()
        {
            var events = new IDEventList();
            events.Add(Ev(1, 8, 0, Entry));
            events.Add(Ev(1, 16, 0, Exit));
            events.Add(Ev(6, 9, 0, Entry)); // Saturday
            events.Add(Ev(6, 11, 15, Exit));
            // The account collects the time of the Entry status only.
            var account = new IDTimeAccount(1, "Prace", "", "000000", "FFFFFF", 0) { AssignedStatusesId = new List<int> { Entry } };

            var calc = Calculate(events, new List<IDTimeAccount> { account });
            string html = calc.CreateSummaryHTML(false, new IDPerson(), 0, false).ToString();

            // TimeSets[0] holds the weekday's 8:00, and TimeSets[1] holds Saturday's 9:00 to
            // 11:15, that is 2:15.
            Assert.Equal(new TimeSpan(8, 0, 0), account.TimeSets[0]);
            Assert.Equal(new TimeSpan(2, 15, 0), account.TimeSets[1]);
            Assert.Contains("Prace", html);
            Assert.Contains("02:15", html);
        }

        [Fact]
        public void ExitWithoutEntry_MarksTheDayAsMissingAnEntry()
        {
            var events = new IDEventList();
            events.Add(Ev(3, 8, 0, Entry));
            events.Add(Ev(3, 16, 0, Exit));
            // Day 4 has only an exit, while day 3 is a complete pair, so only index 3 is flagged.
            events.Add(Ev(4, 16, 0, Exit));

            var calc = Calculate(events, new List<IDTimeAccount>());

            Assert.False(calc.SessionCollection[2].MissingEntry);
            Assert.True(calc.SessionCollection[3].MissingEntry);
        }
    }
}
