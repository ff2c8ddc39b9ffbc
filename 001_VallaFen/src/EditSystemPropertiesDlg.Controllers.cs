/*
 * Handles the controller list (listView2) and its module list (listView1) in the system properties
 * dialog, plus export and printing. Selecting a controller restarts timer1, and its tick rebuilds
 * listView1 from the modules of the single selected controller. Each list row carries its
 * IDController or IDModuleDefinition in Tag, and every handler here reads its data back from those
 * Tags. CreateIPanelCfgFile writes an INI file for the selected controller into a chosen folder
 * and unpacks a zip from the program folder beside it. _lastFileName keeps the last export path so
 * the next folder dialog starts there.
 */
namespace VallaFen
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
    using System.Text;
    using ICSharpCode.SharpZipLib.Zip;
    using VallaFen.Utils;
    using VallaFen.Core;
    using VallaFen.Database;
    using SelriVex.Dialogs;
    using System.Collections.Specialized;

    public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable
    {
        public void CreateIPanelCfgFile()
        {
            // Exactly one controller must be selected; with none or several, a warning is shown
            // and nothing is written.
            if (listView2.SelectedItems.Count != 1)
            {
                MessageBox.Show(rsSelectEmpty, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            IDController c = listView2.SelectedItems[0].Tag as IDController;

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = rsSelectFolderIPanel;
            dlg.ShowNewFolderButton = true;
            try
            {
                // When no file was exported yet, the Personal folder is used as the path, and the
                // dialog starts in its parent directory. Any error here is swallowed so the dialog
                // still opens with its default folder.
                if (_lastFileName.Length == 0)
                    _lastFileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                dlg.SelectedPath = Path.GetDirectoryName(_lastFileName);
            }
            catch { }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {

                    Cursor.Current = Cursors.WaitCursor;

                    // NameValueCollection keeps insertion order for the INI sections. A repeated
                    // key is not replaced: its values are joined with commas.
                    System.Collections.Specialized.NameValueCollection mods = new System.Collections.Specialized.NameValueCollection();
                    System.Collections.Specialized.NameValueCollection alerts = new System.Collections.Specialized.NameValueCollection();

                    foreach (IDModuleDefinition id in c.Modules)
                    {
                        mods.Add(id.HWAddress.ToString(), id.Text);
                        foreach (IDSystemEvent se in id.SystemEvents)
                        {
                            // Only events with a positive alert level are exported. The key is the
                            // module address and the event id, each padded to five digits: address
                            // 12 with event 3 gives "0001200003". The value is "level,alert text".
                            if (se.AlertLevel > 0)
                                alerts.Add(string.Format("{0}{1}", id.HWAddress.ToString("00000"), se.EventID.ToString("00000")),
                                    se.AlertLevel.ToString() + "," + se.Alert);
                        }
                    }
                    ////////////// ulozit

                    StringBuilder sb = new StringBuilder();
                    sb.Append("[Modules]\r\n");
                    for (int i = 0; i < mods.Count; i++)
                        sb.Append(mods.Keys[i] + "=" + mods[mods.Keys[i]] + "\r\n");

                    sb.Append("[Alerts]\r\n");
                    for (int i = 0; i < alerts.Count; i++)
                        sb.Append(alerts.Keys[i] + "=" + alerts[alerts.Keys[i]] + "\r\n");

                    sb.Append("[Connection]\r\n");
                    // The server address and port are copied from the text boxes as typed, without
                    // validation.
                    sb.Append("ServerIPAddress=" + textBox2.Text + "\r\n");
                    sb.Append("ServerIPPort=" + textBox3.Text + "\r\n");
                    sb.Append("HWAddress=" + c.HWAddress.ToString() + "\r\n");

                    sb.Append("[UserEvents]\r\n");

                    // Each user event code is padded to two digits, so code 5 becomes
                    // "UserEvent05".
                    for (int i = 0; i < c.UserEvents.Count; i++)
                        sb.Append(string.Format("UserEvent{0}={1}\r\n", c.UserEvents[i].Code.ToString("00"), c.UserEvents[i].Description));

                    sb.Append("[Miscellaneous]\r\n");
                    sb.Append("SystemName=" + c.Name + "\r\n");

                    sb.Append("[Buttons]\r\n");
                    sb.Append("Width=120\r\n");

                    // _lastFileName is set before writing, so the next export starts its folder
                    // dialog in this folder even if the write fails.
                    _lastFileName = dlg.SelectedPath + @"\aps400iPanel.ini";

                    // Any existing file is overwritten (append is false), using the system's
                    // default ANSI code page.
                    StreamWriter fo = new StreamWriter(_lastFileName, false, System.Text.Encoding.Default, 1024);
                    fo.Write(sb);
                    fo.Close();

                    ////////////////// rozbal zip
                    ZipInputStream zip = new ZipInputStream(File.OpenRead(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\APS400iPanel.zip"));
                    ZipEntry entry = null;
                    // Every entry is written under the export folder. Forward slashes in entry
                    // names become backslashes, and any missing subfolders are created first.
                    while ((entry = zip.GetNextEntry()) != null)
                    {
                        string fileName = Path.GetDirectoryName(_lastFileName) + "\\" + entry.Name;
                        fileName = fileName.Replace("/", @"\");
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                        FileStream streamWriter = File.Create(fileName);

                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // The entry is copied in 2048-byte blocks until Read returns 0, which
                            // ends the current entry.
                            size = zip.Read(data, 0, data.Length);
                            if (size > 0)
                                streamWriter.Write(data, 0, size);
                            else
                                break;
                        }
                        streamWriter.Close();
                    }
                    zip.Close();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }


        /// <summary>
        /// Disabling and then enabling the timer restarts its interval. Rapid selection changes
        /// therefore cause one refresh after the last change instead of one refresh per change.
        /// </summary>
        private void StartRefreshTimer()
        {
            timer1.Enabled = false;
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer stops itself, so each restart gives exactly one refresh.
            timer1.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            listView1.Items.Clear();
            // With zero or several controllers selected, listView1 is left empty.
            if (listView2.SelectedItems.Count == 1)
            {
                IDController id = listView2.SelectedItems[0].Tag as IDController;
                // All rows are built first and added with one AddRange call, so the list is filled
                // in a single update.
                ListViewItem[] lvis = new ListViewItem[id.Modules.Count];

                for (int i = 0; i < lvis.Length; i++)
                {
                    IDModuleDefinition idm = id.Modules[i];

                    ListViewItem lvi = new ListViewItem(idm.HWAddress.ToString());

                    lvi.SubItems.Add(idm.Text);
                    lvi.SubItems.Add(CZTextTool.ModuleTypeNames(idm.Flags));
                    lvi.Tag = idm;
                    lvis[i] = lvi;
                }

                listView1.Items.AddRange(lvis);
            }
            Cursor.Current = Cursors.Default;
        }

        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            StartRefreshTimer();
        }

        private void listView1_DoubleClick_1(object sender, EventArgs e)
        {
            EditModule();
        }

        private void listView2_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // A new comparer is created on each click, so the list is sorted by whichever column
            // was clicked last.
            listView2.ListViewItemSorter = new ListViewItemComparer(e.Column);
            listView2.Sort();
        }

        private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
            listView1.Sort();
        }

        /// <summary>
        /// Each selected controller is asked about separately. Cancel and No both just skip that
        /// controller, and the loop goes on to the next one.
        /// </summary>
        private void DeleteController()
        {
            for (int i = 0; i < listView2.SelectedItems.Count; i++)
            {
                IDController id = (IDController)listView2.SelectedItems[i].Tag;
                DialogResult dr = MessageBox.Show(string.Format(rsDeleteModule, listView2.SelectedItems[i].SubItems[0].Text),
                    DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        List<GTCheckpoint> lstCPtu = _database.GetCheckpoints(id);
                        IDModuleDefinitionCollection idc = _database.LoadIDModuleDefinitionCollection(id);
                        foreach (IDModuleDefinition idmd in idc)
                        {
                            // Module names shown in listView1 replace the loaded names when the
                            // hardware address matches. listView1 only holds modules when a single
                            // controller is selected.
                            foreach (ListViewItem x in listView1.Items)
                            {
                                if (((IDModuleDefinition)x.Tag).HWAddress == idmd.HWAddress)
                                {
                                    idmd.Text = x.SubItems[1].Text;
                                    break;
                                }
                            }
                        }
                        // If any checkpoint belongs to this controller, each one is listed with
                        // its module, and a second confirmation is asked. Any answer other than
                        // Yes cancels this controller's removal.
                        if (lstCPtu.Count > 0)
                        {
                            string s = String.Empty;
                            foreach (GTCheckpoint cp in lstCPtu)
                            {
                                foreach (IDModuleDefinition idmd in idc)
                                {
                                    if (cp.ModuleId == idmd.HWAddress)
                                        s += ((s == String.Empty) ? String.Empty : "\r\n") + "- " + idmd.ComboBoxString + " - " + rsCheckpoint + " \"" + cp.Name + "\"";
                                }
                            }
                            s = rsCheckpointsUsedInGT + "\r\n" + s;
                            if (ExtendedMessageBox.Show(s, DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false, false, true) != DialogResult.Yes)
                                dr = DialogResult.Cancel;
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        // A database or dialog error counts as a cancel, so the row stays in the
                        // list.
                        dr = DialogResult.Cancel;
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                // Only the list row is removed here; this method writes nothing to _database.
                if (dr == DialogResult.Yes)
                {
                    listView2.Items.Remove(listView2.SelectedItems[i]);
                    // Removing the item also drops it from SelectedItems, so the index is
                    // decremented so that the next selected item is not skipped.
                    i--;
                }
            }
        }

        private void listView2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteController();
            }
            else
                if (e.KeyCode == Keys.Return)
                {
                    EditController();
                }
                else if (e.KeyCode == Keys.Insert)
                {
                    LoadConfiguration();
                }
                else if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
                {
                    foreach (ListViewItem lvi in listView2.Items)
                        lvi.Selected = true;
                }
        }

        private void EditController()
        {
            // With several controllers selected, only the first one is edited. When the edit is
            // confirmed, the controller's new name is written to column 1 of its row.
            if (listView2.SelectedItems.Count > 0)
            {
                IDController idc = listView2.SelectedItems[0].Tag as IDController;
                // The port only labels the edit dialog; a port box without a valid number shows 0.
                int port;
                int.TryParse(textBox3.Text, out port);
                if (EditControllerDlg.Edit(idc, textBox2.Text, port, false))
                {
                    listView2.SelectedItems[0].SubItems[1].Text = idc.Name;
                }
            }
        }

        private void listView2_DoubleClick(object sender, System.EventArgs e)
        {
            EditController();
        }

        private void listView2_Enter(object sender, System.EventArgs e)
        {
            // With no AcceptButton, Enter reaches listView2_KeyDown and opens the controller
            // editor instead of pressing OK.
            this.AcceptButton = null;
        }

        private void listView2_Leave(object sender, System.EventArgs e)
        {
            // Focus has left the list, so Enter presses OK again.
            this.AcceptButton = OKBtn;
        }

        private void listView1_Enter_1(object sender, System.EventArgs e)
        {
            // Same as for listView2, so Enter in the module list does not press OK.
            this.AcceptButton = null;
        }

        private void listView1_Leave_1(object sender, System.EventArgs e)
        {
            this.AcceptButton = OKBtn;
        }


        public void PrintModul(bool promptUser)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The report covers every controller in listView2, not only the selected ones.
            IDControllerCollection idcs = new IDControllerCollection();
            foreach (ListViewItem lvi in listView2.Items)
            {
                idcs.Add(lvi.Tag as IDController);
            }

            StringBuilder sb = HTMLUtils.CreateHTML(rsSystemModule, rsModuleList, HTMLUtils.CreateModuleUdalostiHtml(idcs));
            // A fixed temp file name is used, so each print overwrites the previous report. It is
            // written as UTF-16 ("unicode").
            string tmpFile = Path.GetTempPath() + "VallaFenPrnTmp.html";
            try
            {
                StreamWriter fo = new StreamWriter(tmpFile, false, System.Text.Encoding.GetEncoding("unicode"), 1024);
                fo.Write(sb);
                fo.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // The file is passed to IDBrowser for display after the write attempt, whether or not
            // the write succeeded.
            IDBrowser br = new IDBrowser();
            br.OpenFile(tmpFile);
            Cursor.Current = Cursors.Default;
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            VallaFen.PDFHelp.PDFHelp.ShowHelp(VallaFen.PDFHelp.PDFHelp.HelpFileName);
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            VallaFen.Utils.CheckVersion.FromWeb();
        }
    }
}
