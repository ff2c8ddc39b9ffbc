/*
 * The main window shows the newest archive events and keeps them coming while it is open. On load
 * it reads its layout, language, table settings and the stored database connection string; when
 * first shown it opens the database, asking for a server until one opens, and then logs in. After
 * a successful login it starts an EventsThread whose MonitorRead callbacks are moved onto the UI
 * thread and fill the grid. Closing stops the thread and writes the settings back. Pause, reload,
 * ID collection and settings all work through that same thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Configuration;

using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;

namespace SelriVex.EventsOnline
{
    /// <summary>Main window: the newest events of the archive, read by one EventsThread.</summary>
    public class MainWindow : Form, ITranslatable
    {
        #region privates
        [Translatable]
        private static string rsPause = "Pause";
        [Translatable]
        private static string rsPlay = "Play";
        [Translatable]
        private static string rsServerTime = "Server time: {0} ({1:0} ms)";

        /// <summary>
        /// Stays null until MainWindow_Shown opens it, and is set back to null when opening throws,
        /// which makes the server prompt run.
        /// </summary>
        private IDDatabase _database;
        /// <summary>
        /// Stays null until a login succeeds, so the closing handler and LoadStrings check it
        /// before use.
        /// </summary>
        private EventsThread _eventsThread;
        private string _connectionString = string.Empty;
        private string _cmdLoginName = string.Empty;
        private string _cmdLoginPassword = string.Empty;
        /// <summary>
        /// Largest number of rows the grid keeps; every MonitorRead batch is trimmed to it.
        /// </summary>
        private int _eventsTableLinesCount = 250;
        /// <summary>
        /// When true, rows are inserted at the top and trimmed from the bottom; when false, the
        /// reverse.
        /// </summary>
        private bool _newEventsFirst = true;
        private bool _microreaderUse;
        /// <summary>
        /// Microreader values are only loaded, edited in the settings dialog and saved here;
        /// nothing else in this class uses them.
        /// </summary>
        private string _microreaderServerIPAddress = IPAddress.Loopback.ToString();
        private int _microreaderServerIPPort = 10777;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonPause;
        private ToolStripButton toolStripButtonReload;
        private ToolStripButton toolStripButtonCollectIDs;
        private ToolStripButton toolStripButtonSettings;
        private DataGridView dataGridViewEvents;
        private DataGridViewTextBoxColumn columnDate;
        private DataGridViewTextBoxColumn columnTime;
        private DataGridViewTextBoxColumn columnEvent;
        private DataGridViewTextBoxColumn columnPerson;
        private DataGridViewTextBoxColumn columnCard;
        private DataGridViewTextBoxColumn columnModule;
        private DataGridViewTextBoxColumn columnSystem;
        private DataGridViewTextBoxColumn columnNote;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabelServerTime;
        #endregion privates

        #region well
        /// <summary>Constructor; "translate" enables translating, two arguments are login name and password.</summary>
        public MainWindow(string[] args)
        {
            InitializeComponent();
            // The handler is attached before the first LoadStrings, so later language changes
            // reach the window too.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
            // At this point _eventsThread is still null, so the pause button gets the rsPause
            // text.
            LoadStrings();

            foreach (string argument in args)
            {
                // The comparison ignores case, so "Translate" and "TRANSLATE" also turn
                // translating on.
                if (string.Compare(argument, "translate", true) == 0)
                {
                    TranslationManager.Manager.TranslationEnabled = true;
                }
            }

            // Only the count is checked, so any two arguments, "translate" among them, are taken
            // as name and password.
            if (args.Length == 2)
            {
                _cmdLoginName = args[0];
                _cmdLoginPassword = args[1];
            }
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            toolStripButtonPause = new ToolStripButton(string.Empty, Properties.Resources.GT_Pause_36, toolStripButtonPause_Click, "toolStripButtonPause");
            toolStripButtonReload = new ToolStripButton("Reload", Properties.Resources.EO_Grid_36, toolStripButtonReload_Click, "toolStripButtonReload");
            toolStripButtonCollectIDs = new ToolStripButton("Collect IDs", Properties.Resources.Enrolment_36, toolStripButtonCollectIDs_Click, "toolStripButtonCollectIDs");
            toolStripButtonSettings = new ToolStripButton("Settings", Properties.Resources.EV_Setting_16, toolStripButtonSettings_Click, "toolStripButtonSettings");
            toolStrip.ImageScalingSize = new Size(36, 36);
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonPause, toolStripButtonReload, toolStripButtonCollectIDs, toolStripButtonSettings });

            dataGridViewEvents = new DataGridView();
            dataGridViewEvents.Name = "dataGridViewEvents";
            dataGridViewEvents.Dock = DockStyle.Fill;
            dataGridViewEvents.ReadOnly = true;
            dataGridViewEvents.AllowUserToAddRows = false;
            dataGridViewEvents.AllowUserToDeleteRows = false;
            dataGridViewEvents.RowHeadersVisible = false;
            dataGridViewEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewEvents.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Mono copies the grid font into the cell styles only when the grid is built, so each new font (load, settings) is
            // handed on; rows keep the room that 8.25 pt has in 22 pixels, as Mono draws no text that does not fit.
            dataGridViewEvents.FontChanged += (s, e) =>
            {
                dataGridViewEvents.DefaultCellStyle.Font = dataGridViewEvents.ColumnHeadersDefaultCellStyle.Font = dataGridViewEvents.Font;
                dataGridViewEvents.RowTemplate.Height = dataGridViewEvents.Font.Height + 9;
            };
            columnDate = new DataGridViewTextBoxColumn { Name = "columnDate", HeaderText = "Date" };
            columnTime = new DataGridViewTextBoxColumn { Name = "columnTime", HeaderText = "Time" };
            columnEvent = new DataGridViewTextBoxColumn { Name = "columnEvent", HeaderText = "Event" };
            columnPerson = new DataGridViewTextBoxColumn { Name = "columnPerson", HeaderText = "Person" };
            columnCard = new DataGridViewTextBoxColumn { Name = "columnCard", HeaderText = "Card" };
            columnModule = new DataGridViewTextBoxColumn { Name = "columnModule", HeaderText = "Module" };
            columnSystem = new DataGridViewTextBoxColumn { Name = "columnSystem", HeaderText = "System" };
            columnNote = new DataGridViewTextBoxColumn { Name = "columnNote", HeaderText = "Note" };
            dataGridViewEvents.Columns.AddRange(new DataGridViewColumn[] { columnDate, columnTime, columnEvent, columnPerson, columnCard, columnModule, columnSystem, columnNote });

            statusStrip = new StatusStrip();
            toolStripStatusLabelServerTime = new ToolStripStatusLabel();
            statusStrip.Items.Add(toolStripStatusLabelServerTime);

            Controls.Add(dataGridViewEvents);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Name = "MainWindow";
            Text = "Events online";
            ClientSize = new Size(900, 500);
            KeyPreview = true;
            Load += new EventHandler(MainWindow_Load);
            Shown += new EventHandler(MainWindow_Shown);
            FormClosing += new FormClosingEventHandler(MainWindow_FormClosing);
            KeyDown += new KeyEventHandler(MainWindow_KeyDown);
        }

        /// <summary>
        /// Form configuration is loaded first, because the section read here depends on it.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            ConfigurationXml.LoadConfiguration(this);
            NameValueCollection section = ConfigurationXml.GetSection(this, Name);
            LanguageDefinition language = TranslationManager.GetLanguage(section);
            if (language != null)
            {
                TranslationManager.Manager.ActiveLanguage = language;
            }
            // Each read passes the current field as the default value, so the initial values above
            // act as defaults.
            _eventsTableLinesCount = (int)ConfigurationXml.GetValue(section, "EventsTableLinesCount", _eventsTableLinesCount);
            _newEventsFirst = (bool)ConfigurationXml.GetValue(section, "NewEventsFirst", _newEventsFirst);
            _microreaderUse = (bool)ConfigurationXml.GetValue(section, "MicroreaderUse", _microreaderUse);
            _microreaderServerIPAddress = (string)ConfigurationXml.GetValue(section, "MicroreaderServerIPAddress", _microreaderServerIPAddress);
            _microreaderServerIPPort = (int)ConfigurationXml.GetValue(section, "MicroreaderServerIPPort", _microreaderServerIPPort);
            // Setting Font raises the FontChanged handler from InitializeComponent, so cell styles
            // and row height follow the stored size.
            dataGridViewEvents.Font = new Font(dataGridViewEvents.Font.FontFamily, (float)ConfigurationXml.GetValue(section, "FontSize", dataGridViewEvents.Font.Size));

            // The database section is reached through a throwaway IDDatabase built from an empty
            // string. The stored connection string is used only when that key exists.
            NameValueCollection sectionDatabase = VallaFen.Utils.ConfigurationFile.GetSection(new IDDatabase(string.Empty, false), "Database");
            if (sectionDatabase["ConnectionString"] != null)
            {
                _connectionString = sectionDatabase["ConnectionString"];
            }
        }

        private void MainWindow_Shown(object sender, EventArgs e)
        {
            try
            {
                // With no connection string nothing is opened, and the server is asked for below.
                _database = _connectionString == string.Empty ? null : new IDDatabase(_connectionString, false);
                // Open may throw; the catch then clears _database so the server prompt below runs.
                _database?.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _database = null;
            }
            // As the designer (011) does: the server is asked for until one opens, and kept; an empty answer closes.
            if (_database == null)
            {
                _connectionString = SelectSQLServerDlg.SelectServer1(new Dictionary<string, string>());
                if (_connectionString == string.Empty)
                {
                    Close();
                    return;
                }
                // The new server is saved before the retry, so the next start uses it without
                // asking.
                VallaFen.Utils.ConfigurationFile.SetSection(new IDDatabase(string.Empty, false), "Database", new NameValueCollection { { "ConnectionString", _connectionString } });
                // Shown runs again from the start with the new string; if that open fails too, the
                // error is shown and the prompt repeats.
                MainWindow_Shown(sender, e);
                return;
            }
            try
            {
                // Command-line credentials are tried once; without them, or when they fail, the login dialog asks.
                if (_cmdLoginName != string.Empty)
                {
                    // A failed login that does not throw leaves LoggedInUser null, and the dialog
                    // below then asks.
                    _database.LoggedInUser = _database.Login(_cmdLoginName, _cmdLoginPassword);
                }
                if (_database.LoggedInUser == null)
                {
                    _database.LoggedInUser = new LoginDlg(Icon).Login(_database);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after a cancelled dialog or an exception in either login; the window closes
            // without starting the events thread.
            if (_database.LoggedInUser == null)
            {
                Close();
                return;
            }

            // The thread gets the connection string rather than the open _database.
            _eventsThread = new EventsThread(_connectionString);
            _eventsThread.MonitorRead += new EventsThread.MonitorEvent(_eventsThread_MonitorRead);
            _eventsThread.Open();
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_eventsThread != null)
            {
                // The handler is detached before Close, so the form stops receiving new reads
                // while the thread shuts down.
                _eventsThread.MonitorRead -= new EventsThread.MonitorEvent(_eventsThread_MonitorRead);
                _eventsThread.Close();
            }

            // Settings are saved even when the window closes from Shown before any thread has
            // started.
            NameValueCollection section = ConfigurationXml.AppendConfiguration(new NameValueCollection(), this);
            TranslationManager.SetLanguage(section);
            ConfigurationXml.SetValue(section, "EventsTableLinesCount", _eventsTableLinesCount);
            ConfigurationXml.SetValue(section, "NewEventsFirst", _newEventsFirst);
            ConfigurationXml.SetValue(section, "MicroreaderUse", _microreaderUse);
            ConfigurationXml.SetValue(section, "MicroreaderServerIPAddress", _microreaderServerIPAddress);
            ConfigurationXml.SetValue(section, "MicroreaderServerIPPort", _microreaderServerIPPort);
            ConfigurationXml.SetValue(section, "FontSize", dataGridViewEvents.Font.Size);
            ConfigurationXml.SetSection(this, Name, section);
        }
        #endregion well

        #region Translating
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // The pause button's text is set by LoadStrings from rsPause or rsPlay.
            names.Remove(toolStripButtonPause.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            // Mono repaints no column header whose text changes.
            dataGridViewEvents.Invalidate();
            // With a paused thread the button offers "Play", otherwise "Pause"; it is called again
            // after each toggle.
            toolStripButtonPause.Text = (_eventsThread != null && _eventsThread.Paused) ? rsPlay : rsPause;
        }

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Alt+T with no other modifier starts translating; KeyPreview lets the form see
            // the key before the focused control does.
            if ((e.KeyCode == Keys.T) && (e.Modifiers == Keys.Alt))
            {
                TranslationManager.Manager.Translate(this);
            }
        }
        #endregion Translating

        #region events
        /// <summary>
        /// Called from the events thread, so every control access must go through the UI thread.
        /// </summary>
        private void _eventsThread_MonitorRead(object sender, ArchiveEventsMonitor monitor)
        {
            // BeginInvoke does not hold the events thread, so its Close never waits on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventsThread.MonitorEvent(_eventsThread_MonitorRead), new object[] { sender, monitor });
                return;
            }

            // A failed read shows its message in the status bar and leaves the rows unchanged.
            if (monitor.Exception != null)
            {
                toolStripStatusLabelServerTime.Text = monitor.Exception.Message;
                return;
            }
            toolStripStatusLabelServerTime.Text = string.Format(rsServerTime, monitor.ServerDateTime, monitor.RequestTime);

            // Events come oldest first; the table keeps the newest _eventsTableLinesCount of them.
            foreach (ArchiveEvent ev in monitor.Events)
            {
                // Example: a batch A, B, C (oldest first) inserted each at 0 ends as C, B, A with
                // the newest on top; appended instead, it ends as A, B, C.
                int index = _newEventsFirst ? 0 : dataGridViewEvents.Rows.Count;
                dataGridViewEvents.Rows.Insert(index, ev.DateText, ev.TimeText, ev.EventText, ev.PersonText, ev.CardStr, ev.ModuleText, ev.ControllerName, ev.Note);
                // Tag keeps the ArchiveEvent itself, alongside the text columns, for code that
                // reads rows later.
                dataGridViewEvents.Rows[index].Tag = ev;
            }
            while (dataGridViewEvents.Rows.Count > _eventsTableLinesCount)
            {
                // Example: a limit of 250 with 255 rows removes 5 of the oldest rows, taken from
                // the bottom when newest first, otherwise from the top.
                dataGridViewEvents.Rows.RemoveAt(_newEventsFirst ? dataGridViewEvents.Rows.Count - 1 : 0);
            }
        }

        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            // Only the flag is flipped; the image and, through LoadStrings, the text then show the
            // action the next click will take.
            _eventsThread.Paused = !_eventsThread.Paused;
            toolStripButtonPause.Image = _eventsThread.Paused ? Properties.Resources.GT_Play_36 : Properties.Resources.GT_Pause_36;
            LoadStrings();
        }

        private void toolStripButtonReload_Click(object sender, EventArgs e)
        {
            // Rows are cleared first, so the grid holds only what the reload delivers.
            dataGridViewEvents.Rows.Clear();
            _eventsThread.ReloadEvents();
        }

        private void toolStripButtonCollectIDs_Click(object sender, EventArgs e)
        {
            // The dialog gets the database, this window as owner and the running events thread.
            CollectIDsDialog.Collect(_database, this, _eventsThread);
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            SelriVex.EventsView.EnvironmentSettingDialog dialog = new SelriVex.EventsView.EnvironmentSettingDialog();
            dialog.EventsTableLinesCount = _eventsTableLinesCount;
            dialog.FontSize = dataGridViewEvents.Font.Size;
            dialog.NewEventsFirst = _newEventsFirst;
            dialog.MicroreaderUse = _microreaderUse;
            // The address is kept as a string and converted to IPAddress for the dialog and back
            // on OK.
            dialog.MicroreaderServerIPAddress = IPAddress.Parse(_microreaderServerIPAddress);
            dialog.MicroreaderServerIPPort = _microreaderServerIPPort;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _eventsTableLinesCount = dialog.EventsTableLinesCount;
                _newEventsFirst = dialog.NewEventsFirst;
                _microreaderUse = dialog.MicroreaderUse;
                _microreaderServerIPAddress = dialog.MicroreaderServerIPAddress.ToString();
                _microreaderServerIPPort = dialog.MicroreaderServerIPPort;
                // The new font goes through FontChanged, and the reload that follows refills the
                // grid with the new row height.
                dataGridViewEvents.Font = new Font(dataGridViewEvents.Font.FontFamily, dialog.FontSize);
                // The table is filled again in the new order and length.
                toolStripButtonReload_Click(sender, e);
            }
            // The dialog is disposed whether it returned OK or not.
            dialog.Dispose();
        }
        #endregion events
    }
}
