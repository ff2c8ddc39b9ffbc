/*
 * Runs the database schema upgrades, makes a database backup, polls a Windows service's status on
 * a background thread, supplies names and strings for translation, and handles the context-menu
 * actions for the system (controller) and module list views. The upgrade handler first checks the
 * SQL role, then offers a separate step to version 2, then chains every later step up to
 * MAXDBVERSION behind a progress box. The service poller shares _stop, _stopped, _controllerThread
 * and _nextServiceControllerRequest with code elsewhere in the form and reports only through
 * OnServiceStatusRead. Adding a system or a module picks the lowest free hardware address and
 * reopens the edit dialog until a free address is confirmed or the user cancels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using VallaFen.Dialogs;
using VallaFen.Core;
using VallaFen.Utils;
using VallaFen.Database;
using VallaFen.Komunikace;
using RALLARIO.WinForm.Utils;
using RALLARIO.Winform.Configuration;
using RALLARIO.XmlLoadSave;
using ICSharpCode.SharpZipLib.Zip;
using System.ServiceProcess;
using System.Threading;
using System.Net;
using System.Collections.Specialized;

namespace VallaFen
{
    public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable
    {
        #region Methods
        /// <summary>
        /// Upgrade button handler. Order matters: role check, optional step to version 2, enabling
        /// the backup controls, then the chained steps. A failed role check or a declined warning
        /// returns before anything is changed.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // The role check runs inside its own try so that a failed query shows the error and
            // aborts, rather than falling through to the upgrade prompts.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                String username = _database.CurrentUser();
                switch (_database.CurrentUserIsSysAdmin())
                {
                    // The role state could not be determined. The user must answer Yes to both
                    // warnings. The inner Yes reaches break and continues; any No falls through to
                    // return.
                    case VallaFen.Core.TriState.Unknown:
                        Cursor.Current = Cursors.Default;
                        if (MessageBox.Show(String.Format(rsCannotCheckIfCurrentUserIsMemberOfTheSysadminRole, username), DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)==DialogResult.Yes)
                            if (MessageBox.Show(rsUpgradeMayCauseProblems, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                break;
                        // Reached when either warning in the Unknown case is declined, so no
                        // upgrade is offered.
                        return;
                    // Same double confirmation as Unknown, but with a message saying the named
                    // user is not in the sysadmin role.
                    case VallaFen.Core.TriState.False:
                        Cursor.Current = Cursors.Default;
                        if (MessageBox.Show(String.Format(rsCurrentUserIsNotMemberOfTheSysadminRole, username), DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            if (MessageBox.Show(rsUpgradeMayCauseProblems, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                break;
                        return;
                    // Any other TriState value continues straight to the upgrade prompts without
                    // asking.
                    default:
                        Cursor.Current = Cursors.Default;
                        break;
                }
            }
            catch (Exception x)
            {
                // The cursor must be reset here because the exception may leave it at WaitCursor.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(x.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Version 2 gets its own prompt. Declining it does not stop the flow, and the prompt
            // for the later steps is still shown below.
            if (_database.Version < 2)
                if (MessageBox.Show(String.Format(rsUpgrade, 2), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    _database.UpgradeToVersion2();
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(String.Format(rsUpgradeDone, 2), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            // Refreshed here so the label reflects the version-2 step before the long chain
            // starts.
            label12.Text = _database.Version.ToString();
            // The backup path box and backup button only work from version 2 on, so they stay
            // disabled below it.
            if (_database.Version >= 2)
            {
                // The path is read from a stored variable named BACKUP_PATH. The as cast gives
                // null, and so an empty box, when the stored value is not a string.
                textBox4.Text = (_database.ReadPromennaDescription("BACKUP_PATH") as String);
                label9.Enabled = true;
                textBox4.Enabled = true;
                button3.Enabled = true;
            }

            // Each step below is guarded by a version check, so accepting this on a partly
            // upgraded database only runs the steps still missing.
            if (MessageBox.Show(String.Format(rsUpgrade, IDDatabase.MAXDBVERSION()), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Bar range is 0 to MAXDBVERSION, and it starts at step 2 because the version-2
                // step is handled above.
                ProgressBox pb = ProgressBox.Show(rsDatabaseUpgrade, String.Format(rsStep, 2, IDDatabase.MAXDBVERSION()), 0, IDDatabase.MAXDBVERSION());
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Every block follows one pattern: upgrade only if the current version is
                    // below the target, then move the bar to that number either way. On a database
                    // already at 10, steps 3 to 10 only advance the bar, and real work starts at
                    // UpgradeToVersion11.
                    if (_database.Version < 3)
                        _database.UpgradeToVersion3();
                    pb.Value = 3;
                    pb.Prompt = String.Format(rsStep, 3, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 4)
                        _database.UpgradeToVersion4();
                    pb.Value = 4;
                    pb.Prompt = String.Format(rsStep, 4, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 5)
                        _database.UpgradeToVersion5();
                    pb.Value = 5;
                    pb.Prompt = String.Format(rsStep, 5, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 6)
                        _database.UpgradeToVersion6();
                    pb.Value = 6;
                    pb.Prompt = String.Format(rsStep, 6, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 7)
                        _database.UpgradeToVersion7();
                    pb.Value = 7;
                    pb.Prompt = String.Format(rsStep, 7, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 8)
                        _database.UpgradeToVersion8();
                    pb.Value = 8;
                    pb.Prompt = String.Format(rsStep, 8, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 9)
                        _database.UpgradeToVersion9();
                    pb.Value = 9;
                    pb.Prompt = String.Format(rsStep, 9, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 10)
                        _database.UpgradeToVersion10();
                    pb.Value = 10;
                    pb.Prompt = String.Format(rsStep, 10, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 11)
                        _database.UpgradeToVersion11();
                    pb.Value = 11;
                    pb.Prompt = String.Format(rsStep, 11, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 12)
                        _database.UpgradeToVersion12();
                    pb.Value = 12;
                    pb.Prompt = String.Format(rsStep, 12, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 13)
                        _database.UpgradeToVersion13();
                    pb.Value = 13;
                    pb.Prompt = String.Format(rsStep, 13, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 14)
                        _database.UpgradeToVersion14();
                    pb.Value = 14;
                    pb.Prompt = String.Format(rsStep, 14, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 15)
                        _database.UpgradeToVersion15();
                    pb.Value = 15;
                    pb.Prompt = String.Format(rsStep, 15, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 16)
                        _database.UpgradeToVersion16();
                    pb.Value = 16;
                    pb.Prompt = String.Format(rsStep, 16, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 17)
                        _database.UpgradeToVersion17();
                    pb.Value = 17;
                    pb.Prompt = String.Format(rsStep, 17, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 18)
                        _database.UpgradeToVersion18();
                    pb.Value = 18;
                    pb.Prompt = String.Format(rsStep, 18, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 19)
                        _database.UpgradeToVersion19();
                    pb.Value = 19;
                    pb.Prompt = String.Format(rsStep, 19, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 20)
                        _database.UpgradeToVersion20();
                    pb.Value = 20;
                    pb.Prompt = String.Format(rsStep, 20, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 21)
                        _database.UpgradeToVersion21();
                    pb.Value = 21;
                    pb.Prompt = String.Format(rsStep, 21, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 22)
                        _database.UpgradeToVersion22();
                    pb.Value = 22;
                    pb.Prompt = String.Format(rsStep, 22, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 23)
                        _database.UpgradeToVersion23();
                    pb.Value = 23;
                    pb.Prompt = String.Format(rsStep, 23, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 24)
                        _database.UpgradeToVersion24();
                    pb.Value = 24;
                    pb.Prompt = String.Format(rsStep, 24, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 25)
                        _database.UpgradeToVersion25();
                    pb.Value = 25;
                    pb.Prompt = String.Format(rsStep, 25, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 26)
                        _database.UpgradeToVersion26();
                    pb.Value = 26;
                    pb.Prompt = String.Format(rsStep, 26, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 27)
                        _database.UpgradeToVersion27();
                    pb.Value = 27;
                    pb.Prompt = String.Format(rsStep, 27, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 28)
                        _database.UpgradeToVersion28();
                    pb.Value = 28;
                    pb.Prompt = String.Format(rsStep, 28, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 29)
                        _database.UpgradeToVersion29();
                    pb.Value = 29;
                    pb.Prompt = String.Format(rsStep, 29, IDDatabase.MAXDBVERSION());
                    if (_database.Version < 30)
                        _database.UpgradeToVersion30();
                    pb.Value = 30;
                    pb.Prompt = String.Format(rsStep, 30, IDDatabase.MAXDBVERSION());
                    if (_database.Version < 31)
                        _database.UpgradeToVersion31();
                    pb.Value = 31;
                    pb.Prompt = String.Format(rsStep, 31, IDDatabase.MAXDBVERSION());
                    if (_database.Version < 32)
                        _database.UpgradeToVersion32();
                    pb.Value = 32;
                    pb.Prompt = String.Format(rsStep, 32, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 33)
                        _database.UpgradeToVersion33();
                    pb.Value = 33;
                    pb.Prompt = String.Format(rsStep, 33, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 34)
                        _database.UpgradeToVersion34();
                    pb.Value = 34;
                    pb.Prompt = String.Format(rsStep, 34, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 35)
                        _database.UpgradeToVersion35();
                    pb.Value = 35;
                    pb.Prompt = String.Format(rsStep, 35, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 36)
                        _database.UpgradeToVersion36();
                    pb.Value = 36;
                    pb.Prompt = String.Format(rsStep, 36, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 37)
                        _database.UpgradeToVersion37();
                    pb.Value = 37;
                    pb.Prompt = String.Format(rsStep, 37, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 38)
                        _database.UpgradeToVersion38();
                    pb.Value = 38;
                    pb.Prompt = String.Format(rsStep, 38, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 39)
                        _database.UpgradeToVersion39();
                    pb.Value = 39;
                    pb.Prompt = String.Format(rsStep, 39, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 40)
                        _database.UpgradeToVersion40();
                    pb.Value = 40;
                    pb.Prompt = String.Format(rsStep, 40, IDDatabase.MAXDBVERSION());

                    if (_database.Version < 41)
                        _database.UpgradeToVersion41();
                    pb.Value = 41;
                    pb.Prompt = String.Format(rsStep, 41, IDDatabase.MAXDBVERSION());

                    // Enabled only after every step has returned without throwing.
                    groupBox6.Enabled = true;

                    // The progress box is closed before the completion message so the message is
                    // not hidden behind it.
                    pb.Close();
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(String.Format(rsUpgradeDone, IDDatabase.MAXDBVERSION()), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception x)
                {
                    // A throwing step skips all later ones. The label refresh after the catch then
                    // shows whatever version the database reports.
                    pb.Close();
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(x.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Updated on every path, including a declined prompt or a failed step.
            label12.Text = _database.Version.ToString();
            // The button is disabled only at exactly MAXDBVERSION, so it stays available while any
            // step remains.
            if (_database.Version == IDDatabase.MAXDBVERSION())
                button4.Enabled = false;
        }

        /// <summary>
        /// Backup button handler. The server writes the backup into its own backup folder, using
        /// only the file name typed in textBox4.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            try
            {
                TF.Datatabase.ConnectionString dbConnection = new TF.Datatabase.ConnectionString();
                // If the stored connection string cannot be parsed, the handler does nothing and
                // shows no message.
                if (TF.Datatabase.ConnectionString.TryParse(_database.ConnectionString, out dbConnection))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Asks the server for its backup folder. The path is on the server's file
                    // system, not necessarily on this machine.
                    String saveAsPath = TF.Datatabase.SqlServerHelper.GetBackupPath(dbConnection);
                    // Drops any directory part the user typed. For example, C:\x\db.bak becomes
                    // db.bak, because the folder always comes from the server.
                    String onlyFileName = Path.GetFileName(textBox4.Text);

                    // Decides both which notice is shown and whether the folder is opened
                    // afterwards.
                    bool server_instance_local = TF.Datatabase.SqlServerHelper.IsLocalServer(dbConnection);

                    Cursor.Current = Cursors.Default;

                    if (!server_instance_local)
                    {
                        // The server name may carry an instance suffix. HOST\INSTANCE is cut to
                        // HOST so the message names only the machine.
                        String ipAddress = dbConnection.ServerName;

                        if (ipAddress.Contains(@"\"))
                            ipAddress = dbConnection.ServerName.Split(@"\".ToCharArray())[0];

                        // Tells the user the file will land in the backup folder on the remote
                        // machine, not on this one.
                        MessageBox.Show(String.Format(rsServerIsRemote, ipAddress, "\r\n" + saveAsPath + "\\" + onlyFileName), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Shows the default-folder notice unless the file name equals the server's
                        // backup path.
                        if (onlyFileName != saveAsPath)
                            MessageBox.Show(String.Format(rsBackupWillBeSavedToTheDefaultBackupFolder, "\r\n" + saveAsPath + "\\" + onlyFileName), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    // Only the bare file name is passed, matching the folder the user was just
                    // told about.
                    _database.BackupDatabase(onlyFileName);
                    Cursor.Current = Cursors.Default;

                    if (server_instance_local) //open local backup folder
                    {
                        // Opened in the shell only for a local server, because only then is the
                        // server's backup path reachable here.
                        System.Diagnostics.Process.Start(saveAsPath);
                    }

                    // Refreshes the displayed server details after the backup.
                    RefreshSqlServerDetails();


                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Body of the service-status thread. It loops every 50 ms but queries the service only
        /// once _serviceControllerRequestInterval has passed. Each result or error is delivered as
        /// a string through OnServiceStatusRead.
        /// </summary>
        private void ControllerLoop()
        {
            while (_controllerThread.IsAlive)
            {
                try
                {
                    // Throttle: most passes only sleep and test the stop flags.
                    if (DateTime.Now > _nextServiceControllerRequest)
                    {
                        // The next request time is set before the query, so a failing query is
                        // still retried only after the full interval.
                        _nextServiceControllerRequest = DateTime.Now.AddMilliseconds(_serviceControllerRequestInterval);

                        // textBox2 must hold an IP address. Any other text makes IPAddress.Parse
                        // throw, and that message goes out through the catch as the status.
                        IPHostEntry ipHostEntry = Dns.GetHostEntry(IPAddress.Parse(textBox2.Text));
                        // Default of '.' is overwritten by both branches below.
                        String otherMachineName = ".";
                        // When the address resolves to localhost, the local machine name is used
                        // instead of the literal name localhost.
                        if (String.Compare(ipHostEntry.HostName, "localhost", true) != 0)
                        {
                            otherMachineName = ipHostEntry.HostName;
                        }
                        else
                            otherMachineName = Environment.MachineName;

                        // The service name is fixed. Only the target machine varies.
                        ServiceController sc = new ServiceController("APS400nServerService", otherMachineName);

                        // A result read after a stop request is not reported.
                        if (!_stop)
                        {
                            if (OnServiceStatusRead != null)
                                OnServiceStatusRead(this, sc.Status.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported as the status text itself, even after a stop was
                    // requested.
                    if (OnServiceStatusRead != null)
                        OnServiceStatusRead(this, ex.Message);
                }

                // The short sleep keeps the loop from spinning while it waits for the next request
                // time or a stop.
                Thread.Sleep(50);
                // Leaves the loop when a stop is requested or another thread has cleared the
                // thread field.
                if (_stop || _controllerThread == null)
                    break;
            }

            // Clearing the field and setting _stopped tell the form the loop has ended.
            _controllerThread = null;
            _stopped = true;
            // A null sender with an empty string marks the end of polling for the event handlers.
            if (OnServiceStatusRead != null)
                OnServiceStatusRead(null, String.Empty);
        }

        #region Translation
        /// <summary>
        /// Removes controls from the translation list: OK, Cancel, the help button and label12 get
        /// their text in code in this file, and the other removed labels are left out of
        /// translation too.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection col = TranslationManager.GetNames(this);
            col.Remove(OKBtn.Name);
            col.Remove(CancelBtn.Name);

            col.Remove(button2.Name);

            col.Remove(label8.Name);
            col.Remove(label12.Name);
            col.Remove(label16.Name);
            col.Remove(label28.Name);
            col.Remove(label30.Name);
            col.Remove(label31.Name);
            col.Remove(labelArchiveReadingStatisticsReadinData.Name);
            return col;
        }
        /// <summary>
        /// Re-applies translated texts. The reminder combo is rebuilt with translated captions and
        /// its selection is kept across the rebuild.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
            OKBtn.Text = DiaText.Dictionary[DiaText.OK];
            CancelBtn.Text = DiaText.Dictionary[DiaText.STORNO];
            button2.Text = DiaText.Dictionary[DiaText.HELP];

            // reminder combo
            int selected = 7;
            // Holds the value of a number the user typed into the combo text.
            int val = 0;
            // The current selection is kept as a key, either from the chosen preset or from a
            // typed number, so it survives clearing the items. It falls back to 7 otherwise.
            if (comboBoxReminder.SelectedItem is KeyValuePair<Int32, String>)
            {
                selected = ((KeyValuePair<Int32, String>)(comboBoxReminder.SelectedItem)).Key;
            }
            else if (Int32.TryParse(comboBoxReminder.Text, out val))
            {
                selected = val;
            }

            // The preset captions are language dependent, so all items are recreated.
            comboBoxReminder.Items.Clear();

            comboBoxReminder.Items.Add(new KeyValuePair<Int32, String>(0, rsNever));
            comboBoxReminder.Items.Add(new KeyValuePair<Int32, String>(1, rs1Day));
            comboBoxReminder.Items.Add(new KeyValuePair<Int32, String>(7, rs7Days));
            comboBoxReminder.Items.Add(new KeyValuePair<Int32, String>(14, rs14Days));
            comboBoxReminder.Items.Add(new KeyValuePair<Int32, String>(30, rs30Days));
            // Shows the translated Value text while the Key carries the number of days.
            comboBoxReminder.DisplayMember = "Value";

            // Restores the selection by key. For example, a saved 14 reselects the rs14Days item.
            foreach (KeyValuePair<Int32, String> kvp in comboBoxReminder.Items)
            {
                if (kvp.Key == selected)
                {
                    comboBoxReminder.SelectedItem = kvp;
                    break;
                }
            }

            // A key with no preset, such as a typed 3, is put back as plain text so the custom
            // value is not lost.
            if (comboBoxReminder.SelectedItem == null)
            {
                comboBoxReminder.Text = selected.ToString();
            }

            // The link area is reset to the full text, because the translated text length may
            // differ.
            LinkArea link = new LinkArea(0, linkLabel1.Text.Length);
            linkLabel1.LinkArea = link;
        }
        #endregion

        /// <summary>
        /// Alt+T on the OK button opens the translator for this form, but only when translation is
        /// enabled.
        /// </summary>
        private void OKBtn_KeyDown(object sender, KeyEventArgs e)
        {
            if (TranslationManager.Manager.TranslationEnabled && e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditController();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteController();
        }

        private void loadConfigurationFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

        private void iPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateIPanelCfgFile();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintModul(true);
        }

        /// <summary>
        /// Adds a system. Addresses 1 to 255 are allowed, and the lowest unused one is proposed. If
        /// 1, 2 and 4 are taken, the default is 3.
        /// </summary>
        private void newSystemToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            List<int> ids = new List<int>();
            for (int i = 1; i <= 255; i++)
                ids.Add(i);

            foreach (ListViewItem lvi in listView2.Items)
            {
                ids.Remove((lvi.Tag as IDController).HWAddress);
            }

            if (ids.Count > 0)
            {
                bool exit = false;
                int port;
                // A port that fails to parse becomes 0.
                int.TryParse(textBox3.Text, out port);
                // Created with flags 1. The context menu allows adding modules only to controllers
                // with flags 1.
                IDController ctrl = new IDController(ids[0], rsAPSMiniPlus + " (" + ids[0].ToString() + ")", 1);
                // The dialog reopens until the chosen address is free or the user cancels. A
                // cancel adds nothing.
                while (!exit)
                {
                    if (EditControllerDlg.Edit(ctrl, textBox2.Text, port, true))
                    {
                        // ids holds only free addresses, so this rejects a changed address that is
                        // already in use.
                        if (ids.Contains(ctrl.HWAddress))
                        {
                            exit = true;
                            ListViewItem lvi = new ListViewItem(ctrl.HWAddress.ToString());
                            lvi.SubItems.Add(ctrl.Name);
                            lvi.SubItems.Add(rsAPSMiniPlus);
                            lvi.Tag = ctrl;
                            listView2.Items.Add(lvi);
                        }
                        else
                        {
                            // exit stays false, so the dialog is shown again with the user's edits
                            // kept in ctrl.
                            MessageBox.Show(rsDuplicateSystemID, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            exit = false;
                        }
                    }
                    else
                        exit = true;
                }
            }
            else
                MessageBox.Show(rsTooManySystems, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void propertiesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            EditModule();
        }

        private void printToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            PrintModul(true);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySystemEvents();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteSystemEvents();
        }

        /// <summary>
        /// Copy needs exactly one selected module. Paste is enabled only if the clipboard text is
        /// XML whose root's first child loads into at least one system event. Any failure while
        /// parsing leaves paste disabled.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            copyToolStripMenuItem.Enabled = listView1.SelectedItems.Count == 1;

            bool enablePaste = false;
            try
            {
                IDataObject data = Clipboard.GetDataObject();
                if (data.GetDataPresent(DataFormats.Text))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external entities and DTDs named in the clipboard XML are
                    // not fetched.
                    doc.XmlResolver = null;
                    doc.LoadXml((String)data.GetData(DataFormats.Text));
                    IDSystemEventCollection col = new IDSystemEventCollection();
                    col.LoadFromXml(doc.DocumentElement.FirstChild);
                    if (col.Count > 0)
                        enablePaste = true;
                }
            }
            catch
            { }

            pasteToolStripMenuItem.Enabled = enablePaste;

            if (listView2.SelectedItems.Count == 1)
            {
                // New module is offered only for a single selected controller with flags 1.
                // Deleting also needs at least one selected module.
                newModuleToolStripMenuItem.Enabled = (listView2.SelectedItems[0].Tag as IDController).Flags == 1;
                deleteToolStripMenuItem1.Enabled = newModuleToolStripMenuItem.Enabled && listView1.SelectedItems.Count > 0;
            }
            else
            {
                newModuleToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem1.Enabled = false;
            }
        }

        /// <summary>
        /// Adds a module to the selected controller. Module addresses 1 to 32 are allowed, and the
        /// lowest unused one is proposed. It does nothing unless exactly one controller with flags
        /// 1 is selected.
        /// </summary>
        private void NewModule()
        {
            if (listView2.SelectedItems.Count == 1)
            {
                IDController parentController = listView2.SelectedItems[0].Tag as IDController;

                if (parentController.Flags == 1)
                {
                    List<int> ids = new List<int>();
                    for (int i = 0; i < 32; i++)
                        ids.Add(i + 1);

                    foreach (ListViewItem lvi in listView1.Items)
                    {
                        ids.Remove((lvi.Tag as IDModuleDefinition).HWAddress);
                    }

                    if (ids.Count > 0)
                    {
                        // Created as a reader with a default name that includes the proposed
                        // address.
                        IDModuleDefinition modDef = new IDModuleDefinition(ids[0], parentController.HWAddress, "APS mini Plus Reader (" + ids[0].ToString() + ")", IDModuleDefinition.IDModuleType.Reader);

                        // Default system events are built for the proposed controller and address
                        // before the dialog opens.
                        modDef.SystemEvents = CreateAPSminiPlusSystemEventsCollection(modDef.HWController, modDef.HWAddress);

                        bool exit = false;
                        while (!exit)
                        {
                            // Unlike the system case, choosing an address already in use shows no
                            // message. The dialog simply opens again.
                            if (EditModuleDefinitionDlg.Edit(modDef, parentController.Flags == 1))
                            {
                                if (ids.Contains(modDef.HWAddress))
                                {
                                    exit = true;

                                    // The address may have been changed in the dialog, so each
                                    // event is re-pointed at the final module address.
                                    foreach (IDSystemEvent sysEvt in modDef.SystemEvents)
                                        sysEvt.HWModule = modDef.HWAddress;

                                    // Added both to the controller's module list and to the list
                                    // view, so the two stay in step.
                                    parentController.Modules.Add(modDef);

                                    ListViewItem lvi = new ListViewItem(modDef.HWAddress.ToString());
                                    lvi.SubItems.Add(modDef.Text);
                                    lvi.SubItems.Add(CZTextTool.ModuleTypeNames(modDef.Flags));
                                    lvi.Tag = modDef;
                                    listView1.Items.Add(lvi);
                                }
                            }
                            else
                                exit = true;
                        }
                    }
                    else
                        MessageBox.Show(rsTooManyModules, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void newModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewModule();
        }

        #endregion



    }
}
