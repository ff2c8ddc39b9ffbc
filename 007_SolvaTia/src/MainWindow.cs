/*
 * Main window of an attendance application, covering its startup and shutdown. The constructor
 * reads the language, database and reader settings from the configuration sections.
 * MainWindow_Load then restores the window layout, opens the database, logs the user in, offers to
 * create or upgrade the attendance extension and builds the folder tree. MainWindow_Closing writes
 * those same sections back, so each key it writes is read again on the next start. The IDDatabase
 * in _database is shared by every step. _lastServers and _csvExportSetting carry settings from one
 * run to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;

using System.Windows.Forms;

using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using VallaFen.PDFHelp;
using VallaFen.Utils;
using KomText = VallaFen.Utils.KomText;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using LanguageDefinitionCollection = RALLARIO.Winform.Translations.LanguageDefinitionCollection;

using RALLARIO.Winform.Utils;

using SolvaTia.Core;
using SolvaTia.WinFormUtils;

namespace SolvaTia
{
    public partial class MainWindow : Form, ITranslatable
    {
        /// <summary>
        /// The Translatable fields are static, writable strings holding Czech default texts. The
        /// shown code only reads them, as message texts and as string.Format templates.
        /// </summary>
        [Translatable]
        static string rsAPSServerVersionInSufficient = "Verze APS Serveru nepostačuje, je vyžadována verze {0} nebo vyšší.";
        [Translatable]
        static string rsBalance = "Saldo";
        [Translatable]
        static string rsCSVFileFilter = "Soubory CSV (*.csv)";
        [Translatable]
        static string rsCannotCreatePerson = "Osobní kartu zde nelze vytvořit.";
        [Translatable]
        static string rsCannotDeletePerson = "Osobní kartu zde nelze smazat.";
        [Translatable]
        static string rsCannotEditTree = "Strom složek zde nelze upravovat.";
        [Translatable]
        static string rsChangeServer1 = "Aplikace bude ukončena a při příštím spuštění nabídne výběr SQL serveru.";
        [Translatable]
        static string rsChangeServer2 = "Přejete si pokračovat?";
        [Translatable]
        static string rsConfigureApp = "Chyba v konfiguraci aplikace.";
        [Translatable]
        static string rsContinueQuery = "Přejete si pokračovat? Zbývá osob: {0}.";
        [Translatable]
        static string rsCreateDochazkaExtension = "Databáze na serveru {0} neobsahuje rozšíření pro docházku. Přejete si ho vytvořit?";
        [Translatable]
        static string rsCreateUpgradeDochazkaTo2 = "Přejete si aktualizovat rozšíření pro docházku na serveru {0} na verzi 2?";
        [Translatable]
        static string rsCreateUpgradeDochazkaTo3 = "Přejete si aktualizovat rozšíření pro docházku na serveru {0} na verzi 3?";
        [Translatable]
        static string rsCreatingExtension = "Vytváření rozšíření pro docházku";
        [Translatable]
        static string rsDBVersionSufficient = "Verze databáze {0} nepostačuje, je vyžadována verze {1} nebo vyšší.";
        [Translatable]
        static string rsDoYouWantToContinue = "Přejete si pokračovat?";
        [Translatable]
        static string rsDownload = "Staženo {0} kB z {1} kB";
        [Translatable]
        static string rsDownloadDone = "Stahování dokončeno.";
        [Translatable]
        static string rsErrorEnding = "Chyba - aplikace bude ukončena";
        [Translatable]
        static string rsExcludedFromTAProcessing = "Složka je vyřazena ze zpracování docházky.";
        [Translatable]
        static string rsExportSummaries = "Export";
        [Translatable]
        static string rsExportSummary = "Export: {0}";
        [Translatable]
        static string rsFPD = "Fond pracovní doby";
        [Translatable]
        static string rsHoliday = "Svátky";
        [Translatable]
        static string rsHolidaysCount = "Počet svátků";
        [Translatable]
        static string rsHolidaysWorkload = "Svátky (úvazek)";
        [Translatable]
        static string rsInconsistentDataFound = "U těchto osob byla nalezena nekonzistentní data:";
        [Translatable]
        static string rsInvalidClipoardDataFormat = "Data ve schránce nemají požadovaný formát.";
        [Translatable]
        static string rsLicenceViolation = "Tato funkce není licencována.";
        [Translatable]
        static string rsNameAndFamily = "Jméno a příjmení";
        [Translatable]
        static string rsNoAccessRight = "Nemáte oprávnění k této operaci.";
        [Translatable]
        static string rsNoDatabase = "Není nastaveno připojení k databázi.";
        [Translatable]
        static string rsNoManual1 = "Uživatelská příručka nebyla nalezena.";
        [Translatable]
        static string rsNoManual2 = "Přejete si ji stáhnout?";
        [Translatable]
        static string rsNoPropertySystem = "Nelze načíst vlastnosti systému.";
        [Translatable]
        static string rsNoRight = "Nemáte oprávnění operátora docházky.";
        [Translatable]
        static string rsNoRightWorkFolder = "Nemáte oprávnění pracovat se složkou {0}.";
        [Translatable]
        static string rsNote = "Poznámka";
        [Translatable]
        static string rsNumberOfDocumentsToPrint = "Počet dokumentů k tisku:";
        [Translatable]
        static string rsPersonList = "{0} osobní karta";
        [Translatable]
        static string rsPersonLists = "{0} osobních karet";
        [Translatable]
        static string rsPersonLists2 = "{0} osobní karty";
        [Translatable]
        static string rsPersonalNo = "Osobní číslo";
        [Translatable]
        static string rsPlanNotDefined = "Plán práce není pro tento měsíc definován.";
        [Translatable]
        static string rsQuery = "Dotaz";
        [Translatable]
        static string rsReadRecord = "Načítání záznamů...";
        [Translatable]
        static string rsReadingView = "Zobrazování...";
        [Translatable]
        static string rsSiteID = "Site ID";
        /// <summary>
        /// Used as a progress prompt with the step and the script count plus one. For a script of 5
        /// subscripts, the first prompt is formatted with 1 and 6.
        /// </summary>
        [Translatable]
        static string rsStep = "Krok {0} z {1}";
        [Translatable]
        static string rsSunSat = "So, Ne";
        [Translatable]
        static string rsUhrazenka = "Uhrazenka";
        [Translatable]
        static string rsUpgradeManual = "Stahování uživatelské příručky";
        [Translatable]
        static string rsUpgradingDatabaseTo2 = "Aktualizace rozšíření pro docházku na verzi 2";
        [Translatable]
        static string rsUpgradingDatabaseTo3 = "Aktualizace rozšíření pro docházku na verzi 3";
        [Translatable]
        static string rsViewManual1 = "Uživatelská příručka byla stažena.";
        [Translatable]
        static string rsViewManual2 = "Přejete si ji zobrazit?";
        [Translatable]
        static string rsWorkingHoursTotal = "Odpracováno celkem";
        [Translatable]
        static string rsWorkingHoursWorkingDays = "Odpracováno v pracovní dny";
        [Translatable]
        static string rsWorkingHoursWorkingDaysNight = "Odpracováno v noci";

        /// <summary>
        /// Starts with an empty connection string. The constructor sets it from the Database
        /// section or from the server selection dialog, and MainWindow_Load empties it again if
        /// opening fails.
        /// </summary>
        private IDDatabase _database = new IDDatabase("", false);
        private MsgMonitor _msgMonitor;
        private MicroreaderClient _microReader = new MicroreaderClient();
        /// <summary>
        /// Month and year are taken once from the clock at construction; the constructor shows them
        /// in the status bar.
        /// </summary>
        private int _month = DateTime.Now.Month;
        private int _year = DateTime.Now.Year;
        private string _exportFolder = string.Empty;
        private string _lastCSVExportFile = string.Empty;
        private string _cmdLoginName;
        private string _cmdLoginPassword;
        private CSVExportSetting _csvExportSetting = new CSVExportSetting();
        /// <summary>
        /// Maps a server name to its connection string. The constructor fills it from the
        /// LastServer_xx keys, MainWindow_Load adds the current server, and MainWindow_Closing
        /// writes it back.
        /// </summary>
        private Dictionary<string, string> _lastServers = new Dictionary<string, string>();
        /// <summary>
        /// When true, MainWindow_Closing stores an empty connection string, so the next constructor
        /// asks for a server again.
        /// </summary>
        private bool _changeSQLServer = false;
        /// <summary>
        /// True when the database variable rsc exists; it decides whether the simplified calendar
        /// menu items are added.
        /// </summary>
        private bool _rsc = false;
        private IDSystemProperties _systemProperties;
        /// <summary>
        /// Stays -1 when the Navstevy_Slozka variable could not be read as an int.
        /// </summary>
        private int _visitorsFolderId = -1;
        // Lowest database version the prints and exports accept (the event change columns of
        // AttendanceControl need 18).
        private int _minDBVersion = 18;
        private IDBrowser _browser;

        /// <summary>
        /// Reads the sections MainWindow_Closing writes: Language, Database (connection string and
        /// last servers) and Environment (micro reader). With no connection string stored, the
        /// server is asked for; an empty answer is reported by MainWindow_Load.
        /// </summary>
        public MainWindow(string cmdLoginName, string cmdLoginPassword)
        {
            InitializeComponent();
            _cmdLoginName = cmdLoginName;
            _cmdLoginPassword = cmdLoginPassword;

            NameValueCollection configSection = ConfigurationFile.GetSection(_database, "Language");
            LanguageDefinitionCollection languages = TranslationManager.Manager.LanguageDefinitionCollection;
            // The first defined language is the fallback. A later definition whose code equals the
            // stored Language value replaces it, and if several match, the last one wins.
            if (languages.Count > 0)
            {
                TranslationManager.Manager.ActiveLanguage = languages[0];
            }
            foreach (LanguageDefinition langDef in languages)
            {
                if (langDef.Code == configSection["Language"])
                {
                    TranslationManager.Manager.ActiveLanguage = langDef;
                }
            }
            // Translation mode is switched on in Main before this constructor runs, so these two
            // items show only when the program was started with the translate argument.
            translateToolStripMenuItem.Visible = TranslationManager.Manager.TranslationEnabled;
            translateStripButton.Visible = TranslationManager.Manager.TranslationEnabled;

            configSection = ConfigurationFile.GetSection(_database, "Database");
            // Keys are numbered in two hex digits: LastServer_00, LastServer_01, and after
            // LastServer_09 comes LastServer_0A. Reading stops at the first missing number, so the
            // entries must be contiguous, as MainWindow_Closing writes them.
            for (int i = 0; configSection[string.Format("LastServer_{0}", i.ToString("X2"))] != null; i++)
            {
                // A value like "$ServerName=SRV1$ConnectionString=Data Source=SRV1;..." splits
                // into "SRV1" and the connection string. Entries that do not split into exactly
                // two parts are skipped, and for a repeated name only the first entry is kept.
                string[] server = configSection[string.Format("LastServer_{0}", i.ToString("X2"))].Split(new string[] { "$ServerName=", "$ConnectionString=" }, StringSplitOptions.RemoveEmptyEntries);
                if (server.Length == 2 && !_lastServers.ContainsKey(server[0]))
                {
                    _lastServers.Add(server[0], server[1]);
                }
            }
            if (configSection["ConnectionString"] != null)
            {
                _database.ConnectionString = configSection["ConnectionString"];
            }
            if (_database.ConnectionString == "")
            {
                _database.ConnectionString = SelectSQLServerDlg.SelectServer1(_lastServers);
            }

            configSection = ConfigurationFile.GetSection(this, "Environment");
            int port;
            bool enabled;
            if (configSection["MicroReaderServerAddress"] != null)
            {
                _microReader.ServerAddress = configSection["MicroReaderServerAddress"];
            }
            // TryParse fails on a missing or malformed value, so the reader keeps its current port
            // and enabled flag instead of throwing.
            if (int.TryParse(configSection["MicroReaderServerPort"], out port))
            {
                _microReader.ServerPort = port;
            }
            if (bool.TryParse(configSection["MicroReaderEnabled"], out enabled))
            {
                _microReader.Enabled = enabled;
            }

            // MonthNames is indexed from zero, so month 1 reads index 0.
            toolStripStatusLabel1.Text = DateTimeFormatInfo.CurrentInfo.MonthNames[_month - 1] + " " + _year.ToString();
        }

        /// <summary>
        /// Raised on the monitor's thread when the database asks every client to exit.
        /// </summary>
        private void _msgMonitor_ExitRequested(object sender, EventArgs e)
        {
            // Form methods must run on the thread that created the form. BeginInvoke queues Close
            // onto that thread and returns without waiting.
            BeginInvoke(new MethodInvoker(Close));
        }

        private void simplifiedCalendarSelected_Click(object sender, EventArgs e)
        {
            PrintSimplifiedCalendar(true);
        }

        private void simplifiedCalendarAll_Click(object sender, EventArgs e)
        {
            PrintSimplifiedCalendar(false);
        }

        private void saveSimplifiedCalendarSelected_Click(object sender, EventArgs e)
        {
            saveSimplifiedCalendarSelected();
        }

        private void saveSimplifiedCalendarAll_Click(object sender, EventArgs e)
        {
            saveSimplifiedCalendarAll();
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main(string[] cmdLineArgs)
        {
            Application.EnableVisualStyles();
            Application.DoEvents();

            // Two arguments are taken as login name and password for an automatic login. A single
            // argument "translate", in any letter case, switches translation mode on before the
            // window is built. Any other arguments start the window with no command-line login.
            if (cmdLineArgs.Length == 2)
            {
                Application.Run(new MainWindow(cmdLineArgs[0], cmdLineArgs[1]));
            }
            else if (cmdLineArgs.Length == 1)
            {
                if (String.Compare(cmdLineArgs[0], "translate", true) == 0)
                {
                    TranslationManager.Manager.TranslationEnabled = true;
                }
                Application.Run(new MainWindow("", ""));
            }
            else
            {
                Application.Run(new MainWindow("", ""));
            }
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            toolStripProgressBar1.Visible = false;
            // Defaults used when a key is missing: a 640 by 480 window at the origin, with
            // splitter distances of 170 and 190.
            string formState = "Normal";
            int wtop = 0;
            int wleft = 0;
            int wwidth = 640;
            int wheight = 480;
            int wtree = 170;
            int wlist = 190;
            NameValueCollection configSection = ConfigurationFile.GetSection(this, "MainWindow");

            // All settings share one try block. The first value that fails to parse jumps to the
            // catch, so every setting after it keeps its default for this run.
            try
            {
                if (configSection["FormWindowState"] != null)
                {
                    formState = configSection["FormWindowState"];
                }
                if (configSection["Top"] != null)
                {
                    wtop = int.Parse(configSection["Top"]);
                    // Negative positions are raised to 0, and sizes below 640 by 480 are raised to
                    // that minimum.
                    if (wtop < 0)
                    {
                        wtop = 0;
                    }
                }
                if (configSection["Left"] != null)
                {
                    wleft = int.Parse(configSection["Left"]);
                    if (wleft < 0)
                    {
                        wleft = 0;
                    }
                }
                if (configSection["Width"] != null)
                {
                    wwidth = int.Parse(configSection["Width"]);
                    if (wwidth < 640)
                    {
                        wwidth = 640;
                    }
                }
                if (configSection["Height"] != null)
                {
                    wheight = int.Parse(configSection["Height"]);
                    if (wheight < 480)
                    {
                        wheight = 480;
                    }
                }
                // The saved rectangle must lie wholly inside one screen. For example, Left 3000 on
                // a single 1920-pixel-wide screen fails this test, and the window falls back to
                // 640 by 480 at the origin.
                Screen[] screens = Screen.AllScreens;
                Rectangle rect = new Rectangle(wleft, wtop, wwidth, wheight);
                bool contains = false;
                for (int i = 0; i < screens.Length; i++)
                {
                    if (screens[i].Bounds.Contains(rect))
                    {
                        contains = true;
                        break;
                    }
                }
                if (!contains)
                {
                    wtop = 0;
                    wleft = 0;
                    wwidth = 640;
                    wheight = 480;
                }
                if (configSection["treeView1.Width"] != null)
                {
                    wtree = int.Parse(configSection["treeView1.Width"]);
                }
                if (configSection["listView1.Width"] != null)
                {
                    wlist = int.Parse(configSection["listView1.Width"]);
                }
                if (configSection[string.Format("ExportFolder")] != null)
                {
                    _exportFolder = configSection[string.Format("ExportFolder")];
                }
                ListView list = attendanceControl1.EventsListView; ;
                for (int i = 0; i < list.Columns.Count; i++)
                {
                    // Column widths of the events list are stored under keys such as "<list
                    // name>_Column_003", with the index padded to three digits.
                    if (configSection[string.Format("{0}_Column_{1}", list.Name, i.ToString("000"))] != null)
                    {
                        list.Columns[i].Width = int.Parse(configSection[string.Format("{0}_Column_{1}", list.Name, i.ToString("000"))]);
                    }
                }
                if (configSection["CSVExport_Header"] != null)
                {
                    bool header = true;
                    if (bool.TryParse(configSection["CSVExport_Header"], out header))
                    {
                        _csvExportSetting.Header = header;
                    }
                }
                if (configSection["CSVExport_SplitChar"] != null)
                {
                    // The separator is stored as Base64 of its ASCII bytes, as MainWindow_Closing
                    // writes it, and only the first decoded character is used.
                    byte[] bsplit = Convert.FromBase64String(configSection["CSVExport_SplitChar"]);
                    string split = Encoding.ASCII.GetString(bsplit);
                    _csvExportSetting.SplitChar = split[0];
                }
                if (configSection["CSVExport_Encoding"] != null)
                {
                    int ecod = 0;
                    if (int.TryParse(configSection["CSVExport_Encoding"], out ecod))
                    {
                        // The value is a code page number. An unknown number makes GetEncoding
                        // throw, which lands in the catch below.
                        Encoding encoding = Encoding.GetEncoding(ecod);
                        _csvExportSetting.Encoding = encoding;
                    }
                }
                if (configSection["CSV_LastExportFile"] != null)
                {
                    _lastCSVExportFile = configSection["CSV_LastExportFile"];
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(rsConfigureApp + "\r\n" + exception.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Translated texts are loaded before the connection and login steps below, which show
            // messages built from the rs fields.
            LoadStrings();

            bool connected = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A missing connection string is raised as an exception, so it is reported through
                // the same message box as a failed Open.
                if (_database.ConnectionString == "")
                {
                    throw new Exception(rsNoDatabase);
                }
                else
                {
                    _database.Open();
                    // The message monitor exists only after Open succeeds, and its exit handler is
                    // attached before Start.
                    _msgMonitor = new MsgMonitor(_database);
                    _msgMonitor.ExitRequested += new EventHandler(_msgMonitor_ExitRequested);
                    _msgMonitor.Start();
                    connected = true;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Emptying the connection string means MainWindow_Closing stores an empty value,
                // so the next start asks for a server.
                _database.ConnectionString = "";
            }
            Cursor.Current = Cursors.Default;

            if (connected)
            {
                // The command-line login is tried first. If it gives no user, or none was given,
                // the login dialog is shown.
                if (_cmdLoginName != "")
                {
                    _database.LoggedInUser = _database.Login(_cmdLoginName, _cmdLoginPassword);
                }
                if (_database.LoggedInUser == null)
                {
                    LoginDlg dlg = new LoginDlg(this.Icon);
                    _database.LoggedInUser = dlg.Login(_database);
                }

                if (_database.LoggedInUser != null)
                {
                    try
                    {
                        _database.MarkLogin();
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    Text = String.Format("APS T&A - {0} ({1}.{2})", _database.LoggedInUser.ToString(), _database.Connection.DataSource, _database.Connection.Database);

                    // Users without the attendance operator right are turned away here. Because of
                    // the return, every operator check further down is true on the path that
                    // reaches it.
                    if (!_database.LoggedInUser.IsAttendanceOperator())
                    {
                        MessageBox.Show(rsNoRight, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Close();
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    bool okdb = false;
                    // A null DOCHAZKA_VERSION means the attendance extension is missing. If the
                    // operator declines to create it, okdb stays false and the else branch near
                    // the end closes the window.
                    object value = _database.ReadPromennaValue("DOCHAZKA_VERSION");
                    if (_database.LoggedInUser.IsAttendanceOperator() && value == null)
                    {
                        if (MessageBox.Show(string.Format(rsCreateDochazkaExtension, _database.Connection.DataSource), DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            ScriptLoader script = new ScriptLoader(ScriptInfo.nDochazka_v1_CreateFileName, ScriptLoader.ScriptFileTypes.Install, _database.ConnectionString);
                            script.LoadScript();
                            ProgressBox box = ProgressBox.Show(rsCreatingExtension, string.Format(rsStep, 1, script.Script.Count + 1), 0, script.Script.Count);
                            toolStripProgressBar1.Maximum = script.Script.Count + 1;
                            toolStripProgressBar1.Visible = true;
                            script.OpenConnection();
                            // Each subscript runs in its own try block. A failing step is reported
                            // and the loop goes on with the next one, and okdb becomes true
                            // however many steps failed.
                            for (int i = 0; i < script.Script.Count; i++)
                            {
                                try
                                {
                                    box.Value = i + 1;
                                    box.Prompt = string.Format(rsStep, i + 1, script.Script.Count + 1);
                                    script.ExecSubscript(i);
                                }
                                catch (Exception exc)
                                {
                                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            script.CloseConnection();
                            box.Close();
                            okdb = true;
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    else
                    {
                        okdb = true;
                    }

                    // The version is read again so that an extension created just above is seen.
                    // This single value also drives the version 3 check below.
                    value = _database.ReadPromennaValue("DOCHAZKA_VERSION");
                    // Because & binds tighter than &&, the first three tests are combined first.
                    // The int cast then runs only when value is not null.
                    if (_database.LoggedInUser.IsAttendanceOperator() & okdb & value != null && (int)value == 1)
                    {
                        if (MessageBox.Show(string.Format(rsCreateUpgradeDochazkaTo2, _database.Connection.DataSource), DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            ScriptLoader upscript = new ScriptLoader(ScriptInfo.nDochazka_v2_CreateFileName, ScriptLoader.ScriptFileTypes.Install, _database.ConnectionString);
                            upscript.LoadScript();
                            ProgressBox box = ProgressBox.Show(rsUpgradingDatabaseTo2, string.Format(rsStep, 1, upscript.Script.Count + 1), 0, upscript.Script.Count);
                            toolStripProgressBar1.Maximum = upscript.Script.Count + 1;
                            toolStripProgressBar1.Visible = true;
                            upscript.OpenConnection();
                            for (int i = 0; i < upscript.Script.Count; i++)
                            {
                                try
                                {
                                    box.Value = i + 1;
                                    box.Prompt = string.Format(rsStep, i + 1, upscript.Script.Count + 1);
                                    upscript.ExecSubscript(i);
                                }
                                catch (Exception exc)
                                {
                                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            upscript.CloseConnection();
                            box.Close();
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    if (_database.LoggedInUser.IsAttendanceOperator() & okdb & value != null && ((int)value == 1 || (int)value == 2))
                    {
                        // This prompt sits outside the version 2 branch, so the operator is asked
                        // about version 3 even after refusing version 2; it runs while the version
                        // read above equals 1 or 2.
                        if (MessageBox.Show(string.Format(rsCreateUpgradeDochazkaTo3, _database.Connection.DataSource), DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            ScriptLoader upscript = new ScriptLoader(ScriptInfo.nDochazka_v3_CreateFileName, ScriptLoader.ScriptFileTypes.Install, _database.ConnectionString);
                            upscript.LoadScript();
                            ProgressBox box = ProgressBox.Show(rsUpgradingDatabaseTo3, string.Format(rsStep, 1, upscript.Script.Count + 1), 0, upscript.Script.Count);
                            toolStripProgressBar1.Maximum = upscript.Script.Count + 1;
                            toolStripProgressBar1.Visible = true;
                            upscript.OpenConnection();
                            for (int i = 0; i < upscript.Script.Count; i++)
                            {
                                try
                                {
                                    box.Value = i + 1;
                                    box.Prompt = string.Format(rsStep, i + 1, upscript.Script.Count + 1);
                                    upscript.ExecSubscript(i);
                                }
                                catch (Exception exc)
                                {
                                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            upscript.CloseConnection();
                            box.Close();
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    // The install menu item appears only when nd4.zs lies next to the executable
                    // and the database reports that AutoTAStatusInsert support is not installed.
                    if (_database.LoggedInUser.IsAttendanceOperator() & okdb & value != null)
                    {
                        string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        char slash = Path.DirectorySeparatorChar;
                        if (File.Exists(dir + slash + "nd4.zs"))
                        {
                            if (!_database.AutoTAStatusInsertSupportInstalled())
                            {
                                instalovatRozšířeníToolStripMenuItem.Visible = true;
                            }
                        }
                    }
                    if (okdb)
                    {
                        try
                        {
                            // If loading throws, _systemProperties stays null, so the null check
                            // below shows its message and returns.
                            _systemProperties = _database.LoadSystemProperties();
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.Message, rsErrorEnding, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            Close();
                        }
                        if (_systemProperties == null)
                        {
                            MessageBox.Show(rsNoPropertySystem, rsErrorEnding, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            Close();
                            return;
                        }
                        try
                        {
                            // Casting null to int throws as well. In both cases the catch keeps -1
                            // and shows the message, and loading continues.
                            _visitorsFolderId = (int)_database.ReadPromennaValue("Navstevy_Slozka");
                        }
                        catch (Exception exception)
                        {
                            _visitorsFolderId = -1;
                            MessageBox.Show(exception.Message, rsErrorEnding, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        try
                        {
                            // Any non-null rsc value adds a separator and two "simplified
                            // calendar" items, one for selected and one for all, to seven menus.
                            // Four print menus get PrintSimplifiedCalendar(true/false), and three
                            // save menus get the two save methods. The captions are literal texts,
                            // not Translatable fields.
                            object rsc = _database.ReadPromennaValue("rsc");
                            _rsc = rsc != null;
                            if (_rsc)
                            {
                                tiskToolStripMenuItem.DropDownItems.Add("-");
                                ToolStripMenuItem time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(simplifiedCalendarSelected_Click);
                                tiskToolStripMenuItem.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(simplifiedCalendarAll_Click);
                                tiskToolStripMenuItem.DropDownItems.Add(time);

                                toolStripSplitButton2.DropDownItems.Add("-");
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(simplifiedCalendarSelected_Click);
                                toolStripSplitButton2.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(simplifiedCalendarAll_Click);
                                toolStripSplitButton2.DropDownItems.Add(time);

                                tiskToolStripMenuItem2.DropDownItems.Add("-");
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(simplifiedCalendarSelected_Click);
                                tiskToolStripMenuItem2.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(simplifiedCalendarAll_Click);
                                tiskToolStripMenuItem2.DropDownItems.Add(time);

                                toolStripSplitButton1.DropDownItems.Add("-");
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(saveSimplifiedCalendarSelected_Click);
                                toolStripSplitButton1.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(saveSimplifiedCalendarAll_Click);
                                toolStripSplitButton1.DropDownItems.Add(time);

                                uložitToolStripMenuItem1.DropDownItems.Add("-");
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(saveSimplifiedCalendarSelected_Click);
                                uložitToolStripMenuItem1.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(saveSimplifiedCalendarAll_Click);
                                uložitToolStripMenuItem1.DropDownItems.Add(time);

                                uložitToolStripMenuItem.DropDownItems.Add("-");
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(saveSimplifiedCalendarSelected_Click);
                                uložitToolStripMenuItem.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(saveSimplifiedCalendarAll_Click);
                                uložitToolStripMenuItem.DropDownItems.Add(time);

                                tiskToolStripMenuItem1.DropDownItems.Add("-");
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vybrané)");
                                time.Click += new EventHandler(simplifiedCalendarSelected_Click);
                                tiskToolStripMenuItem1.DropDownItems.Add(time);
                                time = new ToolStripMenuItem("Zjednodušený kalendář (vše)");
                                time.Click += new EventHandler(simplifiedCalendarAll_Click);
                                tiskToolStripMenuItem1.DropDownItems.Add(time);
                            }
                        }
                        catch
                        {
                        }

                        _microReader.CardLength = (byte)_systemProperties.CardLength;
                        string cstr = String.Empty;
                        // The current server is stored under its upper-case data source name, only
                        // if that key is not present. An existing entry keeps its stored
                        // connection string.
                        if (!_lastServers.TryGetValue(_database.Connection.DataSource.ToUpper(), out cstr))
                        {
                            _lastServers.Add(_database.Connection.DataSource.ToUpper(), _database.ConnectionString);
                        }

                        IDFolderCollection folders = new IDFolderCollection();
                        _database.LoadIDStromCollection(folders);
                        // Every folder starts as hideable. Only folders the user may work with are
                        // marked not hideable, by the root test below and by CreateTreeNodes.
                        foreach (IDFolder folder in folders)
                        {
                            folder.CanBeHiddenInSelriVex = true;
                        }
                        // The folder at index 0 is taken as the tree root. Image 2 marks a folder
                        // excluded from processing and is checked first, so an excluded folder
                        // stays hideable even for an administrator. Image 0 marks a folder the
                        // user is an administrator of or is assigned to, and image 1 marks any
                        // other folder.
                        List<int> assignedFolderIds = _database.GetAssignedFolders(_database.LoggedInUser);
                        int imageIndex;
                        if (folders[0].ExcludeFromTAProcessing)
                        {
                            imageIndex = 2;
                        }
                        else if (_database.LoggedInUser.IsAdministrator() || assignedFolderIds.Contains(folders[0].Id))
                        {
                            imageIndex = 0;
                            folders[0].CanBeHiddenInSelriVex = false;
                        }
                        else
                        {
                            imageIndex = 1;
                        }

                        TreeNode root = treeView1.Nodes.Add(folders[0].ToString());
                        root.ImageIndex = imageIndex;
                        root.SelectedImageIndex = imageIndex;
                        root.Tag = folders[0];

                        CreateTreeNodes(root, folders, assignedFolderIds);
                        treeView1.ExpandAll();
                        Cursor.Current = Cursors.Default;
                        CheckLicence();
                        // The saved state is applied only if it names a FormWindowState value, and
                        // never when it is Minimized, so the window does not open minimized.
                        if (Enum.IsDefined(typeof(FormWindowState), formState) &&
                            ((FormWindowState)Enum.Parse(typeof(FormWindowState), formState)) != FormWindowState.Minimized)
                        {
                            WindowState = ((FormWindowState)Enum.Parse(typeof(FormWindowState), formState));
                        }
                        // A sizable window gets the saved size and position only in the Normal
                        // state. A sizable tool window always gets them, and any other border
                        // style gets only the position.
                        if (FormBorderStyle == FormBorderStyle.Sizable)
                        {
                            if (WindowState == FormWindowState.Normal)
                            {
                                Width = wwidth;
                                Height = wheight;
                                Top = wtop;
                                Left = wleft;
                            }
                        }
                        else if (FormBorderStyle == FormBorderStyle.SizableToolWindow)
                        {
                            Width = wwidth;
                            Height = wheight;
                            Top = wtop;
                            Left = wleft;
                        }
                        else
                        {
                            Top = wtop;
                            Left = wleft;
                        }
                        splitContainer1.SplitterDistance = wtree;
                        splitContainer2.SplitterDistance = wlist;
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Runs also when MainWindow_Load closes the form early. The sections are then written from
        /// whatever the form and fields hold at that moment.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            NameValueCollection configSection = new NameValueCollection();
            configSection.Add("Top", this.Top.ToString());
            configSection.Add("Left", this.Left.ToString());
            configSection.Add("Width", this.Width.ToString());
            configSection.Add("Height", this.Height.ToString());
            configSection.Add("FormWindowState", this.WindowState.ToString());
            configSection.Add("ExportFolder", _exportFolder);

            configSection.Add("treeView1.Width", splitContainer1.SplitterDistance.ToString());
            configSection.Add("listView1.Width", splitContainer2.SplitterDistance.ToString());
            ListView list = attendanceControl1.EventsListView;
            for (int i = 0; i < list.Columns.Count; i++)
            {
                configSection.Add(string.Format("{0}_Column_{1}", list.Name, i.ToString("000")), list.Columns[i].Width.ToString());
            }
            configSection.Add("CSVExport_Header", _csvExportSetting.Header.ToString());
            // The separator goes through ASCII and then Base64, so ';' (byte 59) is stored as
            // "Ow==". A non-ASCII character is stored as '?'.
            configSection.Add("CSVExport_SplitChar", Convert.ToBase64String(Encoding.ASCII.GetBytes(new char[] { _csvExportSetting.SplitChar })));
            configSection.Add("CSVExport_Encoding", _csvExportSetting.Encoding.CodePage.ToString());
            configSection.Add("CSV_LastExportFile", _lastCSVExportFile);
            ConfigurationFile.SetSection(this, "MainWindow", configSection);

            configSection.Clear();
            if (TranslationManager.Manager.ActiveLanguage != null)
            {
                configSection.Add("Language", TranslationManager.Manager.ActiveLanguage.Code);
            }
            ConfigurationFile.SetSection(_database, "Language", configSection);

            configSection.Clear();
            if (_changeSQLServer)
            {
                configSection.Add("ConnectionString", "");
            }
            else
            {
                configSection.Add("ConnectionString", _database.ConnectionString);
            }
            // Servers are numbered from 00 in the dictionary's enumeration order. With three
            // entries the keys are LastServer_00, _01 and _02, which is the gap-free sequence the
            // constructor's loop needs.
            int i1 = 0;
            foreach (KeyValuePair<string, string> kvp in _lastServers)
            {
                configSection.Add(string.Format("LastServer_{0}", i1.ToString("X2")), string.Format("$ServerName={0}$ConnectionString={1}", kvp.Key, kvp.Value));
                i1++;
            }
            ConfigurationFile.SetSection(_database, "Database", configSection);

            configSection = new NameValueCollection();
            configSection.Add("MicroReaderServerAddress", _microReader.ServerAddress.ToString());
            configSection.Add("MicroReaderServerPort", _microReader.ServerPort.ToString());
            configSection.Add("MicroReaderEnabled", _microReader.Enabled.ToString());
            ConfigurationFile.SetSection(this, "Environment", configSection);
            // MarkLogout pairs with the MarkLogin call in MainWindow_Load. It runs only when a
            // user is logged in, and before the database is closed.
            if (_database.LoggedInUser != null)
            {
                try
                {
                    _database.MarkLogout();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            _database.Close();
        }

        #region ITranslatable Members

        /// <summary>
        /// Returns the names TranslationManager.GetNames finds on this form, minus the form's own
        /// name and six menu items.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(this.Name);
            names.Remove(this.translateToolStripMenuItem.Name);
            names.Remove(this.helpFileToolStripMenuItem.Name);
            names.Remove(this.mainWindowToolStripMenuItem.Name);
            names.Remove(this.attendanceCoreToolStripMenuItem.Name);
            names.Remove(this.attendanceControlToolStripMenuItem.Name);
            names.Remove(this.standardDialogTextsToolStripMenuItem.Name);
            return names;
        }

        /// <summary>
        /// This form's texts are loaded first. The RALLARIO manager is then switched to the
        /// language whose code matches the VallaFen.Utils active language, and its DiaText is
        /// loaded. If no code matches, the RALLARIO language is left unchanged. After that, each
        /// library's text manager and the attendance control reload their texts.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
            foreach (RALLARIO.Winform.Translations.LanguageDefinition langDef in RALLARIO.Winform.Translations.TranslationManager.Manager.LanguageDefinitionCollection)
            {
                if (langDef.Code == VallaFen.Utils.TranslationManager.Manager.ActiveLanguage.Code)
                {
                    RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguage = langDef;
                    RALLARIO.Winform.Translations.TranslationManager.LoadStrings(new RALLARIO.Winform.Translations.DiaText());
                }
            }
            DiaText.Manager.LoadStrings();
            CoreText.Manager.LoadStrings();
            KomText.Manager.LoadStrings();
            UtilsText.Manager.LoadStrings();
            _database.LoadStrings();
            PDFHelp.Manager.LoadStrings();
            attendanceControl1.LoadStrings();
        }

        #endregion

        /// <summary>
        /// Adds as children of node every folder whose Parent is the node's folder, keeping the
        /// collection's order, then recurses into each child. Each call scans the whole collection,
        /// so a tree of n folders costs about n squared comparisons. The image and hideable rules
        /// are the same as for the root.
        /// </summary>
        private void CreateTreeNodes(TreeNode node, IDFolderCollection collection, List<int> assignedFolderIds)
        {
            int imageIndex;
            for (int i = 0; i < collection.Count; i++)
            {
                if (collection[i].Parent == (node.Tag as IDFolder))
                {
                    if (collection[i].ExcludeFromTAProcessing)
                    {
                        imageIndex = 2;
                    }
                    else if (_database.LoggedInUser.IsAdministrator() || assignedFolderIds.Contains(collection[i].Id))
                    {
                        imageIndex = 0;
                        collection[i].CanBeHiddenInSelriVex = false;
                    }
                    else
                    {
                        imageIndex = 1;
                    }
                    TreeNode newNode = node.Nodes.Add(collection[i].ToString());
                    newNode.ImageIndex = imageIndex;
                    newNode.SelectedImageIndex = imageIndex;
                    newNode.Tag = collection[i];

                    CreateTreeNodes(newNode, collection, assignedFolderIds);
                }
            }
        }

        private void menuItem62_Click(object sender, EventArgs e)
        {
            TranslationManager.Manager.Translate(this);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only nodes tagged with a folder react. The person list is refreshed for that folder
            // and attendanceControl1 is cleared, so nothing from the previous selection stays in
            // it.
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag is IDFolder)
            {
                Cursor.Current = Cursors.WaitCursor;

                RefreshPersonalCardsListView(treeView1.SelectedNode.Tag as IDFolder);
                attendanceControl1.Clear();

                Cursor.Current = Cursors.Default;
            }
        }
    }
}
