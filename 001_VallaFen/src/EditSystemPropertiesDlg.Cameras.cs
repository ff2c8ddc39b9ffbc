/*
 * Dialog logic for editing the system settings: it imports readers from a server configuration
 * file and deletes modules, edits an in-memory list of cameras, rewrites the card bytes of all
 * persons, and shows server status, card counts and monthly archive statistics. Most handlers work
 * only on list view items whose Tag holds the underlying controller, module, camera or statistic
 * object, so changes reach those objects and not the database unless a database call is made.
 * Camera editing shares the _selectedCamera field: the text box handlers write into it only while
 * it is set, and the selection handler clears it while it fills the boxes. Background work crosses
 * threads in two places: a controller thread started when the form is shown reports status through
 * OnServiceStatusRead, which marshals itself onto the UI thread, and backgroundWorker1 reads or
 * deletes archive statistics, with RunWorkerCompleted filling the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Net.Sockets;

using System.Xml;
using System.Xml.XPath;
using SelriVex.Dialogs;
using VallaFen.Utils;
using VallaFen.Database;
using VallaFen.Core;

namespace VallaFen
{
    public partial class EditSystemPropertiesDlg : Form, VallaFen.Utils.ITranslatable
    {
        /// <summary>
        /// Deletes the selected modules of the selected controller after one or two confirmations,
        /// and only for a controller whose Flags is 1. It reads the controller's checkpoints and
        /// module definitions from the database first, then warns about every checkpoint whose
        /// ModuleId matches any module of that controller, not only the selected ones.
        /// </summary>
        private void DeleteModule()
        {
            if ((listView2.SelectedItems.Count > 0) && (listView1.SelectedItems.Count > 0))
            {
                // Only the first selected controller is used, even when several are selected.
                IDController ctl = listView2.SelectedItems[0].Tag as IDController;
                if (ctl.Flags != 1) // Only mini Plus client
                    return;
                // Button2 makes No the default, so pressing Enter cancels; the count in the
                // question is the number of selected modules.
                if (MessageBox.Show(string.Format(rsDeleteSelectedModules, listView1.SelectedItems.Count), DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
                List<GTCheckpoint> checkpoints;
                IDModuleDefinitionCollection moduleDefinitionCollection;
                try
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // Both database reads happen before anything is removed, so a failure here
                    // returns with the lists and the controller unchanged.
                    checkpoints = _database.GetCheckpoints(ctl);
                    moduleDefinitionCollection = _database.LoadIDModuleDefinitionCollection(ctl);
                    // Copies the names shown in the list (second column) onto the freshly loaded
                    // definitions with the same HWAddress, so the warning shows names edited in
                    // this dialog and not yet saved.
                    foreach (IDModuleDefinition IDM in moduleDefinitionCollection)
                    {
                        foreach (ListViewItem LVI in listView1.Items)
                        {
                            if ((LVI.Tag as IDModuleDefinition).HWAddress == IDM.HWAddress)
                            {
                                IDM.Text = LVI.SubItems[1].Text;
                                break;
                            }
                        }
                    }
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception exc)
                {
                    // The cursor is reset on this path too, because the return skips the reset in
                    // the try block.
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Collects one line per matching checkpoint; the first line has no leading line
                // break and each later one is joined with CRLF.
                string check_points = string.Empty;

                if (checkpoints.Count > 0)
                {
                    foreach (GTCheckpoint gtc in checkpoints)
                    {
                        foreach (IDModuleDefinition IDM in moduleDefinitionCollection)
                        {
                            if (gtc.ModuleId == IDM.HWAddress)
                            {
                                // With matches on modules A and B, the result is "- A -
                                // <rsCheckpoint> "X"" followed by CRLF and "- B - <rsCheckpoint>
                                // "Y"".
                                check_points = ((check_points != string.Empty) ? string.Concat(check_points, "\r\n- ", IDM.ComboBoxString, " - ", rsCheckpoint, " \"", gtc.Name, "\"") : string.Concat("- ", IDM.ComboBoxString, " - ", rsCheckpoint, " \"", gtc.Name, "\""));
                            }
                        }
                    }
                }
                // The second confirmation, with the checkpoint list under the
                // rsCheckpointsUsedInGT heading, appears only when at least one checkpoint
                // matched.
                if (check_points != string.Empty)
                {
                    check_points = rsCheckpointsUsedInGT + "\r\n" + check_points;
                    if (ExtendedMessageBox.Show(check_points, DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false, false, true) != DialogResult.Yes)
                        return;
                }

                // Each pass removes the first selected item. The module is taken from its Tag
                // before the item is removed, because afterwards SelectedItems[0] is the next
                // item. Only the in-memory controller and the list change here.
                while (listView1.SelectedItems.Count > 0)
                {
                    ctl.Modules.Remove(listView1.SelectedItems[0].Tag as IDModuleDefinition);
                    listView1.Items.Remove(listView1.SelectedItems[0]);
                }
            }
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteModule();
        }

        /// <summary>
        /// Imports reader modules from the server configuration file under the common application
        /// data folder. Each device element with the reader name and integer SystemID and HWAddress
        /// attributes becomes a module definition. It is then attached to a controller with the
        /// same address, and such a controller is created with Flags 1 when the list has none.
        /// </summary>
        private void zKonfiguraceNServeruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            XmlDocument xd = new XmlDocument();
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\" + @"BRASADEX\APS400nServer.Net";
            // The folder is created even though a missing file ends the import just below.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            path += @"\" + @"APS400Server.config";

            if (!File.Exists(path))
            {
                MessageBox.Show(rsnServerConfigurationFileNotFound, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            List<IDModuleDefinition> l_miniPlusLogPlaces = new List<IDModuleDefinition>();

            XmlDocument myConfig = new XmlDocument();

            // The finally block restores the cursor on every exit from the try, including the
            // return in the catch.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                myConfig.Load(path);

                // Only direct children of the root element are searched, and element names are
                // compared without regard to case.
                foreach (XmlNode xDoc in myConfig.DocumentElement.ChildNodes)
                {
                    if (string.Compare(xDoc.Name, "Devices", true) == 0)
                    {
                        foreach (XmlNode xDevice in xDoc.ChildNodes)
                        {
                            // A device without a SystemID or HWAddress attribute, or with a value
                            // that is not an integer, is skipped without a message.
                            if ((string.Compare(xDevice.Name, "APSminiPlusReader", true) == 0) && (xDevice.Attributes["SystemID"] != null))
                            {
                                int perifSN = 0;
                                if (int.TryParse(xDevice.Attributes["SystemID"].Value, out perifSN))
                                {
                                    if (xDevice.Attributes["HWAddress"] != null)
                                    {
                                        int readerSN = 0;
                                        if (int.TryParse(xDevice.Attributes["HWAddress"].Value, out readerSN))
                                        {
                                            // The reader number from HWAddress and the system
                                            // number from SystemID go into the definition. Its
                                            // display text is built from the reader number, so
                                            // HWAddress 3 gives "APS mini Plus Reader (3)".
                                            l_miniPlusLogPlaces.Add(new IDModuleDefinition(readerSN, perifSN, "APS mini Plus Reader (" + readerSN + ")", IDModuleDefinition.IDModuleType.Reader));
                                        }
                                    }
                                }
                            }

                        }
                        // The break stops after the first Devices element, so any later one is
                        // ignored.
                        break;
                    }
                }
                foreach (IDModuleDefinition idmd in l_miniPlusLogPlaces)
                {
                    ListViewItem controllerItem = null;
                    // Finds the controller row whose controller HWAddress equals the module's
                    // HWController.
                    foreach (ListViewItem li in listView2.Items)
                    {
                        if ((li.Tag as IDController).HWAddress == idmd.HWController)
                        {
                            controllerItem = li;
                            break;
                        }
                    }
                    if (controllerItem == null)
                    {
                        // A new controller gets Flags 1, the value DeleteModule requires, and a
                        // name such as "<rsAPSMiniPlus> (5)" for address 5.
                        IDController controller = new IDController(idmd.HWController, string.Format("{0} ({1})", rsAPSMiniPlus, idmd.HWController), 1);
                        controllerItem = new ListViewItem(controller.HWAddress.ToString());
                        controllerItem.SubItems.Add(controller.Name);
                        controllerItem.SubItems.Add(rsAPSMiniPlus);
                        controllerItem.Tag = controller;
                        listView2.Items.Add(controllerItem);
                    }

                    // Looks for a module with the same HWAddress already on the controller.
                    IDModuleDefinition moduleDefinition = null;
                    IDController idContoller = (controllerItem.Tag as IDController);
                    foreach (IDModuleDefinition md in idContoller.Modules)
                    {
                        if (md.HWAddress == idmd.HWAddress)
                        {
                            moduleDefinition = md;
                            break;
                        }
                    }
                    // Modules already present are kept as they are, so importing the same file
                    // twice adds no duplicates; only new modules get a system events collection
                    // for their controller and address.
                    if (moduleDefinition == null)
                    {
                        idmd.SystemEvents = CreateAPSminiPlusSystemEventsCollection(idmd.HWController, idmd.HWAddress);
                        (controllerItem.Tag as IDController).Modules.Add(idmd);
                    }
                }

                // The refresh timer is started only after the whole import succeeds; any exception
                // skips it.
                StartRefreshTimer();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

        }

        

        /// <summary>
        /// Adds a camera named rsNewCamera with an empty image link column. It makes it the only
        /// selection, which loads it into the editor through listView3_SelectedIndexChanged, then
        /// scrolls to it and focuses the name box so it can be renamed at once.
        /// </summary>
        private void NewCamera()
        {
            Camera c = new Camera();
            c.Name = rsNewCamera;
            ListViewItem lvi = new ListViewItem(c.Name);
            lvi.SubItems.Add(string.Empty);
            lvi.Tag = c;
            listView3.Items.Add(lvi);
            listView3.SelectedItems.Clear();
            lvi.Selected = true;
            listView3.EnsureVisible(lvi.Index);
            cameraNameTextBox.Select();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewCamera();
        }

        /// <summary>
        /// Loads the single selected camera into the editor fields. Any other selection count (none
        /// or several) clears the fields and disables the editor panel.
        /// </summary>
        private void listView3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView3.SelectedItems.Count == 1)
            {
                // Reselecting the camera already being edited reloads nothing.
                if (_selectedCamera != listView3.SelectedItems[0].Tag)
                {
                    // Cleared before the boxes are filled, so their TextChanged handlers, which
                    // write only while _selectedCamera is set, do not copy values back into a
                    // camera.
                    _selectedCamera = null;
                    // Each newly selected camera starts with its password hidden.
                    cameraUserPasswordTextBox.UseSystemPasswordChar = true;
                    cameraShowPasswordCharactersCheckBox.Checked = false;
                    Camera c = listView3.SelectedItems[0].Tag as Camera;
                    cameraNameTextBox.Text = c.Name;
                    cameraImageURLTextBox.Text = c.ImageLink;
                    cameraUserNameTextBox.Text = c.UserName;
                    cameraUserPasswordTextBox.Text = c.Password;
                    cameraRequestTimeoutTextBox.Text = c.RequestTimeout.ToString();

                    cameraShootingModeCheckBox.Checked = c.ContinuousShooting;

                    splitContainer1.Panel2.Enabled = true;
                    // Set only after all fields hold this camera's values; from now on edits in
                    // the boxes go into this camera.
                    _selectedCamera = c;
                    // The subscription keeps this camera's list row in step with edits to its name
                    // and image link.
                    _selectedCamera.OnHWDescriptionChanged += new EventHandler(Camera_OnHWDescriptionChanged);
                }
            }
            else
            {
                if (_selectedCamera != null)
                {
                    // Removing a new delegate instance works because delegates for the same target
                    // and method compare equal.
                    _selectedCamera.OnHWDescriptionChanged -= new EventHandler(Camera_OnHWDescriptionChanged);
                }

                _selectedCamera = null;
                cameraPictureBox.Image = null;
                cameraNameTextBox.Text = string.Empty;
                cameraImageURLTextBox.Text = string.Empty;
                cameraUserNameTextBox.Text = string.Empty;
                cameraUserPasswordTextBox.Text = string.Empty;
                cameraRequestTimeoutTextBox.Text = string.Empty;
                cameraShootingModeCheckBox.Checked = false;
                splitContainer1.Panel2.Enabled = false;
            }
        }

        /// <summary>
        /// Updates the row whose Tag is the camera raising the event, copying its name and image
        /// link into the two columns.
        /// </summary>
        private void Camera_OnHWDescriptionChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                foreach (ListViewItem i in listView3.Items)
                {
                    if (i.Tag == sender)
                    {
                        i.Text = (sender as Camera).Name;
                        i.SubItems[1].Text = (sender as Camera).ImageLink;
                    }
                }
            }
        }

        /// <summary>
        /// Checked shows the password as plain text; unchecked masks it again.
        /// </summary>
        private void cameraShowPasswordCharactersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (cameraShowPasswordCharactersCheckBox.Checked)
            {
                cameraUserPasswordTextBox.UseSystemPasswordChar = false;
            }
            else
            {
                cameraUserPasswordTextBox.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// The next four handlers copy the box text into the camera being edited and do nothing
        /// while the editor is being filled.
        /// </summary>
        private void cameraNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                _selectedCamera.Name = cameraNameTextBox.Text;
            }
        }

        private void cameraImageURLTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                _selectedCamera.ImageLink = cameraImageURLTextBox.Text;
            }
        }

        private void cameraUserNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                _selectedCamera.UserName = cameraUserNameTextBox.Text;
            }
        }

        private void cameraUserPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                _selectedCamera.Password = cameraUserPasswordTextBox.Text;
            }
        }

        /// <summary>
        /// Only text that parses as an integer reaches the camera. For example, "5000" sets
        /// RequestTimeout to 5000 and restores the normal background, while "abc" or an empty box
        /// turns it light pink and keeps the previous value. TryParse also accepts negatives such
        /// as "-1".
        /// </summary>
        private void cameraRequestTimeoutTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                int RequestTimeout = 0;
                if (int.TryParse(cameraRequestTimeoutTextBox.Text, out RequestTimeout))
                {
                    _selectedCamera.RequestTimeout = RequestTimeout;
                    cameraRequestTimeoutTextBox.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    cameraRequestTimeoutTextBox.BackColor = System.Drawing.Color.LightPink;
                }
            }
        }

        private void cameraShootingModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                if (cameraShootingModeCheckBox.Checked)
                {
                    _selectedCamera.ContinuousShooting = true;
                }
                else
                {
                    _selectedCamera.ContinuousShooting = false;
                }
            }
        }

        /// <summary>
        /// Fetches the current image of the edited camera on request; if the fetch throws, the
        /// message is shown and the picture stays as it was.
        /// </summary>
        private void cameraImageRefreshButton_Click(object sender, EventArgs e)
        {
            if (_selectedCamera != null)
            {
                try
                {
                    cameraPictureBox.Image = _selectedCamera.GetImage();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes the selected camera rows after one confirmation, one item per pass in the same
        /// way as DeleteModule; only the list view is changed.
        /// </summary>
        private void DeleteCamera()
        {
            if (listView3.SelectedItems.Count > 0)
            {
                if (MessageBox.Show(string.Format(rsDeleteCamerasQuestion, listView3.SelectedItems.Count), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    while (listView3.SelectedItems.Count > 0)
                    {
                        listView3.Items.Remove(listView3.SelectedItems[0]);
                    }
                }
            }
        }

        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            DeleteCamera();
        }

        /// <summary>
        /// Sets the sort column on the list's ListViewItemComparer, which must already be the
        /// list's sorter for the cast to work, and then sorts again.
        /// </summary>
        private void listView3_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ((ListViewItemComparer)listView3.ListViewItemSorter).Column = e.Column;
            listView3.Sort();
        }

        /// <summary>
        /// Rewrites the card bytes of every person, folder by folder, using a pair (i, j) shared by
        /// all persons in the same folder; persons with SwapBytes get (j, i). After each folder j
        /// moves by 2 through the odd values 1..255. Past 255 it returns to 1 and i moves by 2
        /// through the even values 0..254. So folder 0 gets (0,1), folder 127 gets (0,255), folder
        /// 128 gets (2,1), and the pairs repeat from folder 16384.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            int count = 0;
            int modify_count = 0;
            bool Error = false;
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                IDFolderCollection children = _database.LoadIDStromCollection();
                int i = 0;
                int j = 1;
                progressBar1.Visible = true;
                progressBar1.Value = 0;
                // The maximum is the folder count plus one and the bar advances once per folder,
                // so it stops one step short of full.
                progressBar1.Maximum = (children.Count) + 1;
                foreach (IDFolder child in children)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                    IDPersonCollection personCollection = _database.LoadIDPersonCollection(child);
                    foreach (IDPerson person in personCollection)
                    {
                        if (person.SwapBytes)
                        {
                            _database.SetCardBytes(person.Id, j, i);
                        }
                        else
                        {
                            _database.SetCardBytes(person.Id, i, j);
                        }
                        // modify_count counts persons written; count below counts folders
                        // processed.
                        modify_count++;
                    }
                    j += 2;
                    if (j > 255)
                    {
                        i += 2;
                        j = 1;
                    }
                    // i reaches 256 only after 128 × 128 folders, and then wraps to 0.
                    if (i > 255)
                        i = 0;
                    count++;

                }
            }
            catch (Exception exc)
            {
                // The return still runs the finally block, which hides the progress bar and
                // restores the cursor.
                Error = true;
                MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                progressBar1.Visible = false;
                Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            if (!Error)
            {
                // The summary shows the number of persons changed and the number of folders
                // processed.
                MessageBox.Show(string.Format(rsCardBytesGenerationFinished, modify_count, count), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Starts the controller thread once the form is visible. It also centres the "reading
        /// data" panel within the archive tab.
        /// </summary>
        private void EditSystemPropertiesDlg_Shown(object sender, EventArgs e)
        {
            _controllerThread = new Thread(ControllerLoop);
            _controllerThread.Start();
            panelArchiveStatisticsReadingData.Left = (tabPageEventsArchive.ClientSize.Width - panelArchiveStatisticsReadingData.Width) / 2;
            panelArchiveStatisticsReadingData.Top = (tabPageEventsArchive.ClientSize.Height - panelArchiveStatisticsReadingData.Height) / 2;
        }

        /// <summary>
        /// If the loop has not stopped, the status handler is detached first, so no more status
        /// calls reach the closing form, and then _stop is set.
        /// </summary>
        private void EditSystemPropertiesDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_stopped)
            {
                this.OnServiceStatusRead -= new ServiceStatusReadEventHadler(EditSystemPropertiesDlg_OnServiceStatusRead);
                _stop = true;
            }
        }

        /// <summary>
        /// Keeps the latest server address typed into textBox2.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            _serverIPAddress = textBox2.Text;
        }
        /// <summary>
        /// Shows a status report, or closes the dialog when sender is null; _ok decides whether the
        /// result is OK. Calls from other threads are passed to the UI thread through Invoke, and
        /// any exception from that call is swallowed.
        /// </summary>
        private void EditSystemPropertiesDlg_OnServiceStatusRead(object sender, string statusString)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    ServiceStatusReadEventHadler eventHandler = new ServiceStatusReadEventHadler(EditSystemPropertiesDlg_OnServiceStatusRead);
                    this.Invoke(eventHandler, new object[] { sender, statusString });
                }
                catch { }
            }
            else
            {
                if (sender == null)
                {
                    if (_ok)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                    this.Close();
                }
                else
                {
                    // A separate string is built so that the in-place change below does not alter
                    // statusString, which is still needed in full for the tooltip.
                    StringBuilder textToRender = new StringBuilder();
                    textToRender.Append(statusString);
                    string textTimeStatus = textToRender.ToString();
                    // With ModifyString, MeasureText writes the shortened text, ending in an
                    // ellipsis, into textTimeStatus when it does not fit label16.
                    TextRenderer.MeasureText(textTimeStatus, label16.Font, label16.ClientSize, TextFormatFlags.ModifyString | TextFormatFlags.EndEllipsis);
                    label16.Text = textTimeStatus;
                    // An ellipsis marks shortened text, so the full status goes to the tooltip and
                    // to Tag, which the clipboard protocol prefers. A status that already contains
                    // "..." is treated the same way.
                    if (textTimeStatus.Contains("..."))
                    {
                        toolTip1.SetToolTip(label16, statusString);
                        toolTip1.ToolTipTitle = VallaFen.Utils.DiaText.Dictionary[VallaFen.Utils.DiaText.INFORMACE];
                        label16.Tag = statusString;
                    }
                    else
                    {
                        toolTip1.SetToolTip(label16, string.Empty);
                        label16.Tag = null;
                    }

                }
            }
        }

        /// <summary>
        /// Clearing _ok keeps a later close through the status handler from returning OK.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            _ok = false;
        }

        /// <summary>
        /// Insert adds a camera, Delete removes the selected ones, and Ctrl+A selects all rows.
        /// </summary>
        private void listView3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                NewCamera();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteCamera();
            }
            else if ((e.KeyCode == Keys.A) && (e.Modifiers == Keys.Control))
            {
                foreach (ListViewItem li in listView3.Items)
                {
                    li.Selected = true;
                }
            }
        }

        /// <summary>
        /// Refreshes the database version shown in label12 and the server status in label28. A
        /// database older than 39 gives the unknown text, a supported version of 0 gives the
        /// outdated text, and otherwise the text shows Online or Offline, the server version and
        /// its supported database version. Exceptions are ignored, so the labels keep their last
        /// text.
        /// </summary>
        private void timerAPSServerStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                _database.RefreshVersionInformation();
                label12.Text = _database.Version.ToString();
                if (_database.Version < 39) //minimal database version supported by APS400iAdministrator is 39
                {
                    label28.Text = rsAPSServerVersionUnknown;
                }
                else
                {
                    if (_database.ServerSupportedDatabaseVersion == 0)
                    {
                        label28.Text = rsAPSServerOutdated;
                    }
                    else
                    {
                        label28.Text = string.Format(
                            rsAPSServerVersion,
                            _database.APSServerOnline() ? "Online" : "Offline",
                            _database.ServerVersion,
                            _database.ServerSupportedDatabaseVersion);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a plain-text protocol of the dialog's settings in sections, with tab-indented
        /// lines, and copies it to the clipboard. Where a status label was shortened, the full text
        /// kept in its Tag is used instead of the label text.
        /// </summary>
        private void linkLabelCopyProtocolToClipboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("APS Server");
                sb.AppendLine(string.Format("\tIP address: {0}", textBox2.Text));
                sb.AppendLine(string.Format("\tIP port: {0}", textBox3.Text));
                if (label16.Tag is string)
                {
                    sb.AppendLine(string.Format("\tService status: {0}", (string)label16.Tag));
                }
                else
                {
                    sb.AppendLine(string.Format("\tService status: {0}", label16.Text));
                }
                sb.AppendLine(string.Format("\tServer status: {0}", label28.Text));

                sb.AppendLine("SQL Server");
                sb.AppendLine(string.Format("\tServer: {0}", label31.Text));
                if (label30.Tag is string)
                {
                    // Each line break in the SQL status becomes CRLF plus a tab, so every line
                    // keeps the section's indent.
                    sb.AppendLine("\t" + ((string)label30.Tag).Replace("\n", "\r\n\t"));
                }
                else
                {
                    sb.AppendLine(label30.Text);
                }
                sb.AppendLine(string.Format("\tDatabase version: {0}", label12.Text));
                sb.AppendLine(string.Format("\tBackup path: {0}", textBox4.Text));
                sb.AppendLine(string.Format("\tBackup reminder: {0}", comboBoxReminder.Text));

                sb.AppendLine(string.Format("Cards upload"));
                sb.AppendLine(string.Format("\tSmart upload: {0}", checkBox2.Checked ? "true" : "false"));
                sb.AppendLine(string.Format("\tExpiration: {0}", checkBox1.Checked ? "true" : "false"));
                sb.AppendLine(string.Format("\tID length (microreader): {0}", textBox7.Text));
                sb.AppendLine(string.Format("\tCard flags: {0}", checkBoxDownloadCardBytes.Checked ? "true" : "false"));

                sb.AppendLine(string.Format("Software"));
                sb.AppendLine(string.Format("\tAPS Administrator vesion: {0}", label8.Text));
                sb.AppendLine(string.Format("Systems"));
                foreach (ListViewItem li in listView2.Items)
                {
                    // Flags 0 is written as APS 400 and any other value as APS mini Plus.
                    sb.AppendLine(string.Format("\t{0} ({1}):", ((IDController)li.Tag).ComboBoxString, ((IDController)li.Tag).Flags == 0 ? "APS 400" : "APS mini Plus"));
                    foreach (IDModuleDefinition md in ((IDController)li.Tag).Modules)
                    {
                        // "?" marks an unknown hardware type; only known types get the type and
                        // the serial number as eight hex digits, for example 255 as "000000FF".
                        if (md.HardwareTypeString != "?")
                        {
                            sb.AppendLine(string.Format("\t\t{0} ({1}, {2})", md.ComboBoxString, md.HardwareTypeString, md.SerialNumber.ToString("X8")));
                        }
                        else
                        {
                            sb.AppendLine(string.Format("\t\t{0}", md.ComboBoxString));
                        }
                    }
                }
                // The card counts are read again so the protocol holds current values; this call
                // reports its own errors.
                RefreshListViewAssignedCards();
                sb.AppendLine(string.Format("Assigned cards"));
                string flag;
                // The mark follows the row icon: 0 (below capacity) gives "*", 1 (capacity
                // reached) gives "!", and anything else gives "?". A row is written as controller
                // / module (uploaded / capacity).
                foreach (ListViewItem li in listViewCardsCount.Items)
                {
                    flag = "?";
                    if (li.ImageIndex == 0) //Normal color
                    {
                        flag = "*";
                    }
                    else if (li.ImageIndex == 1) //Light green color
                    {
                        flag = "!";
                    }
                    sb.AppendLine(string.Format("\t{0} {1} / {2} ({3} / {4})", flag, li.SubItems[0].Text, li.SubItems[1].Text, li.SubItems[2].Text, li.SubItems[3].Text));
                }
                Clipboard.SetText(sb.ToString());
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                MessageBox.Show(rsProtocolSavedToClipboard, VallaFen.Utils.DiaText.Dictionary[VallaFen.Utils.DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                MessageBox.Show(exc.Message, VallaFen.Utils.DiaText.Dictionary[VallaFen.Utils.DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the uploaded card count against the module capacity. A controller with Flags 0
        /// gets one row, for its module at HWAddress 0, using the counter's CardsCount. Any other
        /// controller gets one row per module, using the counter's ReaderCounters entry for that
        /// module. Counters are matched to controllers by SystemID, and the checkBox1 state is
        /// passed to the counter query. Rows are collected first and added in one call at the end.
        /// </summary>
        private void RefreshListViewAssignedCards()
        {
            try
            {
                listViewCardsCount.Items.Clear();
                List<IDDatabase.Counter> counters = _database.GetUploadCounters(checkBox1.Checked ? TriState.True : TriState.False);
                List<ListViewItem> commands = new List<ListViewItem>();
                foreach (object controller in _controllers)
                {
                    IDController c = controller as IDController;
                    if (c.Flags == 0)
                    {
                        ListViewItem lvi = new ListViewItem(c.ComboBoxString);
                        lvi.Tag = c;
                        commands.Add(lvi);
                        foreach (IDModuleDefinition md in c.Modules)
                        {
                            // Only the module with HWAddress 0 fills the row; a Flags 0 controller
                            // without such a module gets a row with the controller name alone.
                            if (md.HWAddress == 0)
                            {
                                lvi.SubItems.Add(md.ComboBoxString);
                                lvi.SubItems[1].Tag = md;
                                bool found = false;
                                foreach (IDDatabase.Counter cnt in counters)
                                {
                                    if (cnt.SystemID == c.HWAddress)
                                    {
                                        lvi.SubItems.Add(cnt.CardsCount.ToString());
                                        found = true;
                                        // For example, 100 cards against a capacity of 500 gives
                                        // icon 0, and 500 against 500 gives icon 1.
                                        lvi.ImageIndex = (cnt.CardsCount < md.CardsCount) ? 0 : 1;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    lvi.SubItems.Add("?");
                                    lvi.ImageIndex = 2;
                                }
                                // A capacity of 0 shows "?" and icon 2, replacing the icon chosen
                                // from the counter.
                                if (md.CardsCount == 0)
                                {
                                    lvi.SubItems.Add("?");
                                    lvi.ImageIndex = 2;
                                    break;
                                }
                                lvi.SubItems.Add(md.CardsCount.ToString());
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (IDModuleDefinition md in c.Modules)
                        {
                            ListViewItem lvi = new ListViewItem(c.ComboBoxString);
                            lvi.Tag = c;
                            commands.Add(lvi);
                            lvi.SubItems.Add(md.ComboBoxString);
                            lvi.SubItems[1].Tag = md;
                            bool found = false;
                            foreach (IDDatabase.Counter cnt in counters)
                            {
                                if (cnt.SystemID == c.HWAddress)
                                {
                                    // Module address 1 reads ReaderCounters[0], and 2 is
                                    // subtracted, so a stored 12 is shown as 10. An address
                                    // outside the array throws, the catch reports it, and the list
                                    // stays cleared.
                                    lvi.SubItems.Add((cnt.ReaderCounters[md.HWAddress - 1] - 2).ToString());
                                    found = true;
                                    lvi.ImageIndex = (cnt.ReaderCounters[md.HWAddress - 1] - 2 < md.CardsCount) ? 0 : 1;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                lvi.SubItems.Add("?");
                                lvi.ImageIndex = 2;
                            }
                            // As above, an unknown capacity of 0 shows "?" and icon 2.
                            if (md.CardsCount == 0)
                            {
                                lvi.SubItems.Add("?");
                                lvi.ImageIndex = 2;
                            }
                            else
                            {
                                lvi.SubItems.Add(md.CardsCount.ToString());
                            }
                        }
                    }
                }
                listViewCardsCount.Items.AddRange(commands.ToArray());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, VallaFen.Utils.DiaText.Dictionary[VallaFen.Utils.DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The card count tab needs database version 39 or newer; below that the notice panel is
        /// shown and the list is disabled. The archive tab needs a version above 8 and starts the
        /// worker with no argument, which only reads the statistics, unless it is already running.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageCardsCount)
            {
                if (_database.Version > 38)
                {
                    panelCardsCount.Visible = false;
                    listViewCardsCount.Enabled = true;
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    RefreshListViewAssignedCards();
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    panelCardsCount.Visible = true;
                    listViewCardsCount.Enabled = false;
                }
            }
            else if (tabControl1.SelectedTab == tabPageEventsArchive)
            {
                if (_database.Version > 8)
                {
                    panelArchiveDatabaseUpgradeRequired.Visible = false;
                    if (!backgroundWorker1.IsBusy)
                    {
                        backgroundWorker1.RunWorkerAsync();
                    }
                }
                else
                {
                    panelArchiveDatabaseUpgradeRequired.Visible = true;
                    panelArchiveStatisticsReadingData.Visible = false;
                    listViewArchiveStatistics.Visible = true;
                }
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The months chosen for deletion come as the argument; the statistics are read again
            // afterwards.
            List<ArchiveMonthStatistic> toDelete = e.Argument as List<ArchiveMonthStatistic>;
            // A null argument skips deletion, so a plain refresh only reads.
            if (toDelete != null)
                _database.DeleteEventsFormArchive(toDelete);
            // The list read here is what RunWorkerCompleted casts and shows.
            e.Result = _database.GetArchiveStatistics();
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes. It hides the "reading data" panel and
        /// clears the list, then either shows the worker's error and leaves the list empty, or adds
        /// one row per month with year, month, event count and image count. Each row's Tag keeps
        /// the statistic for later deletion.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            panelArchiveStatisticsReadingData.Visible = false;
            listViewArchiveStatistics.Items.Clear();
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            foreach (ArchiveMonthStatistic statistic in (List<ArchiveMonthStatistic>)e.Result)
            {
                ListViewItem lvi = new ListViewItem(statistic.Year.ToString());
                lvi.SubItems.Add(statistic.Month.ToString());
                lvi.SubItems.Add(statistic.EventsCount.ToString());
                lvi.SubItems.Add(statistic.ImagesCount.ToString());
                lvi.Tag = statistic;
                listViewArchiveStatistics.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Requests made while the worker is busy are dropped without a message.
        /// </summary>
        private void RefreshArchiveStatistics(List<ArchiveMonthStatistic> toDelete)
        {
            if (!backgroundWorker1.IsBusy)
            {
                panelArchiveStatisticsReadingData.Visible = true;
                backgroundWorker1.RunWorkerAsync(toDelete);
            }
        }

        /// <summary>
        /// Needs a selection and an idle worker. Each selected month is tagged with the deletion
        /// type; for ImagesAndEvents an extra image-only entry with zero counts comes first.
        /// Selecting March and April that way sends four entries: March images, March images and
        /// events, April images, April images and events.
        /// </summary>
        private void DeleteArchive(DeleteArchiveTypes type, string question)
        {
            if (listViewArchiveStatistics.SelectedItems.Count == 0 || backgroundWorker1.IsBusy)
                return;
            if (MessageBox.Show(string.Format(question, listViewArchiveStatistics.SelectedItems.Count), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            List<ArchiveMonthStatistic> toDelete = new List<ArchiveMonthStatistic>();
            foreach (ListViewItem lvi in listViewArchiveStatistics.SelectedItems)
            {
                ArchiveMonthStatistic statistic = (ArchiveMonthStatistic)lvi.Tag;
                // The images of a month go first, so none is left behind by the events they belong to.
                if (type == DeleteArchiveTypes.ImagesAndEvents)
                    toDelete.Add(new ArchiveMonthStatistic(statistic.Year, statistic.Month, 0, 0) { Tag = DeleteArchiveTypes.Images });
                // The Tag is set on the statistic stored in the row itself; the rows are rebuilt
                // from fresh data once the worker finishes.
                statistic.Tag = type;
                toDelete.Add(statistic);
            }
            // Passes the list to the worker, which deletes and then reads the statistics again.
            RefreshArchiveStatistics(toDelete);
        }

        private void deleteImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteArchive(DeleteArchiveTypes.Images, rsDeleteArchiveImages);
        }

        private void deleteEventsImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteArchive(DeleteArchiveTypes.ImagesAndEvents, rsDeleteArchiveEventsImages);
        }

        /// <summary>
        /// A null list only reads the statistics again.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshArchiveStatistics(null);
        }
    }
}
