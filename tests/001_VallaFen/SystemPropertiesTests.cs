/*
 * Tests of the system settings dialog that reach its designer controls through reflection,
 * covering module event copy and paste, paste of foreign clipboard text, the iPanel INI export, a
 * database backup, module deletion and saving a system with ID 255. The first three build an
 * unshown dialog whose modules tab is filled by its own refresh timer. The last three open it
 * through Edit against a SqlStandIn server loaded from SQL scripts. A modal dialog blocks the
 * click that opens it, so its answer is set up before that click, by Modal.Answer or by a polling
 * timer.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using VallaFen;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using Xunit;

namespace Enterprise.Tests.VallaFenSettings
{
    public class SystemPropertiesTests
    {
        /// <summary>
        /// Looks the field up on the runtime type, public or not. A name no field has makes
        /// GetField return null, and the GetValue call then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object dlg, string name)
        {
            return (T)dlg.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(dlg);
        }

        /// <summary>
        /// A reader in system 5 at the given address with the mini Plus default events for that
        /// system and address. As the asserts below show, its event 8 starts as rsTamper and event
        /// 9 as rsDoorAjar.
        /// </summary>
        private static IDModuleDefinition Reader(int address)
        {
            IDModuleDefinition module = new IDModuleDefinition(address, 5, "Reader " + address, IDModuleDefinition.IDModuleType.Reader);
            module.SystemEvents = EditSystemPropertiesDlg.CreateAPSminiPlusSystemEventsCollection(5, address);
            return module;
        }

        /// <summary>
        /// The modules tab as the dialog fills it for the selected system.
        /// </summary>
        private static EditSystemPropertiesDlg DialogWith(params IDModuleDefinition[] modules)
        {
            EditSystemPropertiesDlg dlg = new EditSystemPropertiesDlg();
            IDController controller = new IDController(5, "System 5", 1);
            foreach (IDModuleDefinition module in modules)
                controller.Modules.Add(module);
            // Shown by the program; here only the lists get their windows, which keep the selection.
            ListView systems = Field<ListView>(dlg, "listView2");
            IntPtr handle = systems.Handle;
            handle = Field<ListView>(dlg, "listView1").Handle;
            // The controller travels in the item's Tag, and the item is selected only after both
            // lists have windows.
            systems.Items.Add(new ListViewItem("5") { Tag = controller }).Selected = true;
            // The dialog's refresh timer lists the modules of the selected system.
            DateTime end = DateTime.Now.AddSeconds(10);
            // Pumps messages so the timer can tick. It stops once every passed module is listed or
            // after 10 seconds, and then returns the dialog as it is, so a slow fill shows up
            // later as a missing list item.
            while (Field<ListView>(dlg, "listView1").Items.Count < modules.Length && DateTime.Now < end)
                Application.DoEvents();
            return dlg;
        }

        [Fact]
        public void ModuleEventsCopiedAndPastedThroughClipboard()
        {
            IDModuleDefinition source = Reader(1);
            IDModuleDefinition target = Reader(2);
            source.SystemEvents.ContainsSystemEventID(8).Description = "Sabotage";
            source.SystemEvents.ContainsSystemEventID(8).AlertLevel = 3;
            source.SystemEvents.ContainsSystemEventID(8).Alert = "Call security";
            // The clipboard then lacks event 9, which is how the paste is shown to match by ID
            // rather than replace the whole collection.
            source.SystemEvents.Remove(source.SystemEvents.ContainsSystemEventID(9));
            using (EditSystemPropertiesDlg dlg = DialogWith(source, target))
            {
                ListView modules = Field<ListView>(dlg, "listView1");
                modules.Items[0].Selected = true;
                Field<ToolStripMenuItem>(dlg, "copyToolStripMenuItem").PerformClick();

                XmlDocument copied = new XmlDocument();
                // The copied XML is read back before pasting, so a wrong count or text is caught
                // at the copy, not only at the paste.
                copied.LoadXml(Clipboard.GetText());
                IDSystemEventCollection events = new IDSystemEventCollection();
                events.LoadFromXml(copied.DocumentElement.FirstChild);
                Assert.Equal(source.SystemEvents.Count, events.Count);
                Assert.Equal("Sabotage", events.ContainsSystemEventID(8).Description);

                // Only reader 2 stays selected, so the paste goes to it alone.
                modules.Items[0].Selected = false;
                modules.Items[1].Selected = true;
                // Answers the paste's options dialog by ticking checkBox1 and checkBox2 and
                // pressing OK.
                Modal.Answer(f =>
                {
                    ((CheckBox)f.Controls.Find("checkBox1", true).Single()).Checked = true;
                    ((CheckBox)f.Controls.Find("checkBox2", true).Single()).Checked = true;
                    ((Button)f.Controls.Find("OKBtn", true).Single()).PerformClick();
                });
                Field<ToolStripMenuItem>(dlg, "pasteToolStripMenuItem").PerformClick();
            }

            IDSystemEvent pasted = target.SystemEvents.ContainsSystemEventID(8);
            Assert.Equal("Sabotage", pasted.Description);
            Assert.Equal(3, pasted.AlertLevel);
            Assert.Equal("Call security", pasted.Alert);
            // Events are matched by their ID; one the clipboard lacks keeps its own text.
            Assert.Equal(EditSystemPropertiesDlg.rsDoorAjar, target.SystemEvents.ContainsSystemEventID(9).Description);
            // The pasted event takes the target's address, 2, not the source's, 1.
            Assert.Equal(2, target.SystemEvents.ContainsSystemEventID(8).HWModule);
        }

        [Fact]
        public void PasteOfOtherClipboardTextLeavesEventsAndReportsError()
        {
            IDModuleDefinition target = Reader(2);
            // Text that is not event XML, so loading it during the paste fails.
            Clipboard.SetText("not events");
            string caption = null;
            using (EditSystemPropertiesDlg dlg = DialogWith(target))
            {
                Field<ListView>(dlg, "listView1").Items[0].Selected = true;
                Modal.Answer(f =>
                {
                    ((CheckBox)f.Controls.Find("checkBox1", true).Single()).Checked = true;
                    ((Button)f.Controls.Find("OKBtn", true).Single()).PerformClick();
                    // Set up inside the first answer, before OK is pressed, because the error box
                    // opens while the paste is still running, after the options dialog closes.
                    Modal.Answer(box =>
                    {
                        caption = box.Text;
                        box.Close();
                    });
                });
                Field<ToolStripMenuItem>(dlg, "pasteToolStripMenuItem").PerformClick();
            }

            Assert.Equal(DiaText.Dictionary[DiaText.ERROR], caption);
            // Event 8 still has its default text, so nothing was pasted.
            Assert.Equal(EditSystemPropertiesDlg.rsTamper, target.SystemEvents.ContainsSystemEventID(8).Description);
        }
        [Fact]
        public void IPanelExportWritesIniBesideUnpackedPackage()
        {
            // A unique folder for each run, so runs cannot see each other's files; it is deleted
            // in the finally block even when an assert fails.
            string folder = Path.Combine(Path.GetTempPath(), "ipanel" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The export unpacks the package beside the assembly; the runner loads a shadow copy of it.
            string package = Path.Combine(Path.GetDirectoryName(typeof(EditSystemPropertiesDlg).Assembly.Location), "APS400iPanel.zip");
            // Copied only when missing, so a later run reuses the package already beside the
            // assembly.
            if (!File.Exists(package))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "APS400iPanel.zip"), package);
            IDModuleDefinition reader = Reader(1);
            reader.SystemEvents.ContainsSystemEventID(8).AlertLevel = 3;
            reader.SystemEvents.ContainsSystemEventID(8).Alert = "Call security";
            try
            {
                using (EditSystemPropertiesDlg dlg = DialogWith(reader))
                {
                    Field<TextBox>(dlg, "textBox2").Text = "127.0.0.1";
                    Field<TextBox>(dlg, "textBox3").Text = "4001";
                    // The folder of the last export is offered again.
                    typeof(EditSystemPropertiesDlg).GetField("_lastFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dlg, Path.Combine(folder, "aps400iPanel.ini"));
                    Modal.Answer(f => ((Button)f.AcceptButton).PerformClick());
                    Field<ToolStripMenuItem>(dlg, "iPanelToolStripMenuItem").PerformClick();
                }

                string[] ini = File.ReadAllLines(Path.Combine(folder, "aps400iPanel.ini"));
                Assert.Contains("1=Reader 1", ini);
                // Only events with an alert level are listed, keyed by module and event number.
                Assert.Equal(new[] { "0000100008=3,Call security" }, ini.SkipWhile(l => l != "[Alerts]").Skip(1).TakeWhile(l => !l.StartsWith("[")));
                Assert.Contains("ServerIPAddress=127.0.0.1", ini);
                Assert.Contains("ServerIPPort=4001", ini);
                // 5 is the controller ID that DialogWith gives the system.
                Assert.Contains("HWAddress=5", ini);
                Assert.True(File.Exists(Path.Combine(folder, "README.txt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BackupIsWrittenToTheServersBackupFolder()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                EditSystemPropertiesDlg shown = null;
                // Edit shows the dialog modally; this answer sets the file name, starts the backup
                // with button3 and then closes the dialog so Edit returns.
                Modal.Answer<EditSystemPropertiesDlg>(dlg =>
                {
                    shown = dlg;
                    Field<TextBox>(dlg, "textBox4").Text = "nightly.bak";
                    // The notes (the server's folder is used; the folder can't be opened here) are answered.
                    using (new MessageBoxes())
                        Field<Button>(dlg, "button3").PerformClick();
                    dlg.Close();
                });
                EditSystemPropertiesDlg.Edit(database);
                // Edit leaves the dialog undisposed: its status timer would go on asking the server.
                shown.Dispose();

                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                {
                    connection.Open();
                    // The folder is asked from the server itself, so the check follows wherever
                    // the server writes backups.
                    string folder = (string)new SqlCommand("select cast(serverproperty('InstanceDefaultBackupPath') as nvarchar(4000))", connection).ExecuteScalar();
                    Assert.True(File.Exists(Path.Combine(folder, "nightly.bak")));
                }
            }
        }

        /// <summary>
        /// The system settings dialog as the attendance program opens it: a module of a mini Plus
        /// system deleted (answered Yes) and the dialog closed with OK.
        /// </summary>
        [Fact]
        public void DeletedModule_IsGoneFromTheDatabase()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql", "045_SelriVexGTDatabase/sql/gt.sql"))
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                database.LoggedInUser = database.Login("Administrator", "admin");
                var controller = new IDController(5, "System 5", 1);
                database.SaveIDController(controller);
                database.SaveIDModuleDefinition(new IDModuleDefinition(1, 5, "Reader 1", IDModuleDefinition.IDModuleType.Reader));
                bool deleted = false;
                Form shown = null;
                using (var boxes = new MessageBoxes())
                using (var timer = new Timer { Interval = 50, Enabled = true })
                {
                    // Each 50 ms tick takes one step and returns. It opens tabPage3 so the lists
                    // get windows, then selects the system, then the listed module and deletes it,
                    // and once deleted is set it presses OK. Forms other than the settings dialog
                    // are ignored.
                    timer.Tick += (s, e) =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        if (!(form is EditSystemPropertiesDlg))
                            return;
                        shown = form;
                        ListView systems = Field<ListView>(form, "listView2"), modules = Field<ListView>(form, "listView1");
                        if (deleted)
                            Field<Button>(form, "OKBtn").PerformClick();
                        else if (!systems.IsHandleCreated)
                            Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPage3");
                        else if (systems.SelectedItems.Count == 0)
                            systems.Items[0].Selected = true;
                        else if (modules.Items.Count > 0)
                        {
                            modules.Items[0].Selected = true;
                            deleted = true;
                            // BeginInvoke posts the click, so the delete and its confirmation run
                            // after this tick handler has returned rather than inside it.
                            form.BeginInvoke((MethodInvoker)Field<ToolStripMenuItem>(form, "deleteToolStripMenuItem1").PerformClick);
                        }
                    };
                    EditSystemPropertiesDlg.Edit(database);
                    // Edit leaves its dialog undisposed: its status timer would go on asking the stopped server.
                    shown.Dispose();

                    // The delete confirmation, formatted for one module, is the only box shown.
                    Assert.Equal(new[] { string.Format(EditSystemPropertiesDlg.rsDeleteSelectedModules, 1) }, boxes.Texts);
                }
                // Loaded anew from the database, so the deletion was saved by OK, not only removed
                // from the list.
                Assert.Empty(database.LoadIDModuleDefinitionCollection(controller));
                database.Close();
            }
        }

        /// <summary>
        /// A mini Plus system at the highest ID (255) opened in the dialog, which adds its reader's
        /// missing default events, and closed with OK.
        /// </summary>
        [Fact]
        public void SystemWithId255_IsSavedWhole()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql", "045_SelriVexGTDatabase/sql/gt.sql"))
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                database.LoggedInUser = database.Login("Administrator", "admin");
                // 255 is the highest system ID. The reader is saved without events, so any events
                // in the database afterwards come from the dialog.
                var controller = new IDController(255, "System 255", 1);
                database.SaveIDController(controller);
                var module = new IDModuleDefinition(1, 255, "Reader 1", IDModuleDefinition.IDModuleType.Reader);
                database.SaveIDModuleDefinition(module);
                EditSystemPropertiesDlg shown = null;
                using (var boxes = new MessageBoxes())
                {
                    Modal.Answer<EditSystemPropertiesDlg>(dlg =>
                    {
                        shown = dlg;
                        Field<Button>(dlg, "OKBtn").PerformClick();
                    });
                    EditSystemPropertiesDlg.Edit(database);
                    shown.Dispose();

                    // No message box means OK saved without reporting an error.
                    Assert.Empty(boxes.Texts);
                }
                // The stored count must equal the full default collection for system 255, address
                // 1.
                Assert.Equal(EditSystemPropertiesDlg.CreateAPSminiPlusSystemEventsCollection(255, 1).Count, database.LoadIDSystemEventCollection(module).Count);
                database.Close();
            }
        }
    }
}
