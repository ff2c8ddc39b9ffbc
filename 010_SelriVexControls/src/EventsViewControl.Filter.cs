/*
 * Builds and drives the filter panel of the events view. RefreshFilterData loads the persons,
 * cards, folders, controllers, modules and system events that the logged-in user may see. It
 * stores them in the shared lookup dictionaries and autocomplete sources. The system, module,
 * event and flag combo boxes form a chain: each refresh rebuilds the next list and tries to keep
 * the earlier choice, so RefreshComboBoxEvent always ends in RefreshComboBoxFlag. The card and
 * user text boxes check typed text against the loaded data and record the match in their Tag.
 * While the card box has focus, a MicroreaderClient fills it with read card codes, marshalled onto
 * the UI thread.
 */
namespace SelriVex.Controls
{
    using VallaFen.Core;
    using VallaFen.Database;
    using VallaFen.Dialogs;
    using VallaFen.Utils;
    using SelriVex;
    using SelriVex.Controls.Properties;
    using SelriVex.Dialogs;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using RALLARIO.Winform.Translations;
    using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
    using DiaText = RALLARIO.Winform.Translations.DiaText;

    public partial class EventsViewControl : UserControl, ITranslatable, IControl
    {
        private void FontSizeSubtract()
        {
            // Each call divides the size by 1.1 (for example 11 pt becomes 10 pt), clamped at
            // APSDefaults.MinFontSize so repeated clicks stop there. A new Font is built because a
            // Font's size cannot be changed in place, and the style goes back to Regular.
            float fontSize = this.dataGridViewSystemEvents.Font.Size / 1.1f;
            if (fontSize < APSDefaults.MinFontSize)
                fontSize = APSDefaults.MinFontSize;
            this.dataGridViewSystemEvents.Font = new Font(this.dataGridViewSystemEvents.Font.FontFamily, fontSize, FontStyle.Regular);
            // Rows are resized after the font is assigned so that row heights follow the new text
            // size.
            this.dataGridViewSystemEvents.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
        }

        private void FontSizeDefault()
        {
            // Keeps the current font family and goes back to the default size; rows are resized
            // for the same reason as in FontSizeSubtract.
            this.dataGridViewSystemEvents.Font = new Font(this.dataGridViewSystemEvents.Font.FontFamily, APSDefaults.DefaultFontSize, FontStyle.Regular);
            this.dataGridViewSystemEvents.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
        }

        private void buttonClose_MouseEnter(object sender, EventArgs e)
        {
            // Hovering shows the coloured close image, and MouseLeave puts back the
            // black-and-white one.
            this.buttonClose.Image = (Image)Resources.Close_40x16_color;
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.buttonClose.Image = (Image)Resources.Close_40x16_bw;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The panel is hidden only when SetCondition(null) reports success; on false it stays
            // open with its current input.
            if (!this.SetCondition(null))
                return;
            this.HideFilter();
        }

        private void HideFilter()
        {
            this.panelFilterContainer.Visible = false;
            // The foreach cast requires every child of panelConditionsContainer to be an
            // EventsViewConditionControl; any other control type would throw InvalidCastException
            // here.
            foreach (EventsViewConditionControl control in this.panelConditionsContainer.Controls)
                control.Selected = false;
        }

        private void ShowFilter()
        {
            this.panelFilterContainer.Visible = true;
        }

