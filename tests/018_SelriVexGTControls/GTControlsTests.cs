/*
 * Exercises four GT controls against a database built from the core and GT scripts. They cover
 * adding a checkpoint through its dialog and saving the loop flag of an alert sound after playback
 * fails. They also cover marking a path whose return distances are incomplete and listing a tour's
 * actions in the log. Each test seeds rows with direct SQL or GTDatabase saves, hosts the control
 * on a shown form, then reads back the database or the list view the control fills.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelriVex.GT.Controls;
using SelriVex.GT.Database;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SelriVexGTControls
{
    public class GTControlsTests
    {
        /// <summary>
        /// Each test gets its own database from these two scripts and disposes it at the end of its
        /// using block.
        /// </summary>
        static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "045_SelriVexGTDatabase/sql/gt.sql");

        /// <summary>
        /// Runs one batch on a fresh connection, closed when the block ends.
        /// </summary>
        static void Execute(string connectionString, string sql)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Searches all nested controls and casts the first match; an absent name throws because
        /// the found array is empty.
        /// </summary>
        static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true)[0];

        [Fact]
        public void NewCheckpointIsSavedAndListedWithItsModule()
        {
            using (SqlStandIn server = Server())
            {
                // Controller 1 and its module 2 give the dialog's module list one entry, which
                // index 0 then selects.
                Execute(server.ConnectionString, "insert into RidiciModuly (HWRidiciModul, Nazev) values (1, 'Building A'); " +
                    "insert into SitoveModuly (HWSitovyModul, HW_RidiciModul, Nazev) values (2, 1, 'Entrance')");
                GTDatabase database = new GTDatabase(server.ConnectionString, null);
                using (Form host = new Form())
                {
                    CheckPointsControl control = new CheckPointsControl(database, 1, host);
                    host.Controls.Add(control);
                    host.Show();

                    // The operator names the checkpoint and picks its module in the dialog.
                    Modal.Answer<EditCheckpointDlg>(dialog =>
                    {
                        Find<TextBox>(dialog, "textBoxName").Text = "Gate";
                        Find<ComboBox>(dialog, "comboBoxModule").SelectedIndex = 0;
                        Find<Button>(dialog, "buttonOK").PerformClick();
                    });
                    // The dialog answer is registered before this click, since the dialog opens
                    // inside the click and the saved checkpoint is read as soon as the click
                    // returns.
                    Find<Button>(control, "buttonNew").PerformClick();

                    // The checkpoint keeps the typed name plus the controller and module of the
                    // picked entry.
                    GTCheckpoint saved = database.GetCheckpoints(false).Single();
                    Assert.Equal(new object[] { "Gate", 1, 2 }, new object[] { saved.Name, saved.SystemId, saved.ModuleId });
                    // The list is reloaded before reading so the row comes from the saved data.
                    control.RefreshData();
                    ListViewItem row = Find<ListView>(control, "listViewCheckpoints").Items.Cast<ListViewItem>().Single();
                    // The first three columns are the checkpoint, controller and module names.
                    Assert.Equal(new[] { "Gate", "Building A", "Entrance" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(i => i.Text));
                }
            }
        }

        [Fact]
        public void LoopToggledAfterAFailedPlayback_IsSavedWithTheSound()
        {
            using (SqlStandIn server = Server())
            using (MessageBoxes boxes = new MessageBoxes())
            {
                GTDatabase database = new GTDatabase(server.ConnectionString, null);
                IDFile sound = new IDFile { Id_FileType = IDFile.FileTypes.GTAudioAlertSignal, Name = "siren", Extension = "mp3", Data = new byte[] { 1, 2, 3 } };
                database.Save(sound);
                using (Form host = new Form())
                {
                    AudioFileControl control = new AudioFileControl { Database = database, File = sound };
                    host.Controls.Add(control);
                    host.Show();
                    // This host has no sound device, so playback fails and says so.
                    Find<Button>(control, "buttonPlayFile").PerformClick();
                    // Checking Loop after the failed playback must still save the file, which the
                    // asserts below read back once the host is closed.
                    Find<CheckBox>(control, "checkBoxLoop").Checked = true;
                }

                // Exactly one message is recorded, the one from the failed playback.
                Assert.Single(boxes.Texts);
                IDFile saved = database.GetFiles(IDFile.FileTypes.GTAudioAlertSignal).Single();
                Assert.True(saved.Loop);
                // The saved row keeps the original bytes, so saving the flag does not lose the
                // sound data.
                Assert.Equal(new byte[] { 1, 2, 3 }, saved.Data);
            }
        }

        [Fact]
        public void PathWithoutADistanceBackIsMarked()
        {
            using (SqlStandIn server = Server())
            {
                GTDatabase database = new GTDatabase(server.ConnectionString, null);
                GTCheckpoint gate = new GTCheckpoint(0, 1, 1, "Gate", string.Empty, 0);
                GTCheckpoint store = new GTCheckpoint(0, 1, 2, "Store", string.Empty, 0);
                GTCheckpoint roof = new GTCheckpoint(0, 1, 3, "Roof", string.Empty, 0);
                // Save fills each checkpoint's Id, which the distances below refer to.
                foreach (GTCheckpoint checkpoint in new[] { gate, store, roof })
                    database.Save(checkpoint);
                GTPath path = new GTPath { Name = "Night" };
                database.Save(path);
                database.SaveCheckpoints(path, new List<GTCheckpoint> { gate, store, roof });
                // Gate -> Store -> Roof takes 1:00 + 2:00; back, Roof -> Store is known but Store -> Gate is not.
                foreach (int[] walk in new[] { new[] { gate.Id, store.Id, 60 }, new[] { store.Id, roof.Id, 120 }, new[] { roof.Id, store.Id, 120 } })
                    database.Save(new GTDistance { Id_CheckpointFrom = walk[0], Id_CheckpointTo = walk[1], Time = walk[2] });

                using (Form host = new Form())
                {
                    PathControl control = new PathControl(database, host);
                    host.Controls.Add(control);
                    host.Show();
                    control.RefreshData();

                    ListViewItem row = Find<ListView>(control, "listViewPaths").Items.Cast<ListViewItem>().Single();
                    // Columns 2 to 4 hold the checkpoint count 3, the time there (60 + 120 = 180
                    // shown as 3:00) and a dash for the way back, which lacks Store to Gate; that
                    // gap also turns the row light pink.
                    Assert.Equal(new[] { "Night", "3", "3:00", "-" }, new[] { row.Text, row.SubItems[2].Text, row.SubItems[3].Text, row.SubItems[4].Text });
                    Assert.Equal(Color.LightPink, row.BackColor);
                }
            }
        }

        [Fact]
        public void LogShowsTheToursEventsForTheirGuard()
        {
            using (SqlStandIn server = Server())
            {
                GTDatabase database = new GTDatabase(server.ConnectionString, null);
                GTCheckpoint gate = new GTCheckpoint(0, 1, 1, "Gate", string.Empty, 0);
                database.Save(gate);
                using (Form host = new Form())
                {
                    LogControl control = new LogControl(database);
                    host.Controls.Add(control);
                    host.Show();
                    // A direct tour of a path since deleted, walked by the administrator (person 1) today:
                    // the default dates end with today's whole day.
                    DateTime start = DateTime.Today.AddHours(12);
                    using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                    {
                        connection.Open();
                        // Path 99 does not exist, and scope_identity links the action to the tour
                        // inserted just before it in the same batch.
                        SqlCommand command = new SqlCommand("insert into gtObchuzka (Id_Trasa, Zacatek, Stav) values (99, @Start, 2); " +
                            "insert into gtAkce (Id_Obchuzka, Id_KontrolniBod, Id_Osoba, MinCas, Cas, Stav, Typ, Poznamka) " +
                            "values (scope_identity(), @Gate, 1, @Start, @Start, 2, 3, 'ok')", connection);
                        command.Parameters.AddWithValue("@Start", start);
                        command.Parameters.AddWithValue("@Gate", gate.Id);
                        command.ExecuteNonQuery();
                    }
                    control.RefreshData();

                    ListView log = Find<ListView>(control, "listViewLog");
                    // The tour's group header names its missing path as (not found).
                    Assert.Contains("(not found), ", log.Groups.Cast<ListViewGroup>().Single().Header);
                    ListViewItem row = log.Items.Cast<ListViewItem>().Single();
                    // The row shows the checkpoint, the action time in long time format, the guard
                    // for person 1 and the note.
                    Assert.Equal(new[] { "Gate", start.ToString("T"), database.GetGuard(1).ToString(), "ok" },
                        new[] { row.Text, row.SubItems[1].Text, row.SubItems[3].Text, row.SubItems[5].Text });
                    Assert.Equal(1, row.ImageIndex);
                }
            }
        }
    }
}
