/*
 * Starts the events-online main window as Program.Main would, logging in from the arguments,
 * against a SqlStandIn server with the monitor script. The window is driven by pumping Windows
 * messages on the test thread. Events are written straight into the Archiv table, and the tests
 * wait for them to show in the grid. The tests cover the live list with pause and reload, the
 * first-start server dialog, the display settings, collecting card IDs from module events or from
 * a microserver reader, and translate mode. Configuration sections are written before each window
 * starts, because the window reads its database and its own settings from them.
 */
using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Enterprise.Tests.VallaFenUtils;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Dialogs.Sql;
using RALLARIO.Winform.Translations;
using SelriVex.EventsOnline;
using VallaFen.Database;
using VallaFen.Dialogs;
using Xunit;

namespace Enterprise.Tests.SelriVexEventsOnline
{
    /// <summary>The events program as Program.Main starts it (login from the arguments), on the SQL Server stand-in.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Each call builds a new server from the core and monitor scripts.
        /// </summary>
        static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql");

        static MainWindow Start(string connectionString)
        {
            // The connection string goes into the Database section. An empty string leaves no
            // server, and the window then asks for one.
            ConfigurationXml.SetSection(new IDDatabase(string.Empty, false), "Database", new NameValueCollection { { "ConnectionString", connectionString } });
            MainWindow window = new MainWindow(new[] { "Administrator", "admin" });
            // The window keeps its settings in the same file: each test starts from the defaults.
            ConfigurationXml.SetSection(window, window.Name, new NameValueCollection());
            // Show rather than ShowDialog leaves the test thread free. The window then does work
            // only while WaitFor or Pump processes messages.
            window.Show();
            return window;
        }

        static void Execute(SqlStandIn server, string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(server.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Values bind in order to @p0, @p1 and so on, matching the names used in the SQL.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one archive row at the given network module of control module 1, stamped with the
        /// server's current time. The card code goes into KodKarty and the note into Poznamka,
        /// which the grid's note column shows.
        /// </summary>
        static void AddEvent(SqlStandIn server, int module, int eventId, string cardCode, string note)
        {
            Execute(server, "insert into Archiv (ID_Osoba, ID_Karta, HWRidiciModul, HWSitovyModul, KodKarty, KodUdalosti, Duvod, DatumACas, Poznamka)" +
                " values (0, 0, 1, @p0, @p1, @p2, 0, getdate(), @p3)", module, cardCode, eventId, note);
        }

        /// <summary>
        /// The condition is never true, so this only processes messages for the full time and
        /// asserts nothing. It gives the window a chance to do something it should not.
        /// </summary>
        static void Pump(int milliseconds) => WaitFor(() => false, milliseconds, false);

        /// <summary>
        /// Polls every 10 ms while running Application.DoEvents, so the window's timers and grid
        /// updates run on this thread. The condition is checked once more at the end; with assert
        /// false the caller just gets the wait.
        /// </summary>
        static void WaitFor(Func<bool> condition, int milliseconds = 15000, bool assert = true)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            if (assert) Assert.True(condition());
        }

        /// <summary>
        /// StatusStrip derives from ToolStrip, so it is excluded to find the toolbar; Single fails
        /// if more than one remains.
        /// </summary>
        static void Click(MainWindow window, string button) => window.Controls.OfType<ToolStrip>().Single(t => !(t is StatusStrip)).Items[button].PerformClick();

        /// <summary>
        /// Returns the note cells in grid row order, top to bottom.
        /// </summary>
        static string[] Notes(MainWindow window) =>
            Modal.Find<DataGridView>(window, "dataGridViewEvents").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["columnNote"].Value).ToArray();