        private void RefreshFilterData()
        {
            // All lookup dictionaries are emptied first, because the Add calls below throw
            // ArgumentException on a key that is already present. A second refresh would fail
            // without this.
            this._users.Clear();
            this._cards.Clear();
            this._assignedControllers.Clear();
            this._assignedEvents.Clear();
            this._assignedPersons.Clear();
            this._assignedCards.Clear();
            this._assignedFolders.Clear();
            // Remembers the selected controller's HWAddress before the items are cleared, so the
            // same controller can be reselected later; -1 means no IDController was selected.
            int selectedHwAddress = this.comboBoxSystem.SelectedItem is IDController ? ((IDController)this.comboBoxSystem.SelectedItem).HWAddress : -1;
            this.comboBoxSystem.Items.Clear();
            // Items show their ComboBoxString property.
            this.comboBoxSystem.DisplayMember = "ComboBoxString";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<IDPerson> idPersonList = new List<IDPerson>();
                if (this._database != null)
                {
                    if (this._database.LoggedInUser != null)
                    {
                        // With no database or no logged-in user the person list stays empty. When
                        // the database version is above 45, deleted persons are appended to the
                        // assigned ones.
                        idPersonList = this._database.GetAssignedPersons(this._database.LoggedInUser);
                        if (this._database.Version > 45)
                        {
                            List<IDPerson> deletedPersons = this._database.GetDeletedPersons(this._database.LoggedInUser);
                            idPersonList.AddRange(deletedPersons);
                        }
                    }
                    // Only an int result replaces _visFolderId; any other value leaves the
                    // previous folder id in place.
                    object key = this._database.ReadPromennaValue("Navstevy_Slozka");
                    if (key is int)
                        this._visFolderId = (int)key;
                    if (this._database.LoggedInUser != null)
                    {
                        // Administrators and global archive operators get every folder. Other
                        // users get only their assigned folder ids, each loaded separately. A
                        // repeated folder id would make Add throw.
                        if (this._database.LoggedInUser.IsAdministrator() || this._database.LoggedInUser.IsGlobalArchiveOperator)
                        {
                            IDFolderCollection stromCollection = this._database.LoadIDStromCollection();
                            foreach (IDFolder idFolder in stromCollection)
                                this._assignedFolders.Add(idFolder.Id, idFolder);
                        }
                        else
                        {
                            foreach (int assignedFolder in this._database.GetAssignedFolders(this._database.LoggedInUser))
                                this._assignedFolders.Add(assignedFolder, this._database.LoadIDStromItem(assignedFolder));
                        }
                    }
                }
                AutoCompleteStringCollection completeStringCollection1 = new AutoCompleteStringCollection();
                foreach (IDPerson person in idPersonList)
                {
                    string folderPath = string.Empty;
                    // A person is kept only when their folder is known to _assignedFolders or
                    // their folder id is 0; everyone else is left out of every lookup.
                    if (this._assignedFolders.ContainsKey(person.IdFolder) || person.IdFolder == 0)
                    {
                        // offered controls only the autocomplete list. Every kept person still
                        // goes into _users, so FindUser can match their text. A positive folder
                        // equal to the visitors folder needs the Visitors option, any other
                        // positive folder needs Residents, and folder 0 needs Deleted. Example:
                        // _visFolderId 5, person in folder 5, options without Visitors: not
                        // offered.
                        bool offered = true;
                        if (person.IdFolder > 0)
                        {
                            if (person.IdFolder == this._visFolderId && this._visFolderId > 0)
                            {
                                if (!this._lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Visitors))
                                    offered = false;
                            }
                            else if (!this._lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Residents))
                                offered = false;
                        }
                        else if (!this._lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Deleted))
                            offered = false;
                        // Folder id 0 has no entry in _assignedFolders, so it gets "-" as its path
                        // instead of a dictionary lookup.
                        if (person.IdFolder == 0)
                            folderPath = "-";
                        else
                            folderPath = this._assignedFolders[person.IdFolder].Name;
                        string completeString = person.AutoCompleteString(folderPath);
                        this._users.Add(person, completeString);
                        if (offered)
                            completeStringCollection1.Add(completeString);
                        // Keyed by person Id; a repeated Id throws, the catch below shows the
                        // message, and the remaining lists are left partly filled. The tuple holds
                        // display text, work function, workplace, folder id and flags.
                        this._assignedPersons.Add(person.Id, new Tuple<string, string, string, int, int>(person.ToString(), person.WorkFunction, person.Workplace, person.IdFolder, person.Flags));
                    }
                }
                this.textBoxUser.AutoCompleteCustomSource = completeStringCollection1;
                List<IDCard> idCardList = new List<IDCard>();
                // Cards are loaded only with both a database and a logged-in user; otherwise the
                // card autocomplete is empty.
                if (this._database != null && this._database.LoggedInUser != null)
                    idCardList = this._database.GetAssignedCards(this._database.LoggedInUser);
                AutoCompleteStringCollection completeStringCollection2 = new AutoCompleteStringCollection();
                // Unlike persons, every card is offered. _cards maps each card to its autocomplete
                // string and _assignedCards maps card Id to card text.
                foreach (IDCard card in idCardList)
                {
                    string completeString = card.AutoCompleteString();
                    this._cards.Add(card, completeString);
                    completeStringCollection2.Add(completeString);
                    this._assignedCards.Add(card.Id, card.Text);
                }
                this.textBoxID.AutoCompleteCustomSource = completeStringCollection2;
                // An empty collection stands in when there is no database, so the controller loop
                // below adds nothing.
                IDControllerCollection controllerCollection = new IDControllerCollection();
                if (this._database != null)
                    controllerCollection = this._database.LoadIDControllerCollection(false);
                // _assignedModules is replaced only here. Without a database or a user it keeps
                // whatever it held from an earlier call.
                if (this._database != null && this._database.LoggedInUser != null)
                    this._assignedModules = this._database.GetAssignedModules(this._database.LoggedInUser);
                // Module keys are controller address * 256 + module address. Each event key adds
                // EventID * 65536 on top. Example: controller 2, module 3 gives key 515, and event
                // 10 gives 515 + 655360 = 655875.
                foreach (KeyValuePair<int, IDModuleDefinition> assignedModule in this._assignedModules)
                {
                    IDSystemEventCollection systemEventCollection = this._database.LoadIDSystemEventCollection(assignedModule.Value);
                    foreach (IDSystemEvent idSystemEvent in systemEventCollection)
                        this._assignedEvents.Add(assignedModule.Key + idSystemEvent.EventID * 65536, idSystemEvent);
                }
                // The "all" entry is always at index 0, which the fallback below relies on.
                this.comboBoxSystem.Items.Add(new IDController(-1, EventsViewControl.rsAll, 0));
                foreach (IDController idController in controllerCollection)
                {
                    // A controller is listed only if the module key HWAddress * 256 (module
                    // address 0) is assigned. For example, controller 3 needs key 768.
                    if (this._assignedModules.ContainsKey(idController.HWAddress * 256))
                    {
                        this.comboBoxSystem.Items.Add(idController);
                        this._assignedControllers.Add(idController.HWAddress, idController);
                        // Reselects the controller remembered before the list was cleared, matched
                        // by hardware address.
                        if (idController.HWAddress == selectedHwAddress)
                            this.comboBoxSystem.SelectedItem = idController;
                    }
                }
                // With no match, the selection falls back to the "all" entry.
                if (this.comboBoxSystem.SelectedItem == null)
                    this.comboBoxSystem.SelectedItem = this.comboBoxSystem.Items[0];
                // Rebuilds the event list, and through it the flag list, for the current module
                // selection.
                this.RefreshComboBoxEvent();
            }
            catch (Exception ex)
            {
                // Any load failure is shown as an error box; the finally block always restores the
                // cursor.
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            try
            {
                // Sizing the drop-downs runs in its own try, so a failure there is reported on its
                // own after the data has already loaded.
                this.comboBoxSystem.SetDropDownWidth();
                this.comboBoxModule.SetDropDownWidth();
            }
            catch (Exception ex)
            {
                ExtendedMessageBox.Exception(ex, this.Owner);
            }
        }

        private void panelInclude_SizeChanged(object sender, EventArgs e)
        {
            // The exclude radio button gets half the width left after the label. Example: client
            // width 300 and label 100 give 100.
            this.radioButtonExclude.Width = (this.panelType.ClientSize.Width - this.labelType.Width) / 2;
        }

        private void textBoxID_TextChanged(object sender, EventArgs e)
        {
            // Empty text means no card condition: the background goes back to normal and Tag
            // becomes a KeyValuePair<int, string>(0, "").
            if (this.textBoxID.Text.Length == 0)
            {
                this.textBoxID.BackColor = SystemColors.Window;
                this.textBoxID.Tag = new KeyValuePair<int, string>(0, string.Empty);
            }
            else
            {
                // Text is compared case-insensitively with each card's freshly computed
                // autocomplete string. The first match stores the IDCard itself in Tag.
                bool found = false;
                foreach (KeyValuePair<IDCard, string> card in this._cards)
                {
                    if (string.Compare(card.Key.AutoCompleteString(), this.textBoxID.Text, true) == 0)
                    {
                        found = true;
                        this.textBoxID.Tag = card.Key;
                        break;
                    }
                }
                if (found)
                {
                    this.textBoxID.BackColor = SystemColors.Window;
                }
                else
                {
                    // Without a matching card, Tag becomes null. The text still counts as valid
                    // (white) if it parses as a hexadecimal ulong: "1A2B" passes, but "0x1A" and
                    // "XYZ" turn the box pink.
                    this.textBoxID.Tag = null;
                    ulong result;
                    if (ulong.TryParse(this.textBoxID.Text, NumberStyles.HexNumber, null, out result))
                        this.textBoxID.BackColor = SystemColors.Window;
                    else
                        this.textBoxID.BackColor = Color.LightPink;
                }
            }
            // After any change the star's visibility follows ConditionChanged().
            this.pictureBoxStar.Visible = this.ConditionChanged();
        }

        private void textBoxID_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void FindUser()
        {
            // Same Tag scheme as the card box, except that a match stores the whole
            // KeyValuePair<IDPerson, string>. Matching uses the cached string, so persons not
            // offered in autocomplete can still be found.
            if (this.textBoxUser.Text.Length == 0)
            {
                this.textBoxUser.BackColor = SystemColors.Window;
                this.textBoxUser.Tag = new KeyValuePair<int, string>(0, string.Empty);
            }
            else
            {
                bool found = false;
                foreach (KeyValuePair<IDPerson, string> user in this._users)
                {
                    if (string.Compare(user.Value, this.textBoxUser.Text, true) == 0)
                    {
                        found = true;
                        this.textBoxUser.Tag = user;
                        break;
                    }
                }
                if (found)
                {
                    this.textBoxUser.BackColor = SystemColors.Window;
                }
                else
                {
                    // Tag is cleared just above, so the type test that follows is always true and
                    // every unmatched name shows the warning.
                    this.textBoxUser.BackColor = Color.LightPink;
                    this.textBoxUser.Tag = null;
                    if (!(this.textBoxUser.Tag is KeyValuePair<IDPerson, string>))
                    {
                        MessageBox.Show(string.Format(EventsViewControl.rsStringNotFoundInPersonalCards, this.textBoxUser.Text), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            this.pictureBoxStar.Visible = this.ConditionChanged();
        }

        private void textBoxUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key triggers the lookup. FindUser runs again when focus leaves the
            // box, so unmatched text can warn once per event.
            if (e.KeyCode != Keys.Return)
                return;
            this.FindUser();
        }

        private void textBoxUser_Leave(object sender, EventArgs e)
        {
            this.FindUser();
        }

        private void textBoxUser_TextChanged(object sender, EventArgs e)
        {
        }

        private void linkLabelDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link picks one preset for the TimePeriodFilterSetting property; the four links
            // below do the same with the other presets.
            this.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastDay;
        }

        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastWeek;
        }

        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastMonth;
        }

        private void linkLabelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.AllEvents;
        }

        private void linkLabelCustom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.Custom;
        }

        private void EnvironmentConnecting()
        {
            // The status icon has four states: connecting, connected, connection error, and hidden
            // when disconnected. The tooltips show the microserver address and port.
            this.pictureBoxMicroreaderClientStatus.Visible = true;
            this.pictureBoxMicroreaderClientStatus.Image = (Image)Resources.CONNECTING_9;
            this.toolTip1.SetToolTip(this.pictureBoxMicroreaderClientStatus, string.Format(EventsViewControl.rsConnectingIDMicroserver, this._microreaderIPAddress.ToString(), this._microreaderIPPort.ToString()));
        }

        private void EnvironmentConnected()
        {
            this.pictureBoxMicroreaderClientStatus.Visible = true;
            this.pictureBoxMicroreaderClientStatus.Image = (Image)Resources.OK_9;
            this.toolTip1.SetToolTip(this.pictureBoxMicroreaderClientStatus, string.Format(EventsViewControl.rsIDMicroserverConnected, this._microreaderIPAddress.ToString(), this._microreaderIPPort.ToString()));
        }

        private void EnvironmentDisconnected()
        {
            this.pictureBoxMicroreaderClientStatus.Visible = false;
        }

        private void EnvironmentConnectionError()
        {
            this.pictureBoxMicroreaderClientStatus.Visible = true;
            this.pictureBoxMicroreaderClientStatus.Image = (Image)Resources.KO_9;
            this.toolTip1.SetToolTip(this.pictureBoxMicroreaderClientStatus, string.Format(EventsViewControl.rsConnectionWithIDMicroserverFailed, this._microreaderIPAddress.ToString(), this._microreaderIPPort.ToString()));
        }

        private void _microreaderClient_OnCard(object sender, IDCardCode data)
        {
            // Client events may arrive off the UI thread. Invoke calls this same handler again on
            // the UI thread with the same arguments, so controls are touched only in the else
            // branch.
            if (this.InvokeRequired)
            {
                this.Invoke(new MicroreaderClient.OnCardEventHandler(this._microreaderClient_OnCard), sender, data);
            }
            else
            {
                // Setting Text raises TextChanged on the box, the same as typing the code.
                this.textBoxID.Text = data.ToString();
            }
        }

        private void _microreaderClient_Disconnected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this._microreaderClient_Disconnected), sender, e);
            }
            else
            {
                this.EnvironmentConnectionError();
            }
        }

        private void textBoxID_Enter(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // An existing client is detached and closed before a new one is created, so
                // entering the box again does not stack handlers or keep two connections open.
                if (this._microreaderClient != null)
                {
                    this._microreaderClient.OnCard -= new MicroreaderClient.OnCardEventHandler(this._microreaderClient_OnCard);
                    this._microreaderClient.Disconnected -= new EventHandler(this._microreaderClient_Disconnected);
                    this._microreaderClient.Close();
                    this._microreaderClient = null;
                }
                // A client is opened only when _connectMicroreader is set; otherwise the box works
                // as plain text input.
                if (this._connectMicroreader)
                {
                    this.EnvironmentConnecting();
                    this._microreaderClient = new MicroreaderClient();
                    this._microreaderClient.OnCard += new MicroreaderClient.OnCardEventHandler(this._microreaderClient_OnCard);
                    this._microreaderClient.Disconnected += new EventHandler(this._microreaderClient_Disconnected);
                    this._microreaderClient.Connected += new EventHandler(this._microreaderClient_Connected);
                    this._microreaderClient.Open(this._microreaderIPAddress.ToString(), this._microreaderIPPort, 64);
                }
            }
            catch
            {
                // Any failure while closing or opening hides the status icon instead of showing an
                // error.
                this.EnvironmentDisconnected();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void _microreaderClient_Connected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this._microreaderClient_Connected), sender, e);
            }
            else
            {
                this.EnvironmentConnected();
            }
        }

        private void textBoxID_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the box detaches and closes the client. Close errors appear in a message
                // box, and the icon is hidden in every case afterwards.
                if (this._microreaderClient != null)
                {
                    this._microreaderClient.OnCard -= new MicroreaderClient.OnCardEventHandler(this._microreaderClient_OnCard);
                    this._microreaderClient.Disconnected -= new EventHandler(this._microreaderClient_Disconnected);
                    this._microreaderClient.Close();
                    this._microreaderClient = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            this.EnvironmentDisconnected();
        }

        private void linkLabelFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Builds the list of folders the picker may offer. For administrators and global
            // archive operators every folder id is appended to the assigned list; others get the
            // assigned list fetched again.
            List<int> assignedFolders = this._database.GetAssignedFolders(this._database.LoggedInUser);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (this._database.LoggedInUser.IsAdministrator() || this._database.LoggedInUser.IsGlobalArchiveOperator)
                {
                    IDFolderCollection stromCollection = this._database.LoadIDStromCollection();
                    foreach (IDFolder idFolder in stromCollection)
                        assignedFolders.Add(idFolder.Id);
                }
                else
                    assignedFolders = this._database.GetAssignedFolders(this._database.LoggedInUser);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Default;
                // On a load error the dialog is not opened at all.
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            int idStrom = 0;
            IDFolder result = null;
            // The folder currently in Tag preselects the dialog; 0 is passed when none is set.
            if (this.linkLabelFolder.Tag is IDFolder)
                idStrom = ((IDFolder)this.linkLabelFolder.Tag).Id;
            // Tag and the tooltips change only when the dialog returns true; a cancelled dialog
            // keeps the old folder.
            if (SelectIDStromItemDlg.Select(this._database, idStrom, assignedFolders, out result))
            {
                this.linkLabelFolder.Tag = result;
                this.SetConditionItemToolTips();
            }
            this.pictureBoxStar.Visible = this.ConditionChanged();
        }

        private void buttonClearFolder_Click(object sender, EventArgs e)
        {
            // Asks only when a folder is set, with No as the default button. The message shows the
            // folder through its ToString.
            if (this.linkLabelFolder.Tag is IDFolder && MessageBox.Show(string.Format(EventsViewControl.rsReallyRemoveFolder, this.linkLabelFolder.Tag), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.linkLabelFolder.Tag = null;
                this.SetConditionItemToolTips();
            }
            this.pictureBoxStar.Visible = this.ConditionChanged();
        }

        private void comboBoxSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The module choice is kept only if it belongs to the newly selected controller or is
            // a negative placeholder. Example: a module on controller 4 after switching to
            // controller 5 falls back to "all".
            int selectedHwAddress = -1;
            IDModuleDefinition selectedModule = this.comboBoxModule.SelectedItem is IDModuleDefinition ? (IDModuleDefinition)this.comboBoxModule.SelectedItem : null;
            IDController selectedController = this.comboBoxSystem.SelectedItem is IDController ? (IDController)this.comboBoxSystem.SelectedItem : null;
            if (selectedModule != null && selectedController != null && (selectedModule.HWController == selectedController.HWAddress || selectedModule.HWAddress < 0))
                selectedHwAddress = selectedModule.HWAddress;
            this.comboBoxModule.Items.Clear();
            this.comboBoxModule.DisplayMember = "ComboBoxString";
            // The four placeholders use negative addresses -1 to -4. RefreshComboBoxEvent switches
            // on these values to pick the built-in event lists.
            this.comboBoxModule.Items.Add(new IDModuleDefinition(-1, -1, EventsViewControl.rsAll, IDModuleDefinition.IDModuleType.Controller));
            this.comboBoxModule.Items.Add(new IDModuleDefinition(-2, -2, EventsViewControl.rsSystemControllers, IDModuleDefinition.IDModuleType.Controller));
            this.comboBoxModule.Items.Add(new IDModuleDefinition(-3, -3, EventsViewControl.rsNetworkModules, IDModuleDefinition.IDModuleType.Controller));
            this.comboBoxModule.Items.Add(new IDModuleDefinition(-4, -4, EventsViewControl.rsPowerSuppliers, IDModuleDefinition.IDModuleType.Controller));
            if (this.comboBoxSystem.SelectedItem is IDController)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    IDModuleDefinitionCollection definitionCollection = new IDModuleDefinitionCollection();
                    if (this._database != null)
                        definitionCollection = this._database.LoadIDModuleDefinitionCollection((IDController)this.comboBoxSystem.SelectedItem);
                    foreach (IDModuleDefinition moduleDefinition in definitionCollection)
                    {
                        // Real modules are listed only when their key HWController * 256 +
                        // HWAddress is assigned and the address is not negative. Example:
                        // controller 2, module 7 needs key 519.
                        if (this._assignedModules.ContainsKey(moduleDefinition.HWController * 256 + moduleDefinition.HWAddress) && moduleDefinition.HWAddress >= 0)
                            this.comboBoxModule.Items.Add(moduleDefinition);
                    }
                    // The loop has no break and also checks the placeholders, so a placeholder
                    // choice such as -3 is restored too.
                    foreach (IDModuleDefinition moduleDefinition in this.comboBoxModule.Items)
                    {
                        if (moduleDefinition.HWAddress == selectedHwAddress)
                            this.comboBoxModule.SelectedItem = moduleDefinition;
                    }
                    // Without a match the first entry, "all", is selected.
                    if (this.comboBoxModule.Items.Count > 0 && this.comboBoxModule.SelectedItem == null)
                        this.comboBoxModule.SelectedItem = this.comboBoxModule.Items[0];
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    // Called in finally, so the event list is rebuilt even after a load error.
                    this.RefreshComboBoxEvent();
                }
            }
        }

        private void RefreshComboBoxEvent()
        {
            // -255 is used when no IDSystemEvent is selected; the event chosen before is matched
            // again by EventID.
            int selectedEventId = -255;
            if (this.comboBoxEvent.SelectedItem is IDSystemEvent)
                selectedEventId = ((IDSystemEvent)this.comboBoxEvent.SelectedItem).EventID;
            this.comboBoxEvent.Items.Clear();
            this.comboBoxEvent.DisplayMember = "ComboBoxString";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.comboBoxEvent.Items.Add(new IDSystemEvent(-1, -2, -1, EventsViewControl.rsAll, string.Empty, 0));
                IDSystemEventCollection systemEventCollection = new IDSystemEventCollection();
                // The cast expects a module to be selected; a null selection throws and the catch
                // below reports it.
                int hwAddress = ((IDModuleDefinition)this.comboBoxModule.SelectedItem).HWAddress;
                switch (hwAddress)
                {
                    case -4:
                        systemEventCollection = DefaultEventDescriptions.PowerSupplyEvents();
                        break;
                    case -3:
                        systemEventCollection = DefaultEventDescriptions.NetworkModuleEvents();
                        break;
                    case -2:
                        systemEventCollection = DefaultEventDescriptions.ControllerEvents();
                        break;
                    // The "all" module adds no events, so only the "all" event entry remains.
                    case -1:
                        break;
                    default:
                        systemEventCollection = this._database.LoadIDSystemEventCollection((IDModuleDefinition)this.comboBoxModule.SelectedItem);
                        break;
                }
                // Reselects the earlier event by its EventID. Without a match, the "all" entry at
                // index 0 is selected.
                foreach (IDSystemEvent idSystemEvent in systemEventCollection)
                {
                    this.comboBoxEvent.Items.Add(idSystemEvent);
                    if (idSystemEvent.EventID == selectedEventId)
                        this.comboBoxEvent.SelectedItem = idSystemEvent;
                }
                if (this.comboBoxEvent.SelectedItem == null)
                    this.comboBoxEvent.SelectedItem = this.comboBoxEvent.Items[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            try
            {
                this.comboBoxEvent.SetDropDownWidth();
            }
            catch (Exception ex)
            {
                ExtendedMessageBox.Exception(ex, this.Owner);
            }
            // Runs after both try blocks, so the flag list is rebuilt even when loading the events
            // failed.
            this.RefreshComboBoxFlag();
        }

        private void RefreshComboBoxFlag()
        {
            // The old selection is kept as an object so that an equivalent new item can be
            // selected after the rebuild.
            object selectedItem = this.comboBoxFlag.SelectedItem;
            this.comboBoxFlag.Items.Clear();
            this.comboBoxFlag.DisplayMember = "ComboBoxString";
            this.comboBoxFlag.Items.Add(new FlagDescription(-1, EventsViewControl.rsAll));
            // Detailed flag lists appear only for an APS400 controller and event ID 73 or 235.
            // Their entries are reselected by matching EventCode.
            if (this.comboBoxSystem.SelectedItem is IDController && ((IDController)this.comboBoxSystem.SelectedItem).SystemType == SystemTypes.APS400 && this.comboBoxEvent.SelectedItem is IDSystemEvent)
            {
                int eventId = ((IDSystemEvent)this.comboBoxEvent.SelectedItem).EventID;
                switch (eventId)
                {
                    case 73:
                        foreach (IDSEventDescription eventDescription in IDSEventDescription.Descriptions)
                        {
                            this.comboBoxFlag.Items.Add(eventDescription);
                            if (selectedItem is IDSEventDescription && ((IDSEventDescription)selectedItem).EventCode == eventDescription.EventCode)
                                this.comboBoxFlag.SelectedItem = eventDescription;
                        }
                        break;
                    case 235:
                        foreach (AperioEventDescription description in AperioEventDescription.Descriptions)
                        {
                            this.comboBoxFlag.Items.Add(description);
                            if (selectedItem is AperioEventDescription && ((AperioEventDescription)selectedItem).EventCode == description.EventCode)
                                this.comboBoxFlag.SelectedItem = description;
                        }
                        break;
                }
            }
            // When only the "all" entry exists, a generic list is added: flag 0 at index 1, 255 at
            // index 2, then 1 to 254, for 257 items in total. Example: an earlier flag 7 is
            // reselected at index 9. An empty description list also ends up here.
            if (this.comboBoxFlag.Items.Count == 1)
            {
                this.comboBoxFlag.Items.Add(new FlagDescription(0));
                if (selectedItem is FlagDescription)
                {
                    if (((FlagDescription)selectedItem).Flag == 0)
                        this.comboBoxFlag.SelectedItem = this.comboBoxFlag.Items[1];
                }
                this.comboBoxFlag.Items.Add(new FlagDescription(byte.MaxValue));
                if (selectedItem is FlagDescription)
                {
                    if (((FlagDescription)selectedItem).Flag == byte.MaxValue)
                        this.comboBoxFlag.SelectedItem = this.comboBoxFlag.Items[2];
                }
                for (int flag = 1; flag < byte.MaxValue; ++flag)
                {
                    this.comboBoxFlag.Items.Add(new FlagDescription(flag));
                    if (selectedItem is FlagDescription && ((FlagDescription)selectedItem).Flag == flag)
                        this.comboBoxFlag.SelectedItem = this.comboBoxFlag.Items[this.comboBoxFlag.Items.Count - 1];
                }
            }
            // Falls back to "all" when the earlier selection no longer exists.
            if (this.comboBoxFlag.SelectedItem == null)
                this.comboBoxFlag.SelectedItem = this.comboBoxFlag.Items[0];
            this.pictureBoxStar.Visible = this.ConditionChanged();
        }

        private void comboBoxModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A module change rebuilds the event list, which in turn rebuilds the flag list.
            this.RefreshComboBoxEvent();
        }

        private void comboBoxEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An event change rebuilds only the flag list, since the available flags depend on the
            // event ID.
            this.RefreshComboBoxFlag();
        }
    }
}
