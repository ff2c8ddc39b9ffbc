/*
 * Runs attendance jobs for one person through the main window's private menu handlers, against the
 * SqlStandIn database that Session sets up. Each test then checks what the database holds and what
 * the window lists. A dialog opened by a handler is answered through Session.Answer, the handler
 * is invoked by name with Session.Call, and Session.Messages is expected empty unless a refusal is
 * the point. Dates fall in the current month, the one the window shows, so the exact days depend
 * on the clock at run time.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SolvaTia;
using SolvaTia.Core;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SolvaTiaAttendance
{
    /// <summary>
    /// The attendance jobs of 007's window for one person in the shown (current) month, each
    /// through the window's own handlers against the SQL Server stand-in.
    /// </summary>
    public class AttendanceJobsTests
    {
        /// <summary>
        /// Walks forward from the 1st to the first Monday, which always falls between the 1st and
        /// the 7th; if the 1st is a Thursday, the loop stops on the 5th.
        /// </summary>
        static DateTime FirstMonday()
        {
            DateTime day = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            while (day.DayOfWeek != DayOfWeek.Monday)
                day = day.AddDays(1);
            return day;
        }

        [Fact]
        public void NewEvent_FromTheDialog_IsSavedAndListed()
        {
            using (var session = new Session())
            {
                DateTime time = FirstMonday().AddHours(8);
                // Set before the call because the handler opens a modal dialog; Session's timer
                // hands that dialog to this callback once.
                session.Answer = dialog =>
                {
                    session.Get<DateTimePicker>("dateTimePickerEvent", dialog).Value = time;
                    ComboBox status = session.Get<ComboBox>("comboBoxStatus", dialog);
                    // Single throws unless exactly one status has id 255, the id then expected on
                    // the saved event.
                    status.SelectedItem = status.Items.Cast<IDStatus>().Single(s => s.Id == 255);
                    session.Get<Button>("buttonOK", dialog).PerformClick();
                };

                session.Call("menuItem18_Click", session.Window, EventArgs.Empty);

                // Single requires exactly one event in the month, so a duplicate or missing save
                // fails here.
                IDEvent saved = session.Database.LoadIDEventList(session.Person.Id, time.Month, time.Year, false).Cast<IDEvent>().Single();
                Assert.Equal((time, 255), (saved.EventDateTime, saved.IdStatus));
                ListViewItem listed = session.Attendance.EventsListView.Items.Cast<ListViewItem>().Single();
                Assert.Equal(saved.Id, ((IDEvent)listed.Tag).Id);
                Assert.Empty(session.Messages);
            }
        }

        [Fact]
        public void EditedPerson_IsSavedAndListed()
        {
            using (var session = new Session())
            {
                session.Answer = dialog =>
                {
                    session.Get<TextBox>("textBoxFamily", dialog).Text = "Nováková";
                    session.Get<Button>("buttonOK", dialog).PerformClick();
                };

                session.Call("menuItem22_Click", session.Window, EventArgs.Empty);

                // Reloads into the same object, so the family name is checked as stored and not as
                // the dialog left it.
                session.Database.LoadIDPerson(session.Person);
                Assert.Equal("Nováková", session.Person.Family);
                Assert.Equal("Nováková", session.Get<ListView>("listView1").SelectedItems[0].Text);
            }
        }

        [Fact]
        public void SetFund_IsStoredAndListed()
        {
            using (var session = new Session())
            {
                session.Answer = dialog =>
                {
                    // The fund is entered in hours and stored in minutes: 7.5 × 60 = 450.
                    session.Get<NumericUpDown>("numericUpDownFund", dialog).Value = 7.5m;
                    session.Get<Button>("buttonOK", dialog).PerformClick();
                };

                session.Call("menuItem35_Click", session.Window, EventArgs.Empty);

                AttendancePersonalParams stored = session.Database.LoadAttendancePersonalParams(session.Person);
                Assert.Equal(450, stored.Fund);
                // Sub-item 5 of the selected row must show the stored fund in its string form.
                Assert.Equal(stored.StrFund, session.Get<ListView>("listView1").SelectedItems[0].SubItems[5].Text);
            }
        }

        [Fact]
        public void CalendarAndSummary_ComputeTheWorkedTime()
        {
            using (var session = new Session())
            {
                DateTime day = FirstMonday();
                // Two events on the first Monday, status 255 at 8:00 and status 0 at 16:30, saved
                // directly to the database rather than through the window.
                session.Database.SaveDochazka(new IDEvent(day.AddHours(8), 0, 255, 0, session.Person.Id, 0, "", DateTime.Now));
                session.Database.SaveDochazka(new IDEvent(day.AddHours(16.5), 0, 0, 0, session.Person.Id, 0, "", DateTime.Now));
                session.Call("menuItem36_Click", session.Window, EventArgs.Empty);

                session.Call("menuItem28_Click", session.Window, EventArgs.Empty);
                string calendar = session.Get<StringBuilder>("_calendar", session.Attendance).ToString();
                session.Call("menuItem29_Click", session.Window, EventArgs.Empty);
                string summary = session.Get<StringBuilder>("_summary", session.Attendance).ToString();

                // The day's row: arrival, departure, worked.
                Assert.Contains("<td>08:00</td><td>16:30</td><td>08:30</td>", calendar);
                // The summary total equals that one day's time, 8:00 to 16:30 giving 08:30, as the
                // person has no other events this month.
                Assert.Contains("<td>odpracováno</td><td class=\"wd\">08:30</td>", summary);
            }
        }

        [Fact]
        public void LockedMonth_IsStored_AndRefusesNewEvents()
        {
            using (var session = new Session())
            {
                DateTime now = DateTime.Now;

                // Locks the selected person's current month. The latest lock record must name the
                // logged-in user, and the row's image index must equal the Lock operation value.
                session.Call("zamknoutToolStripMenuItem_Click", session.Window, EventArgs.Empty);

                AttendanceLock last = session.Database.LoadLastAttendanceLock(session.Person.Id, now.Month, now.Year);
                Assert.Equal((AttendanceLock.Operations.Lock, session.Database.LoggedInUser.Id), (last.Operation, last.IDOperator));
                Assert.Equal((int)AttendanceLock.Operations.Lock, session.Get<ListView>("listView1").SelectedItems[0].ImageIndex);

                // Adding an event after the lock posts exactly the locked-month text, and nothing
                // is saved for the month.
                session.Call("menuItem18_Click", session.Window, EventArgs.Empty);
                Assert.Equal(new[] { Session.Text<AttendanceControl>("rsAttendanceLocked") }, session.Messages);
                Assert.Empty(session.Database.LoadIDEventList(session.Person.Id, now.Month, now.Year, false));
            }
        }

        [Fact]
        public void OverviewExport_IsRefusedWithoutALicence()
        {
            using (var session = new Session())
            {
                // Messages starts empty after Session's constructor, so the single expected entry
                // shows the handler stopped at the licence check.
                session.Call("saveOverviewToolStripMenuItem_Click", session.Window, EventArgs.Empty);

                // Refused before the folder is asked for, so no folder dialog and no file.
                Assert.Equal(new[] { Session.Text<MainWindow>("rsLicenceViolation") }, session.Messages);
            }
        }
    }
}