        [Fact]
        public void NewEventsComeOnTop_PauseHoldsThem_ReloadReadsThemAgain()
        {
            using (SqlStandIn server = Server())
            {
                AddEvent(server, 1, 1, string.Empty, "first");
                MainWindow window = Start(server.ConnectionString);
                try
                {
                    // The event written before start must show first, and the second must then
                    // arrive above it.
                    WaitFor(() => Notes(window).SequenceEqual(new[] { "first" }));
                    AddEvent(server, 1, 1, string.Empty, "second");
                    WaitFor(() => Notes(window).SequenceEqual(new[] { "second", "first" }));

                    // A second of pumping follows the pause before the third event is written, and
                    // the next 1.5 seconds must leave the grid unchanged.
                    Click(window, "toolStripButtonPause");
                    Pump(1000);
                    AddEvent(server, 1, 1, string.Empty, "third");
                    Pump(1500);
                    Assert.Equal(new[] { "second", "first" }, Notes(window));
                    // Pressing pause again resumes, and the held event arrives on top.
                    Click(window, "toolStripButtonPause");
                    WaitFor(() => Notes(window).SequenceEqual(new[] { "third", "second", "first" }));

                    // Reload empties the grid at once, before any message is pumped, and then
                    // reads all three events back. The extra second checks that none is added
                    // twice.
                    Click(window, "toolStripButtonReload");
                    Assert.Empty(Notes(window));
                    WaitFor(() => Notes(window).Length == 3);
                    Pump(1000);
                    Assert.Equal(new[] { "third", "second", "first" }, Notes(window));
                }
                finally
                {
                    window.Close();
                }
            }
        }

