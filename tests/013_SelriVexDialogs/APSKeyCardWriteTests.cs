/*
 * Runs the APS key-card dialog against a SqlStandIn server and a separate microserver process that
 * plays the card reader. The first test seeds an assigned card and lays a blank chip on the
 * reader. It then clicks through write, verify and OK from a WinForms timer while the modal dialog
 * runs. The second test kills the microserver once the dialog is up, and expects an error box and
 * a false result.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.VallaFenUtils;
using SelriVex.Dialogs;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using Xunit;

namespace Enterprise.Tests.SelriVexDialogs
{
    public class APSKeyCardWriteTests
    {
        [Fact]
        public void BlankChipOfAnAssignedCard_IsWrittenAndThenVerifies()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var microserver = new MicroserverProcess())
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                database.LoggedInUser = database.Login("Administrator", "admin");
                IDFolder hotel = database.LoadRootIDStromItem();
                using (var connection = new SqlConnection(server.ConnectionString))
                using (var command = new SqlCommand("update Uzly set Priznaky = 16 where IDUzel = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", hotel.Id);
                    command.ExecuteNonQuery();
                }
                var person = new IDPerson(hotel) { Family = "Host" };
                database.SaveIDPerson(person);
                var card = new IDCard { Code = new IDCardCode("0807060504030201"), Text = "K-001", IDPerson = person.Id };
                database.SaveIDCard(card);

                var client = new MicroreaderClient();
                client.Open("127.0.0.1", microserver.Port, 64);
                microserver.WaitForClient();
                // The code the reader reports is the saved card code with its bytes in reverse
                // order.
                microserver.Input("card 0102030405060708");

                // Each line the dialog shows is answered with the button pressed next.
                var steps = new[] { ("Čip vyžaduje zápis oprávnění", "buttonWrite"), ("Data zapsána.", "buttonVerify"), ("Data na čipu jsou v pořádku.", "buttonOK") };
                int step = 0;
                DateTime deadline = DateTime.Now.AddSeconds(30);
                // A WinForms timer ticks on this thread inside the dialog's modal message loop, so
                // each tick can read and press the dialog's controls while Edit is still blocked.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.OfType<IssueAPSKeyCardDlg>().FirstOrDefault();
                    if (dlg == null || step == steps.Length)
                        return;
                    // Single demands exactly one control with that name anywhere in the dialog.
                    Button next = (Button)dlg.Controls.Find(steps[step].Item2, true).Single();
                    // A step fires only when the instruction text matches exactly and its button
                    // is enabled. Until then the tick waits, and after 30 seconds it closes the
                    // dialog so the test ends instead of hanging.
                    if (dlg.Controls.Find("labelPokyn", true).Single().Text == steps[step].Item1 && next.Enabled)
                    {
                        // The step is counted before the click, so ticks that arrive while the
                        // click's handler runs already wait for the next line.
                        step++;
                        next.PerformClick();
                    }
                    else if (DateTime.Now > deadline)
                        dlg.Close();
                };
                timer.Start();
                try
                {
                    IssueAPSKeyCardDlg.Edit(client, database);
                }
                finally
                {
                    // Disposing the timer stops its ticks whether Edit returned or threw.
                    timer.Dispose();
                    client.Close();
                }

                // A dialog closed by the deadline leaves step short of three, so this shows every
                // step ran.
                Assert.Equal(steps.Length, step);
                // The card is read back from the database to see what the dialog saved.
                IDCard written = database.LoadIDCard(card.Id);
                // Verify passed, so the stand-in holds the data of the database row.
                Assert.True(written.APSKey && written.DataWritten > DateTime.MinValue && written.PlainData[8] == 1);
            }
        }

        [Fact]
        public void LostMicroserver_IsReportedByTheWatchdog_AndTheDialogGivesFalse()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var microserver = new MicroserverProcess())
            using (var deadline = new Timer { Interval = 10000 })
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                var client = new MicroreaderClient();
                client.Open("127.0.0.1", microserver.Port, 64);
                microserver.WaitForClient();
                string shown = null;
                // This answer acts on the dialog that Edit opens below, so the microserver is
                // killed only once the dialog is up.
                Modal.Answer<IssueAPSKeyCardDlg>(dlg =>
                {
                    microserver.Kill();
                    // Should the watchdog not report the lost server, the dialog is closed and the test fails.
                    deadline.Tick += (s, e) => dlg.Close();
                    deadline.Start();
                });
                // The error box's message is captured and the box is closed with OK, so Edit can
                // return.
                Modal.Answer<ExtendedMessageBox>(box =>
                {
                    shown = Modal.Find<TextBox>(box, "textBoxMessage").Text;
                    Modal.Find<Button>(box, "buttonOK").PerformClick();
                });

                // With the microserver lost, Edit must report false.
                Assert.False(IssueAPSKeyCardDlg.Edit(client, database));
                Assert.StartsWith("ID Microserver neodpovídá", shown);
            }
        }
    }
}
