/*
 * Drives the attendance main window through its own menu items for jobs that need no database: the
 * translation editor, the environment settings dialog, help without a manual, the about box and
 * the status bar count. The constructor copies four configuration sections and stores a connection
 * string. Dispose writes every copy back and resets the translation manager, so each test starts
 * from the same settings. A modal dialog is answered by a callback registered before the click
 * that opens it. Private members are read by reflection through Get.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VallaFen.Database;
using VallaFen.Utils;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using SolvaTia;
using SolvaTia.Core;
using Xunit;

namespace Enterprise.Tests.SolvaTiaProgram
{
    /// <summary>
    /// The jobs of the attendance window that need no database, run through its own menu items.
    /// The window is built as Main builds it but not shown, so MainWindow_Load (the login) never
    /// runs; a connection string is stored so the constructor does not ask for a server.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        // Sections are keyed by the sender's assembly: VallaFen.Database.* and SolvaTia.*.
        static readonly IDDatabase DatabaseKey = new IDDatabase("", false);
        /// <summary>
        /// Any object whose type lives in the window's assembly can key the SolvaTia sections; this
        /// instance's own state is never used.
        /// </summary>
        static readonly object WindowKey = new IDEventListItemSorter();
        static readonly string[] DatabaseSections = { "Database", "Language" };
        static readonly string[] WindowSections = { "Environment", "MainWindow" };
        /// <summary>
        /// Holds the section copies in the order built by the constructor: the database sections
        /// first, then the window sections. Dispose relies on that order when it reads the window
        /// ones from index DatabaseSections.Length on.
        /// </summary>
        readonly NameValueCollection[] _saved;
        readonly LanguageDefinition _addedLanguage;

        public MainWindowTests()
        {
            // Each section is copied into a new collection so the window's later writes leave the
            // copy unchanged; the result holds Database, Language, Environment and MainWindow, in
            // that order.
            _saved = DatabaseSections.Select(n => "VallaFen.Database." + n).Concat(WindowSections.Select(n => "SolvaTia." + n))
                .Select(n => new NameValueCollection(ConfigurationFile.GetSection(n))).ToArray();
            // The about test reads this value back as data source and catalog joined by a dot, and
            // the restart test expects it unchanged.
            ConfigurationFile.SetSection(DatabaseKey, "Database", new NameValueCollection { { "ConnectionString", "Data Source=127.0.0.1;Initial Catalog=TA" } });
            // The test host may run from a copy without LanguageDefinitions.xml beside it.
            if (TranslationManager.Manager.LanguageDefinitionCollection.Count == 0)
            {
                _addedLanguage = new LanguageDefinition("CS-CZ", "Čeština", "CS-CZ.xml");
                TranslationManager.Manager.LanguageDefinitionCollection.Add(_addedLanguage);
            }
        }

        /// <summary>
        /// Restores every copied section, including any the test never touched, and switches
        /// translation off after the editor test turned it on. The added language is removed only
        /// if this instance added it.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < DatabaseSections.Length; i++)
                ConfigurationFile.SetSection(DatabaseKey, DatabaseSections[i], _saved[i]);
            for (int i = 0; i < WindowSections.Length; i++)
                ConfigurationFile.SetSection(WindowKey, WindowSections[i], _saved[DatabaseSections.Length + i]);
            TranslationManager.Manager.TranslationEnabled = false;
            TranslationManager.Manager._activeLanguage = null;
            if (_addedLanguage != null)
                TranslationManager.Manager.LanguageDefinitionCollection.Remove(_addedLanguage);
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, so the
        /// call throws NullReferenceException instead of failing an assertion.
        /// </summary>
        static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void TranslationEditorRenamesTheWindowsTextsAndLeavesItsOwnMenuOut()
        {
            // Translation is switched on for this test only; Dispose switches it off again.
            TranslationManager.Manager.TranslationEnabled = true;
            DataTable offered = null;
            using (MainWindow window = new MainWindow("", ""))
            {
                ToolStripMenuItem help = Get<ToolStripMenuItem>(window, "helpToolStripMenuItem");
                string original = help.Text;
                // Registered before the click because the modal editor keeps the click from
                // returning until it closes. The answer keeps the offered table, renames the help
                // item and confirms with OK.
                Modal.Answer<RALLARIO.Winform.Translations.TranslationDlg>(dialog =>
                {
                    offered = (DataTable)dialog.Trans.DataSource;
                    // Rows are keyed by the control's current text and column 1 takes the new
                    // text; the indexer throws if no row has that key.
                    offered.Select("Key = '&Nápověda'")[0][1] = "Pomoc";
                    dialog.DialogResult = DialogResult.OK;
                });
                Get<ToolStripMenuItem>(window, "mainWindowToolStripMenuItem").PerformClick();
                try
                {
                    Assert.Equal("Pomoc", help.Text);
                    // Rows hold the texts: the translation menu is not offered, the messages are.
                    Assert.Empty(offered.Select("Key = 'Pře&klad' OR Key = 'Hlavní okno'"));
                    Assert.NotEmpty(offered.Select("Key = 'Není nastaveno připojení k databázi.'"));
                }
                finally
                {
                    // Writes the original help text back through the same save call, so the
                    // language file does not keep the test's text for later runs.
                    NameValueCollection names = window.GetNames();
                    names["helpToolStripMenuItem"] = original;
                    TranslationManager.Manager.SaveTranslate(window, names);
                }
            }
        }

        [Fact]
        public void EnvironmentSettingsAreTakenOnOkKeptOnCancelAndReadBackAtTheNextStart()
        {
            // The first answer sets values on the dialog and then cancels. The reader must stay
            // disabled, and the window must still hold the same CSV setting object, checked by
            // reference.
            using (MainWindow window = new MainWindow("", ""))
            {
                ToolStripMenuItem item = Get<ToolStripMenuItem>(window, "environmentConfigurationToolStripMenuItem");
                CSVExportSetting before = Get<CSVExportSetting>(window, "_csvExportSetting");
                Modal.Answer<EditEnvironmentCfgDlg>(dialog =>
                {
                    dialog.MicroReaderEnabled = true;
                    dialog.MicroReaderPort = 10800;
                    dialog.DialogResult = DialogResult.Cancel;
                });
                item.PerformClick();
                Assert.False(Get<MicroreaderClient>(window, "_microReader").Enabled);
                Assert.Same(before, Get<CSVExportSetting>(window, "_csvExportSetting"));

                Modal.Answer<EditEnvironmentCfgDlg>(dialog =>
                {
                    // The dialog opens with the window's current setting, whose split character is
                    // a semicolon before any change here.
                    Assert.Equal(';', dialog.CSVExportSetting.SplitChar);
                    dialog.MicroReaderEnabled = true;
                    dialog.MicroReaderAddress = "127.0.0.1";
                    dialog.MicroReaderPort = 10800;
                    // A new setting object is assigned, so after OK the window holds an instance
                    // with no header, a comma separator and UTF-8.
                    dialog.CSVExportSetting = new CSVExportSetting { Header = false, SplitChar = ',', Encoding = Encoding.UTF8 };
                    dialog.DialogResult = DialogResult.OK;
                });
                item.PerformClick();
                MicroreaderClient reader = Get<MicroreaderClient>(window, "_microReader");
                CSVExportSetting csv = Get<CSVExportSetting>(window, "_csvExportSetting");
                Assert.True(reader.Enabled);
                Assert.Equal(10800, reader.ServerPort);
                Assert.Equal(',', csv.SplitChar);
                Assert.False(csv.Header);
                // Compared by code page so that an equal encoding held as another instance also
                // passes.
                Assert.Equal(Encoding.UTF8.CodePage, csv.Encoding.CodePage);

                // The window is never shown and never closes, so its closing handler is called by
                // reflection to save the settings that the second window must read.
                window.GetType().GetMethod("MainWindow_Closing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { window, new CancelEventArgs() });
            }
            // A fresh window built from the saved configuration must come back with the reader
            // address and port and with the connection string stored by the constructor.
            using (MainWindow restarted = new MainWindow("", ""))
            {
                MicroreaderClient reader = Get<MicroreaderClient>(restarted, "_microReader");
                Assert.True(reader.Enabled);
                Assert.Equal("127.0.0.1", reader.ServerAddress);
                Assert.Equal(10800, reader.ServerPort);
                Assert.Equal("Data Source=127.0.0.1;Initial Catalog=TA", Get<IDDatabase>(restarted, "_database").ConnectionString);
            }
        }

        [Fact]
        public void HelpWithoutTheManualOffersTheDownloadAndNoDeclinesIt()
        {
            // The manual is looked for beside the window's assembly. It must be absent both before
            // and after, so answering No must not fetch it.
            string manual = Path.Combine(Path.GetDirectoryName(typeof(MainWindow).Assembly.Location), VallaFen.PDFHelp.PDFHelp.HelpFileName);
            Assert.False(File.Exists(manual));
            using (MainWindow window = new MainWindow("", ""))
            {
                string caption = null;
                // This overload picks the dialog with the IsMessageBox predicate, not by type. It
                // records the caption and answers No to the download question.
                Modal.Answer(dialog =>
                {
                    caption = dialog.Text;
                    dialog.DialogResult = DialogResult.No;
                }, MessageBoxes.IsMessageBox);
                Get<ToolStripMenuItem>(window, "uživatelskáPříručkaToolStripMenuItem").PerformClick();
                Assert.Equal("Dotaz", caption);
            }
            Assert.False(File.Exists(manual));
        }

        [Fact]
        public void AboutShowsTheVersionAndTheConfiguredDatabase()
        {
            using (MainWindow window = new MainWindow("", ""))
            {
                string[] texts = null;
                Modal.Answer<AboutDlg>(dialog =>
                {
                    // The label texts are read inside the answer, while the dialog is still open.
                    texts = dialog.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                    dialog.DialogResult = DialogResult.OK;
                });
                Get<ToolStripMenuItem>(window, "aboutToolStripMenuItem").PerformClick();
                Assert.Contains("Verze: " + typeof(MainWindow).Assembly.GetName().Version, texts);
                Assert.Contains("Databáze: 127.0.0.1.TA", texts);
            }
        }

        [Fact]
        public void StatusBarCountsPersonsWithCzechPluralForms()
        {
            using (MainWindow window = new MainWindow("", ""))
            {
                ListView list = Get<ListView>(window, "listView1");
                ToolStripStatusLabel label = Get<ToolStripStatusLabel>(window, "toolStripStatusLabel2");
                // The expected plural forms hold only for the Czech language, so the active
                // language code is checked first.
                Assert.Equal("CS-CZ", TranslationManager.Manager.ActiveLanguage.Code);
                // The counts reach every form: 1 and 21 take the first form, 3 and 24 the second,
                // and 5 and 12 the third. So 12 falls in the third form although it ends in 2, and
                // above twenty the last digit decides.
                foreach (int count in new[] { 1, 3, 5, 12, 21, 24 })
                {
                    list.Items.Clear();
                    for (int i = 0; i < count; i++)
                        list.Items.Add(i.ToString());
                    // Recomputed on each pass from the list, which now holds exactly count items.
                    window.RefreshStatusBar();
                    string expected = count == 1 || count == 21 ? "{0} osobní karta" : count == 3 || count == 24 ? "{0} osobní karty" : "{0} osobních karet";
                    Assert.Equal(string.Format(expected, count), label.Text);
                }
            }
        }
    }
}
