/*
 * Checks the plan copy and paste menus and the Find command of the main window, each inside a
 * Session. With an empty clipboard, copy is enabled and paste disabled in the menu bar and in both
 * context menus. A plan copied from the session's person is pasted onto a second person in the
 * same folder. Find, with the window's card reader client pointed at a MicroserverProcess, must
 * select the holder of the card read. The Find test pauses Session's dialog timer so that its own
 * timer can feed cards while the person picker is open.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.VallaFenUtils;
using SelriVex.Dialogs;
using SolvaTia;
using SolvaTia.Core;
using VallaFen.Core;
using VallaFen.Utils;
using Xunit;

namespace Enterprise.Tests.SolvaTiaAttendance
{
    /// <summary>
    /// 007's plan menus with an empty clipboard, a plan copied and pasted, and Find with a card laid on the ID Microserver stand-in.
    /// </summary>
    public class ClipboardAndFindTests
    {
        [Fact]
        public void EmptyClipboard_PlanMenusOpenWithPasteOff()
        {
            using (var session = new Session())
            {
                // Clearing first makes the paste state independent of whatever an earlier test or
                // another program left on the clipboard.
                Clipboard.Clear();
                session.Get<ListView>("listView1").Focus();

                session.Call("personalCardsToolStripMenuItem_DropDownOpening", session.Window, EventArgs.Empty);
                session.Call("contextMenuStrip1_Opening", session.Window, new CancelEventArgs());
                // This opening handler belongs to the attendance control, and Session.Call looks
                // only on the window's type, so it is invoked here directly with a null sender.
                typeof(AttendanceControl).GetMethod("contextMenuStrip2_Opening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(session.Attendance, new object[] { null, new CancelEventArgs() });

                Assert.Equal((true, false), (session.Get<ToolStripMenuItem>("copyPlanToClipboardToolStripMenuItem").Enabled, session.Get<ToolStripMenuItem>("pastePlanFromClipboardToolStripMenuItem").Enabled));
                Assert.Equal((true, false), (session.Get<ToolStripMenuItem>("nastavitUvazekToolStripMenuItem").Enabled, session.Get<ToolStripMenuItem>("vlozitPlanPraceZeSchrankyToolStripMenuItem").Enabled));
                Assert.False(session.Get<ToolStripMenuItem>("vlozitPlanZeSchrankyToolStripMenuItem", session.Attendance).Enabled);
            }
        }

        [Fact]
        public void CopiedPlan_IsPastedOntoAnotherPerson()
        {
            using (var session = new Session())
            {
                DateTime now = DateTime.Now;
                // A 31-byte plan with only the first day set; the equality check after the paste
                // compares every byte.
                byte[] days = new byte[31];
                days[0] = 1;
                session.Database.SaveAttendancePlan(new AttendancePlan(session.Person.Id, now.Month, now.Year, "Morning", days, 0));
                var other = new IDPerson(session.Database.LoadRootIDStromItem()) { Family = "Svoboda" };
                session.Database.SaveIDPerson(other);
                TreeView tree = session.Get<TreeView>("treeView1");
                // The AfterSelect handler is run so that the list is rebuilt and includes the
                // second person saved above.
                session.Call("treeView1_AfterSelect", tree, new TreeViewEventArgs(tree.SelectedNode));

                // Copies the plan of the person Session selected; the loop then leaves only the
                // other person selected before pasting.
                session.Call("menuItem32_Click", session.Window, EventArgs.Empty);
                foreach (ListViewItem item in session.Get<ListView>("listView1").Items)
                    item.Selected = ((IDPerson)item.Tag).Id == other.Id;
                session.Call("menuItem33_Click", session.Window, EventArgs.Empty);

                AttendancePlan pasted = session.Database.LoadAttendancePlan(other.Id, now.Month, now.Year);
                Assert.Equal("Morning", pasted.Name);
                Assert.Equal(days, pasted.Plan);
                Assert.Empty(session.Messages);
            }
        }

        [Fact]
        public void Find_CardLaidOnTheReader_SelectsItsHolder()
        {
            // Nested usings dispose the session first, so the window's client goes before the
            // reader process stops.
            using (var reader = new MicroserverProcess())
            using (var session = new Session())
            {
                // The card is assigned to the session's person; the reader later reports an
                // unassigned card before this one.
                session.Database.SaveIDCard(new IDCard { Code = new IDCardCode("00000000000000AB"), Text = "K1", IDPerson = session.Person.Id });
                MicroreaderClient client = session.Get<MicroreaderClient>("_microReader");
                client.ServerPort = reader.Port;
                client.Enabled = true;
                ListView list = session.Get<ListView>("listView1");
                // Cleared so that the final assertion can pass only if Find selected the holder.
                list.SelectedItems.Clear();
                // The session cancels any dialog of another part at once: it waits here until well after the cards.
                Timer answers = session.Get<Timer>("_timer", session);
                answers.Stop();
                int ticks = 0;
                using (var cards = new Timer { Interval = 50, Enabled = true })
                {
                    // Each tick returns until the person picker is open. The first tick after that
                    // sends both cards. The 40th tick, about two seconds at 50 ms, restarts
                    // Session's timer, which cancels the picker because the picker's type is
                    // outside the window's assembly.
                    cards.Tick += (s, e) =>
                    {
                        if (!Application.OpenForms.OfType<SelectPersonDlg>().Any())
                            return;
                        if (ticks++ == 0)
                        {
                            reader.Input("card FF"); // nobody's card
                            reader.Input("card AB");
                        }
                        else if (ticks == 40)
                            answers.Start();
                    };
                    // Find runs modally inside this using block, so the cards timer stays alive
                    // until the handler returns.
                    session.Call("menuItem16_Click", session.Window, EventArgs.Empty);
                }

                Assert.Equal(session.Person.Id, ((IDPerson)list.SelectedItems.Cast<ListViewItem>().Single().Tag).Id);
            }
        }
    }
}