        [Fact]
        public void FirstStart_AsksForTheServer_AndKeepsIt()
        {
            using (SqlStandIn server = Server())
            {
                SqlConnectionStringBuilder given = new SqlConnectionStringBuilder(server.ConnectionString);
                // The server dialog is answered; any other box (an error before it) is closed and fails the test rather than hangs it.
                Modal.Answer(form =>
                {
                    if (!(form is SelectSQLServerDlg dialog))
                    {
                        Modal.CloseAndFail(form);
                        return;
                    }
                    // The dialog is filled from the server's own connection string, with SQL
                    // authentication.
                    SQLServerConnectionStringControl control = Modal.Find<SQLServerConnectionStringControl>(dialog, "connectionStringControl");
                    control.ServerName = given.DataSource;
                    control.TrustedConnection = false;
                    control.UserId = given.UserID;
                    control.Password = given.Password;
                    Modal.Find<ComboBox>(dialog, "comboBoxDatabase").Text = given.InitialCatalog;
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                // An empty connection string makes the window open the server dialog on start.
                MainWindow window = Start(string.Empty);
                try
                {
                    ToolStripItem serverTime = window.Controls.OfType<StatusStrip>().Single().Items[0];
                    // The status bar's first item turns to the server time once the window is
                    // connected.
                    WaitFor(() => serverTime.Text.StartsWith("Server time"));
                    // The chosen server must have been saved in the Database section, where the
                    // next start finds it.
                    Assert.Equal(given.DataSource, new SqlConnectionStringBuilder(ConfigurationXml.GetSection(new IDDatabase(string.Empty, false), "Database")["ConnectionString"]).DataSource);
                }
                finally
                {
                    window.Close();
                }
            }
        }

        [Fact]
        public void Settings_CapTheLines_PutNewEventsAtTheBottom_AndSizeTheGridFont()
        {
            using (SqlStandIn server = Server())
            {
                foreach (string note in new[] { "a", "b", "c" }) AddEvent(server, 1, 1, string.Empty, note);
                MainWindow window = Start(server.ConnectionString);
                try
                {
                    // All three events must show before the settings change.
                    WaitFor(() => Notes(window).Length == 3);
                    Modal.Answer<SelriVex.EventsView.EnvironmentSettingDialog>(dialog =>
                    {
                        Modal.Find<NumericUpDown>(dialog, "numericUpDownEventsTableLinesCount").Value = 2;
                        Modal.Find<RadioButton>(dialog, "radioButtonBottom").Checked = true;
                        Modal.Find<NumericUpDown>(dialog, "numericUpDownFontSize").Value = 12;
                        Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                    });
                    Click(window, "toolStripButtonSettings");
                    // With two lines kept and new events at the bottom, the oldest event, a, drops
                    // out and the newest, c, is last.
                    WaitFor(() => Notes(window).SequenceEqual(new[] { "b", "c" }));
                    DataGridView grid = Modal.Find<DataGridView>(window, "dataGridViewEvents");
                    // Cells and column headers both take the new size.
                    Assert.Equal((12f, 12f), (grid.DefaultCellStyle.Font.Size, grid.ColumnHeadersDefaultCellStyle.Font.Size));
                    // Mono draws no text in a row less than 4 pixels taller than the font.
                    Assert.True(grid.RowTemplate.Height >= grid.Font.Height + 4);
                }
                finally
                {
                    window.Close();
                }
            }
        }

        [Fact]
        public void CollectIDs_TakesTheCardOfAnEventAtTheChosenModule_AndSavesIt()
        {
            using (SqlStandIn server = Server())
            {
                // Control module 1 is named, with network modules 0, 1 and 2 below it; the events
                // below are written at modules 1 and 2.
                Execute(server, "insert into RidiciModuly (HWRidiciModul, Nazev, Priznaky) values (1, 'Reception', 1)");
                Execute(server, "insert into SitoveModuly (HWSitovyModul, HW_RidiciModul, Nazev) values (0, 1, 'Reception'), (1, 1, 'Door'), (2, 1, 'Gate')");
                MainWindow window = Start(server.ConnectionString);
                try
                {
                    Modal.Answer<CollectIDsDialog>(dialog =>
                    {
                        // Events are collected from the second tab, with the first system in the
                        // list.
                        Modal.Find<TabControl>(dialog, "tabControlIDsSource").SelectedIndex = 1;
                        Modal.Find<ComboBox>(dialog, "comboBoxSystem").SelectedIndex = 0;
                        Modal.Find<Button>(dialog, "buttonStart").PerformClick();
                        // Both events are written after Start: the one at module 2 must be
                        // ignored, and the one at module 1 must be collected.
                        AddEvent(server, 2, 1, "00000000000000CD", "other module");
                        AddEvent(server, 1, 1, "00000000000000AB", "door");
                        DataGridView collected = Modal.Find<DataGridView>(dialog, "dataGridViewCollectedIDs");
                        WaitFor(() => collected.Rows.Count == 1);
                        // An extra second checks that the module 2 event does not show up late.
                        Pump(1000);
                        Assert.Equal("00000000000000AB", collected.Rows[0].Cells[1].Value);
                        // OK opens a further box, which this answer closes; the filter keeps the
                        // answer off the collect dialog itself.
                        Modal.Answer(summary => summary.Close(), f => f != dialog);
                        Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                    });
                    Click(window, "toolStripButtonCollectIDs");

                    IDDatabase database = new IDDatabase(server.ConnectionString, false);
                    database.Open();
                    // The collected code must be saved as a card with the text Card 0, and the
                    // ignored code must not be saved at all.
                    Assert.Equal("Card 0", database.FindCardCode("00000000000000AB").Text);
                    Assert.Null(database.FindCardCode("00000000000000CD"));
                }
                finally
                {
                    window.Close();
                }
            }
        }

        /// <summary>
        /// Translate mode (Alt+T): each toolbar text and column header is offered once, and an edit shows at once and at
        /// the next start, which reads the language file again.
        /// </summary>
        [Fact]
        public void Translate_ListsEachToolbarTextAndColumnHeaderOnce_AndAnEditShows()
        {
            // TranslationManager.Manager is shared by the whole process, so the active language
            // and the added definition are put back in finally.
            TranslationManager manager = TranslationManager.Manager;
            string file = "eventsonline_test_xx.xml";
            LanguageDefinition before = manager.ActiveLanguage, language = new LanguageDefinition("XX", "Test", file);
            manager.LanguageDefinitionCollection.Add(language);
            try
            {
                // The first pass edits and saves the translation. The second pass builds a new
                // window on a newly read definition and expects the same texts.
                foreach (bool restart in new[] { false, true })
                {
                    if (restart)
                    {
                        // The next start reads the language file again.
                        manager.LanguageDefinitionCollection.Remove(language);
                        // language is replaced here, so finally removes the definition that is
                        // actually in the collection.
                        manager.LanguageDefinitionCollection.Add(language = new LanguageDefinition("XX", "Test", file));
                    }
                    // Set behind the setter: its ActiveLanguageChanged would reach every window and view that earlier tests
                    // left subscribed (the 010 views reload their filter data from a stand-in that is gone).
                    manager._activeLanguage = language;
                    // The window is built with no arguments and never shown; its texts are checked
                    // right after construction.
                    using (MainWindow window = new MainWindow(new string[0]))
                    {
                        if (!restart)
                        {
                            NameValueCollection names = window.GetNames();
                            foreach (string text in new[] { "Pause", "Play", "Reload", "Collect IDs", "Settings", "Date", "Note" })
                                Assert.Single(names.AllKeys, key => names[key] == text);
                            names["toolStripButtonReload"] = "Znovu";
                            names["columnDate"] = "Datum";
                            // As the assertion below shows, saving updates the window that is
                            // already open.
                            manager.SaveTranslate(window, names);
                        }
                        Assert.Equal(("Znovu", "Datum"), (window.Controls.OfType<ToolStrip>().First().Items["toolStripButtonReload"].Text,
                            Modal.Find<DataGridView>(window, "dataGridViewEvents").Columns["columnDate"].HeaderText));
                    }
                }
            }
            finally
            {
                manager._activeLanguage = before;
                manager.LanguageDefinitionCollection.Remove(language);
                // The language file sits beside the TranslationManager assembly; deleting it means
                // a later run starts without it.
                File.Delete(Path.Combine(Path.GetDirectoryName(typeof(TranslationManager).Assembly.Location), file));
            }
        }

        [Fact]
        public void CollectIDs_TakesTheCardLaidOnThePcReader()
        {
            using (SqlStandIn server = Server())
            using (MicroserverProcess reader = new MicroserverProcess())
            {
                MainWindow window = Start(server.ConnectionString);
                try
                {
                    string[] codes = null;
                    Modal.Answer<CollectIDsDialog>(dialog =>
                    {
                        // The first tab reads IDs from a microserver at the given address and
                        // port.
                        Modal.Find<TabControl>(dialog, "tabControlIDsSource").SelectedIndex = 0;
                        Modal.Find<TextBox>(dialog, "textBoxIDMicroserverIPAddress").Text = "127.0.0.1";
                        Modal.Find<TextBox>(dialog, "textBoxIDMicroserverIPPort").Text = reader.Port.ToString();
                        Modal.Find<Button>(dialog, "buttonStart").PerformClick();
                        reader.WaitForClient();
                        // The reader reports the short code AB, and the dialog must list it padded
                        // to 16 hex digits.
                        reader.Input("card AB");
                        DataGridView collected = Modal.Find<DataGridView>(dialog, "dataGridViewCollectedIDs");
                        // There is no assertion inside the answer. The rows are copied out and the
                        // dialog is closed, so a missing card fails the check after Click returns
                        // instead of leaving the dialog open.
                        WaitFor(() => collected.Rows.Count > 0, 15000, false);
                        codes = collected.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
                        dialog.Close();
                    });
                    Click(window, "toolStripButtonCollectIDs");

                    Assert.Equal(new[] { "00000000000000AB" }, codes);
                }
                finally
                {
                    window.Close();
                }
            }
        }
    }
}
