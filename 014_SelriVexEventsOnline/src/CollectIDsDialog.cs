/*
 * Collects card UIDs from one of two sources, lists them in a grid with generated descriptions,
 * and on OK writes them to the database as new or updated cards, optionally creating a person for
 * each in a chosen folder. The static Collect loads the user's folders, controllers and assigned
 * modules, builds the dialog and fills the system combo box. Load restores the saved settings, and
 * FormClosing detaches from both sources and saves the settings back. Cards from the network
 * reader and from the events monitor are both marshalled onto the UI thread and passed to
 * InsertCard. Each grid row's Tag holds its CollectedCard, and RefreshDescriptions renumbers the
 * descriptions whenever the pattern, the start index or the row order changes.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Controls;

using VallaFen.Core;
using VallaFen.Utils;
using VallaFen.Database;
using VallaFen.Dialogs;
using SelriVex.Dialogs;
using DiaText = RALLARIO.Winform.Translations.DiaText;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using TranslationManager = RALLARIO.Winform.Translations.TranslationManager;

namespace SelriVex.EventsOnline
{
    /// <summary>CollectIDsDialog.</summary>
    public partial class CollectIDsDialog : Form, ITranslatable
    {
        #region privates
        /// <summary>
        /// Database used to look up card codes, load folders, persons and module definitions, and
        /// save cards and persons.
        /// </summary>
        private IDDatabase _database;
        /// <summary>
        /// Events source shared with the caller; the handler is attached in the constructor and
        /// detached in FormClosing.
        /// </summary>
        private EventsThread _eventsThread;
        /// <summary>
        /// Ids of the folders the user may pick from; a folder id restored from configuration is
        /// used only if it is in this list.
        /// </summary>
        private List<int> _enabledFolders = new List<int>();
        /// <summary>
        /// Null until Start is pressed on the PC reader tab; each start closes and replaces any
        /// previous client.
        /// </summary>
        private MicroreaderClient _microreaderClient;
        /// <summary>
        /// Keys are controller address * 0x100 + module address, for example controller 2, module 5
        /// gives 0x205; Collect checks the key with module address 0 when deciding which
        /// controllers to list.
        /// </summary>
        private Dictionary<int, IDModuleDefinition> _assignedModules = new Dictionary<int, IDModuleDefinition>();
        /// <summary>
        /// Non-null only while collecting from the system reader; the monitor handler ignores all
        /// events while it is null.
        /// </summary>
        private IDModuleDefinition _module;
        /// <summary>
        /// These choices come from the per-card CollectIDDialog, are persisted in the
        /// configuration, and are applied to already known cards in buttonOK_Click.
        /// </summary>
        private bool _useCurrentDescription;
        private bool _changeCardFlags;
        private bool _flagVisitors;
        private bool _flagOneShot;
        private bool _flagAPSKey;
        /// <summary>
        /// Decides what happens to an existing card's person link when it is saved; defaults to
        /// KeepCurrent.
        /// </summary>
        private CollectIDDialog.PersonalCardOperations _personalCardOperation = CollectIDDialog.PersonalCardOperations.KeepCurrent;
        #endregion privates

        #region well
        /// <summary>Constructor.</summary>
        public CollectIDsDialog(IDDatabase database, Form ownerForm, EventsThread eventsThread, List<int> enabledFolders, Dictionary<int, IDModuleDefinition> assignedModules)
        {
            // Owner is set before the controls are built.
            Owner = ownerForm;

            InitializeComponent();
            // Must follow InitializeComponent because it writes texts and tooltips into the
            // controls created there.
            LoadStrings();

            _database = database;
            _eventsThread = eventsThread;
            // Events may arrive on a worker thread, so the handler switches to the UI thread
            // itself.
            _eventsThread.MonitorRead += new EventsThread.MonitorEvent(_workingThread_MonitorRead);
            _enabledFolders = enabledFolders;
            _assignedModules = assignedModules;

            // Raised from the control's default maximum of 100 so that large start indexes,
            // including ones restored from configuration, fit.
            numericUpDownStartIndex.Maximum = Int32.MaxValue;
        }

        /// <summary>
        /// Forwards card codes from monitored archive events to InsertCard, but only while a system
        /// reader module is being collected from.
        /// </summary>
        private void _workingThread_MonitorRead(object sender, ArchiveEventsMonitor monitor)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the handler again
                // with the same arguments; the return keeps the body from running twice.
                Invoke(new EventsThread.MonitorEvent(_workingThread_MonitorRead), new object[] { sender, monitor });
                return;
            }

            if (_module != null)
            {
                foreach (ArchiveEvent e in monitor.Events)
                {
                    // An event counts only if its id is 1, 2 or 3 and both its controller and
                    // module addresses equal those of the module chosen at Start.
                    if ((e.EventID >= 1) && (e.EventID <= 3) &&
                        (e.ControllerAddress == _module.HWController) && (e.ModuleAddress == _module.HWAddress))
                    {
                        InsertCard(e.CardCode);
                    }
                }
            }
        }

        /// <summary>
        /// Returns collection of old and new texts.
        /// </summary>
        public NameValueCollection GetNames()
        {
            // Controls whose text is set in code are removed so the translation list holds only
            // fixed texts.
            NameValueCollection names_collection = TranslationManager.GetNames(this);
            names_collection.Remove(buttonOK.Name);
            names_collection.Remove(buttonCancel.Name);
            names_collection.Remove(buttonHelp.Name);
            names_collection.Remove(buttonStart.Name);
            names_collection.Remove(labelDescriptionExample.Name);
            names_collection.Remove(linkLabelFolder.Name);
            return names_collection;
        } // public NameValueCollection GetNames()

        /// <summary>
        /// Translates the form into preferred language.
        /// </summary>
        public void LoadStrings()
        {
            // Translated strings are loaded first; the fixed dialog texts then overwrite the OK,
            // Cancel and Help captions.
            TranslationManager.LoadStrings(this);

            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;

            toolTip1.ToolTipTitle = DiaText.INFORMATION;
            toolTip2.ToolTipTitle = DiaText.WARNING;

            toolTip1.SetToolTip(buttonDefaultIDMicroserverIPAddress, rsToolTipButtonDefaultIDMicroserverIPAddress);
            toolTip1.SetToolTip(buttonDefaultIDMicroserverIPPort, rsToolTipButtonDefaultIDMicroserverIPPort);
            toolTip1.SetToolTip(buttonDefaultDescriptionPattern, rsButtonDefaultDescriptionPattern);

            // The default pattern is only a fill-in, so a pattern the user has already typed
            // survives a retranslation.
            if (textBoxDescriptionPattern.Text == String.Empty)
            {
                textBoxDescriptionPattern.Text = rsDefaultDescriptionPattern;
            }

            // A disabled source tab control means collection is running, so the button has to read
            // Stop.
            if (tabControlIDsSource.Enabled)
            {
                buttonStart.Text = rsStart;
            }
            else
            {
                buttonStart.Text = rsStop;
            }

            // A null Tag means no folder is chosen, so only then is the placeholder text
            // retranslated.
            if (linkLabelFolder.Tag == null)
            {
                linkLabelFolder.Text = rsNotSelected;
            }
        } // public void LoadStrings()

        /// <summary>
        /// Restores the dialog state from the configuration section named after the form; each key
        /// is applied only when it is present and parses.
        /// </summary>
        private void CollectIDsDialog_Load(object sender, EventArgs e)
        {
            ConfigurationXml.LoadConfiguration(this);

            NameValueCollection dialog_section = ConfigurationXml.GetSection(this, Name);

            if (dialog_section[textBoxIDMicroserverIPAddress.Name] != null)
            {
                textBoxIDMicroserverIPAddress.Text = dialog_section[textBoxIDMicroserverIPAddress.Name];
            }

            if (dialog_section[textBoxIDMicroserverIPPort.Name] != null)
            {
                textBoxIDMicroserverIPPort.Text = dialog_section[textBoxIDMicroserverIPPort.Name];
            }

            if (dialog_section[textBoxDescriptionPattern.Name] != null)
            {
                textBoxDescriptionPattern.Text = dialog_section[textBoxDescriptionPattern.Name];
            }

            int i;
            bool j;
            if ((dialog_section[numericUpDownStartIndex.Name] != null) &&
                Int32.TryParse(dialog_section[numericUpDownStartIndex.Name], out i))
            {
                numericUpDownStartIndex.Value = i;
            }

            // The saved tab index is used only if it points at an existing tab.
            if ((dialog_section[tabControlIDsSource.Name] != null) &&
                Int32.TryParse(dialog_section[tabControlIDsSource.Name], out i) &&
                (i >= 0) && (i < tabControlIDsSource.TabPages.Count))
            {
                tabControlIDsSource.SelectedIndex = i;
            }

            comboBoxSystem.DisplayMember = "ComboBoxString";

            // The module is stored as four hex digits, with the controller in the high byte and
            // the module in the low byte: "0305" gives 0x0305, so controller 3 and module 5.
            if ((dialog_section[comboBoxModule.Name] != null) &&
                Int32.TryParse(dialog_section[comboBoxModule.Name], System.Globalization.NumberStyles.HexNumber, null, out i))
            {
                foreach (var controller in comboBoxSystem.Items)
                {
                    if (((IDController)controller).HWAddress == (i & 0xFF00) >> 8)
                    {
                        // Selecting the system fires comboBoxSystem_SelectedIndexChanged, which
                        // refills the module list, so the module search below runs over that
                        // controller's modules.
                        comboBoxSystem.SelectedItem = controller;
                        break;
                    }
                }

                foreach (var module in comboBoxModule.Items)
                {
                    if (((IDModuleDefinition)module).HWAddress == (i & 0x00FF))
                    {
                        comboBoxModule.SelectedItem = module;
                        break;
                    }
                }
            }

            // With no saved or matching system, the first listed one is taken so the module list
            // gets filled.
            if ((comboBoxSystem.SelectedItem == null) && (comboBoxSystem.Items.Count > 0))
            {
                comboBoxSystem.SelectedItem = comboBoxSystem.Items[0];
            }

            if ((comboBoxModule.SelectedItem == null) && (comboBoxModule.Items.Count > 0))
            {
                comboBoxModule.SelectedItem = comboBoxModule.Items[0];
            }

            // The folder is restored only if its id parses and is still among the folders the user
            // may use.
            if ((dialog_section[linkLabelFolder.Name] != null) &&
                Int32.TryParse(dialog_section[linkLabelFolder.Name], out i) &&
                (_enabledFolders.Contains(i)))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    IDFolder folder = _database.LoadIDStromItem(i);
                    linkLabelFolder.Tag = folder;
                    linkLabelFolder.Text = folder.Name;
                    toolTip1.SetToolTip(linkLabelFolder, _database.LoadIDStromItemPath(folder.Id));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On a load failure the Tag is cleared, so the block below shows the "not
                    // selected" text.
                    linkLabelFolder.Tag = null;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }

            if (linkLabelFolder.Tag == null)
            {
                linkLabelFolder.Text = rsNotSelected;
                toolTip1.SetToolTip(linkLabelFolder, rsNotSelected);
            }

            // The checkbox is restored as checked only when a folder was actually loaded; checking
            // it fires CheckedChanged, which enables the folder link.
            if ((dialog_section[checkBoxCreatePersonalCards.Name] != null) &&
                Boolean.TryParse(dialog_section[checkBoxCreatePersonalCards.Name], out j))
            {
                checkBoxCreatePersonalCards.Checked = j && (linkLabelFolder.Tag is IDFolder);
            }

            // Each flag from the per-card dialog keeps its field default (false) when its key is
            // missing or unparsable.
            if ((dialog_section["UseCurrentDescription"] != null) &&
                Boolean.TryParse(dialog_section["UseCurrentDescription"], out j))
            {
                _useCurrentDescription = j;
            }

            if ((dialog_section["ChangeCardFlags"] != null) &&
                Boolean.TryParse(dialog_section["ChangeCardFlags"], out j))
            {
                _changeCardFlags = j;
            }

            if ((dialog_section["FlagVisitors"] != null) &&
                Boolean.TryParse(dialog_section["FlagVisitors"], out j))
            {
                _flagVisitors = j;
            }

            if ((dialog_section["FlagOneShot"] != null) &&
                Boolean.TryParse(dialog_section["FlagOneShot"], out j))
            {
                _flagOneShot = j;
            }

            if ((dialog_section["FlagAPSKey"] != null) &&
                Boolean.TryParse(dialog_section["FlagAPSKey"], out j))
            {
                _flagAPSKey = j;
            }

            _personalCardOperation = (CollectIDDialog.PersonalCardOperations)ConfigurationXml.GetValue(dialog_section, "PersonalCardOperation", _personalCardOperation);
        } // private void CollectIDsDialog_Load(object sender, EventArgs e)

        /// <summary>
        /// Detaches from both card sources before the settings are saved, so no card arrives while
        /// the form closes.
        /// </summary>
        private void CollectIDsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in the constructor.
            _eventsThread.MonitorRead -= new EventsThread.MonitorEvent(_workingThread_MonitorRead);

            if (_microreaderClient != null)
            {
                _microreaderClient.OnCard -= new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard);
                _microreaderClient.Disconnected -= new EventHandler(_microreaderClient_Disconnected);
                // The client is closed and dropped only here and in buttonStart_Click before a new
                // one is opened.
                _microreaderClient.Close();
                _microreaderClient = null;
            }

            NameValueCollection dialog_section = new NameValueCollection();
            // The section starts from whatever ConfigurationXml.AppendConfiguration returns for
            // the form, and the dialog's own keys are added to it.
            dialog_section = ConfigurationXml.AppendConfiguration(dialog_section, this);
            dialog_section.Add(textBoxIDMicroserverIPAddress.Name, textBoxIDMicroserverIPAddress.Text);
            dialog_section.Add(textBoxIDMicroserverIPPort.Name, textBoxIDMicroserverIPPort.Text);
            dialog_section.Add(textBoxDescriptionPattern.Name, textBoxDescriptionPattern.Text);
            dialog_section.Add(numericUpDownStartIndex.Name, numericUpDownStartIndex.Value.ToString());
            dialog_section.Add(tabControlIDsSource.Name, tabControlIDsSource.SelectedIndex.ToString());
            dialog_section.Add(checkBoxCreatePersonalCards.Name, checkBoxCreatePersonalCards.Checked.ToString());

            if (comboBoxModule.SelectedItem is IDModuleDefinition)
            {
                // Encodes controller and module as in Load: controller 3, module 5 gives (3 << 8)
                // + 5 = 0x0305, written as "0305".
                dialog_section.Add(comboBoxModule.Name, ((((IDModuleDefinition)comboBoxModule.SelectedItem).HWController << 8) + ((IDModuleDefinition)comboBoxModule.SelectedItem).HWAddress).ToString("X4"));
            }

            if (linkLabelFolder.Tag is IDFolder)
            {
                // No folder key is written when no folder is chosen, so Load then leaves the link
                // as not selected.
                dialog_section.Add(linkLabelFolder.Name, ((IDFolder)linkLabelFolder.Tag).Id.ToString());
            }

            dialog_section.Add("UseCurrentDescription", _useCurrentDescription.ToString());
            dialog_section.Add("ChangeCardFlags", _changeCardFlags.ToString());
            dialog_section.Add("FlagVisitors", _flagVisitors.ToString());
            dialog_section.Add("FlagOneShot", _flagOneShot.ToString());
            dialog_section.Add("FlagAPSKey", _flagAPSKey.ToString());

            ConfigurationXml.SetValue(dialog_section, "PersonalCardOperation", _personalCardOperation);

            ConfigurationXml.SetSection(this, Name, dialog_section);
        } // private void CollectIDsDialog_FormClosing(object sender, FormClosingEventArgs e)
        #endregion well

        #region static interface
        /// <summary>Collect IDs.</summary>
        public static void Collect(IDDatabase database, Form ownerForm, EventsThread eventsThread)
        {
            // Stays true unless every load below succeeds; on any exception the message is shown
            // and the dialog is not opened.
            Boolean error = true;
            List<int> enabledFolders = new List<int>();
            Dictionary<int, IDModuleDefinition> assignedModules = new Dictionary<int, IDModuleDefinition>();
            IDControllerCollection controllers = new IDControllerCollection();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Administrators may use every folder, while other users get only the folders
                // assigned to them.
                if (database.LoggedInUser.IsAdministrator())
                {
                    foreach (IDFolder item in database.LoadIDStromCollection())
                    {
                        enabledFolders.Add(item.Id);
                    }
                }
                else
                {
                    enabledFolders = database.GetAssignedFolders(database.LoggedInUser);
                }
                controllers = database.LoadIDControllerCollection();
                assignedModules = database.GetAssignedModules(database.LoggedInUser);
                error = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            if (!error)
            {
                CollectIDsDialog dialog = new CollectIDsDialog(database, ownerForm, eventsThread, enabledFolders, assignedModules);
                // DisplayMember is set before any item is added so the combo box shows each
                // controller's ComboBoxString.
                dialog.comboBoxSystem.DisplayMember = "ComboBoxString";
                foreach (IDController controller in controllers)
                {
                    // A controller is listed only if the user's module map has its key with module
                    // address 0: controller 2 needs the key 0x200.
                    if (assignedModules.ContainsKey(controller.HWAddress * 0x100))
                    {
                        dialog.comboBoxSystem.Items.Add(controller);
                    }
                }

                // Runs modally; the dialog reads and saves its own settings in its Load and
                // FormClosing handlers.
                dialog.ShowDialog();
            }
        } // public static void Collect(IDDatabase database, Form ownerForm, EventsThread eventsThread)
        #endregion static interface

        #region interface
        /// <summary>
        /// Wire the <c>TextChanged</c> event from the <c>textBoxDescriptionPattern</c> to <c>RefreshDescriptions</c> method.
        /// </summary>
        private void textBoxDescriptionPattern_TextChanged(object sender, EventArgs e)
        {
            // Keeps the example label and every row's description in step with the pattern as it
            // is typed.
            RefreshDescriptions();
        }

        /// <summary>
        /// Refresh description example.
        /// </summary>
        private void RefreshDescriptions()
        {
            // Shows the pattern applied to the start index in the example label, and marks the box
            // pink when the pattern has no "{0}" or String.Format rejects it.
            try
            {
                labelDescriptionExample.Text = String.Format(textBoxDescriptionPattern.Text, numericUpDownStartIndex.Value);
                if (textBoxDescriptionPattern.Text.Contains("{0}"))
                {
                    textBoxDescriptionPattern.BackColor = SystemColors.Window;
                }
                else
                {
                    textBoxDescriptionPattern.BackColor = Color.LightPink;
                }
            }
            catch
            {
                textBoxDescriptionPattern.BackColor = Color.LightPink;
            }

            // Renumbers every row by its position: pattern "Card {0}" with start index 10 gives
            // "Card 10", "Card 11", and so on, top to bottom.
            for (int i = 0; i < dataGridViewCollectedIDs.Rows.Count; i++)
            {
                CollectedCard card = (CollectedCard)dataGridViewCollectedIDs.Rows[i].Tag;
                try
                {
                    card.Description = String.Format(textBoxDescriptionPattern.Text, (numericUpDownStartIndex.Value + i).ToString());
                }
                catch
                {
                    // A pattern that String.Format rejects is used as the literal description.
                    card.Description = textBoxDescriptionPattern.Text;
                }
                // SetValues rewrites all four cells from the card object, because the grid cells
                // are not bound to it.
                dataGridViewCollectedIDs.Rows[i].SetValues(card.StatusImage, card.UidString, card.Description, card.StatusDescription);
            }
        }

        /// <summary>
        /// Wire the <c>ValueChanged</c> event from the <c>numericUpDownStartIndex</c> to <c>RefreshDescriptions</c> method.
        /// </summary>
        private void numericUpDownStartIndex_ValueChanged(object sender, EventArgs e)
        {
            // Changing the start index shifts the number of every row.
            RefreshDescriptions();
        }

        private void buttonDefaultIDMicroserverIPAddress_Click(object sender, EventArgs e)
        {
            // Same value as the designer default and the value named in this button's tooltip.
            textBoxIDMicroserverIPAddress.Text = "127.0.0.1";
        }

        private void buttonDefaultIDMicroserverIPPort_Click(object sender, EventArgs e)
        {
            textBoxIDMicroserverIPPort.Text = "10777";
        }

        /// <summary>
        /// Only warns, in a balloon just above the box for 5000 ms; the value is checked again when
        /// Start is pressed.
        /// </summary>
        private void textBoxIDMicroserverIPAddress_Leave(object sender, EventArgs e)
        {
            IPAddress addr;
            if (!IPAddress.TryParse(textBoxIDMicroserverIPAddress.Text, out addr))
            {
                toolTip2.Show(String.Format(rsInvalidIPAddress, textBoxIDMicroserverIPAddress.Text), textBoxIDMicroserverIPAddress, textBoxIDMicroserverIPAddress.Left, textBoxIDMicroserverIPAddress.Top - 60, 5000);
            }
        }

        /// <summary>
        /// The pink background tracks, on every keystroke, whether the text parses as an IP
        /// address.
        /// </summary>
        private void textBoxIDMicroserverIPAddress_TextChanged(object sender, EventArgs e)
        {
            IPAddress addr;
            if (!IPAddress.TryParse(textBoxIDMicroserverIPAddress.Text, out addr))
            {
                textBoxIDMicroserverIPAddress.BackColor = Color.LightPink;
            }
            else
            {
                textBoxIDMicroserverIPAddress.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// The colour only reflects whether the text parses as an Int32.
        /// </summary>
        private void textBoxIDMicroserverIPPort_TextChanged(object sender, EventArgs e)
        {
            Int32 port;
            if (!Int32.TryParse(textBoxIDMicroserverIPPort.Text, out port))
            {
                textBoxIDMicroserverIPPort.BackColor = Color.LightPink;
            }
            else
            {
                textBoxIDMicroserverIPPort.BackColor = SystemColors.Window;
            }
        }

        private void textBoxIDMicroserverIPPort_Leave(object sender, EventArgs e)
        {
            Int32 port;
            if (!Int32.TryParse(textBoxIDMicroserverIPPort.Text, out port))
            {
                toolTip2.Show(String.Format(rsInvalidIPPort, textBoxIDMicroserverIPPort.Text), textBoxIDMicroserverIPPort, textBoxIDMicroserverIPPort.Left, textBoxIDMicroserverIPPort.Top - 60, 5000);
            }
        }

        /// <summary>
        /// The source tab control's Enabled state serves as the running flag: enabled means idle,
        /// so the click starts collection, otherwise it stops it.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (tabControlIDsSource.Enabled) // start scanning
            {
                // Creating personal cards needs a target folder, so the folder picker opens, and
                // Start is abandoned if the user still chooses none.
                if (checkBoxCreatePersonalCards.Checked && (linkLabelFolder.Tag == null))
                {
                    MessageBox.Show(rsFolderNotSelected, DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    linkLabelFolder_LinkClicked(this, new LinkLabelLinkClickedEventArgs(linkLabelFolder.Links[0]));
                    if (linkLabelFolder.Tag == null)
                    {
                        return;
                    }
                }

                if (tabControlIDsSource.SelectedTab == tabPageMicroreader) // start microreader
                {
                    IPAddress address;
                    if (!IPAddress.TryParse(textBoxIDMicroserverIPAddress.Text, out address))
                    {
                        textBoxIDMicroserverIPAddress.Select();
                        MessageBox.Show(String.Format(rsInvalidIPAddress, textBoxIDMicroserverIPAddress.Text), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        Int32 port;
                        if (!Int32.TryParse(textBoxIDMicroserverIPPort.Text, out port))
                        {
                            textBoxIDMicroserverIPPort.Select();
                            MessageBox.Show(String.Format(rsInvalidIPPort, textBoxIDMicroserverIPPort.Text), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            try
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                // Any earlier client is detached and closed first, so cards are
                                // never delivered twice.
                                if (_microreaderClient != null)
                                {
                                    _microreaderClient.OnCard -= new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard);
                                    _microreaderClient.Disconnected -= new EventHandler(_microreaderClient_Disconnected);
                                    _microreaderClient.Close();
                                    _microreaderClient = null;
                                }
                                _microreaderClient = new MicroreaderClient();
                                _microreaderClient.OnCard += new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard);
                                _microreaderClient.Disconnected += new EventHandler(_microreaderClient_Disconnected);
                                // The UI switches to the running state only after Open returns; if
                                // it throws, the message is shown and the UI stays or returns to
                                // idle.
                                _microreaderClient.Open(textBoxIDMicroserverIPAddress.Text, port, 64);
                                EnvironmentConnected();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                EnvironmentDisconnected();
                            }
                            finally
                            {
                                Cursor.Current = Cursors.Default;
                            }
                        }
                    }
                }
                else // start EventsOnline
                {
                    // Storing the module is what makes _workingThread_MonitorRead start inserting
                    // cards; no connection is opened for this source.
                    if (comboBoxModule.SelectedItem is IDModuleDefinition)
                    {
                        _module = (IDModuleDefinition)comboBoxModule.SelectedItem;
                        EnvironmentConnected();
                    }
                    else
                    {
                        comboBoxModule.Select();
                        MessageBox.Show(rsSourceModuleNotSelected, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else // stop scanning
            {
                // Clearing the module first stops the insertion of monitor events at once.
                _module = null;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (_microreaderClient != null)
                    {
                        // The client is detached and closed but the field keeps it; the next start
                        // or FormClosing closes it again and replaces or clears it.
                        _microreaderClient.OnCard -= new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard);
                        _microreaderClient.Disconnected -= new EventHandler(_microreaderClient_Disconnected);
                        _microreaderClient.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                // Runs even if closing the client threw, so the UI always returns to the idle
                // state.
                EnvironmentDisconnected();
            }
        }

        /// <summary>
        /// Raised when the reader connection drops; it is marshalled to the UI thread, resets the
        /// buttons and then reports the failure.
        /// </summary>
        private void _microreaderClient_Disconnected(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(_microreaderClient_Disconnected), new object[] { sender, e });
                return;
            }
            EnvironmentDisconnected();
            MessageBox.Show(rsConnectionWithIDMicroserverFailed, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Disabling the tab control locks the source settings during collection and marks the
        /// running state checked by LoadStrings and buttonStart_Click.
        /// </summary>
        private void EnvironmentConnected()
        {
            // button start to stop
            buttonStart.Text = rsStop;
            buttonStart.Image = Properties.Resources.GT_Stop_24;
            // disable source
            tabControlIDsSource.Enabled = false;
        }

        private void EnvironmentDisconnected()
        {
            // button stop to start
            buttonStart.Text = rsStart;
            buttonStart.Image = Properties.Resources.GT_Play_24;
            // enable source
            tabControlIDsSource.Enabled = true;
        }

        /// <summary>
        /// Cards from the network reader may arrive off the UI thread; Invoke runs InsertCard on
        /// the UI thread.
        /// </summary>
        private void _microreaderClient_OnCard(object sender, IDCardCode data)
        {
            if (InvokeRequired)
            {
                Invoke(new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard), new object[] { sender, data });
                return;
            }

            InsertCard(data);
        }

        /// <summary>
        /// Looks the UID up in the database to set the card's status, then either selects the row
        /// that already has this UID or appends a new numbered row.
        /// </summary>
        private void InsertCard(IDCardCode data)
        {
            CollectedCard newCard = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                newCard = new CollectedCard(data.Uid);
                IDCard existCard = _database.FindCardCode(newCard.UidString);
                // The person check comes first, so a card that has a person is shown as assigned
                // even when it is also marked deleted.
                if (existCard != null)
                {
                    newCard.Id = existCard.Id;
                    newCard.IdPerson = existCard.IDPerson;
                    if (existCard.IDPerson > 0)
                    {
                        newCard.CardStatus = CollectedCard.CardStatuses.AssignedCard;
                        IDPerson person = _database.LoadIDPersonShort(newCard.IdPerson);
                        newCard.StatusDescription = String.Format(rsCardStatusAssignedCard, existCard.Text, person.ToString());
                    }
                    else if (existCard.Deleted)
                    {
                        newCard.CardStatus = CollectedCard.CardStatuses.DeletedCard;
                        newCard.StatusDescription = String.Format(rsCardStatusDeletedCard, existCard.Text);
                    }
                    else
                    {
                        newCard.CardStatus = CollectedCard.CardStatuses.ExistingCard;
                        newCard.StatusDescription = String.Format(rsCardStatusExistingCard, existCard.Text);
                    }
                }
                else
                {
                    newCard.CardStatus = CollectedCard.CardStatuses.NewCard;
                    newCard.StatusDescription = rsCardStatusNewCard;
                }
            }
            catch (Exception ex)
            {
                // If the CollectedCard constructor itself threw, newCard is null and the read is
                // dropped without a row or a message.
                if (newCard != null)
                {
                    newCard.CardStatus = CollectedCard.CardStatuses.Error;
                    newCard.StatusDescription = String.Format(rsCardStatusError, ex.Message);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (newCard != null)
            {
                // deselect rows and find uid in data view
                DataGridViewRow foundRow = null;
                // Every other row is deselected, so a repeated UID leaves only its existing row
                // selected and current and adds no duplicate.
                foreach (DataGridViewRow row in dataGridViewCollectedIDs.Rows)
                {
                    if (((CollectedCard)row.Tag).Uid == newCard.Uid)
                    {
                        foundRow = row;
                        row.Selected = true;
                        dataGridViewCollectedIDs.CurrentCell = row.Cells[0];
                    }
                    else
                    {
                        row.Selected = false;
                    }
                }

                // add new card
                if (foundRow == null)
                {
                    DataGridViewRow newRow = new DataGridViewRow();
                    try
                    {
                        // The new row's number is the start index plus the current row count:
                        // start 1 with 3 rows gives "Card 4".
                        newCard.Description = String.Format(textBoxDescriptionPattern.Text, (dataGridViewCollectedIDs.Rows.Count + numericUpDownStartIndex.Value));
                    }
                    catch
                    {
                        newCard.Description = textBoxDescriptionPattern.Text;
                    }
                    // CreateCells makes the row's cells match the grid's four columns before
                    // SetValues fills them.
                    newRow.CreateCells(dataGridViewCollectedIDs);
                    newRow.SetValues(newCard.StatusImage, newCard.UidString, newCard.Description, newCard.StatusDescription);
                    newRow.Tag = newCard;
                    dataGridViewCollectedIDs.Rows.Add(newRow);
                    newRow.Selected = true;
                    dataGridViewCollectedIDs.CurrentCell = newRow.Cells[0];
                }
            }
        } // private void InsertCard(IDCardCode data)

        /// <summary>
        /// Explains a pink pattern box when the box loses focus, with a different warning for each
        /// of the two causes set in RefreshDescriptions.
        /// </summary>
        private void textBoxDescriptionPattern_Leave(object sender, EventArgs e)
        {
            if (textBoxDescriptionPattern.BackColor == Color.LightPink)
            {
                try
                {
                    // If formatting succeeds here, the pink colour can only come from the missing
                    // "{0}", so the warning about identical descriptions is shown; a
                    // FormatException jumps to the invalid pattern message instead.
                    String.Format(textBoxDescriptionPattern.Text, numericUpDownStartIndex.Value);
                    toolTip2.Show(String.Empty, textBoxDescriptionPattern, textBoxDescriptionPattern.Width, textBoxDescriptionPattern.Height, 5000);
                    toolTip2.Show(rsDescriptionPatternDoesNotContainPattern, textBoxDescriptionPattern, textBoxDescriptionPattern.Width, textBoxDescriptionPattern.Height, 5000);
                }
                catch
                {
                    toolTip2.Show(String.Format(rsValueIsNotValidAsDescriptionPattern, textBoxDescriptionPattern.Text), this, 50, 140, 5000);
                }
            }
        }

        /// <summary>
        /// OK with KeyDown filter.
        /// </summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T, pressed while the OK button has focus, opens the translation editor for this
            // form.
            if ((e.KeyCode == Keys.T) && (e.Modifiers == Keys.Alt))
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Opens the folder picker starting at the current folder (id 0 when none) and limited to
        /// the enabled folders, then updates the link, its tooltip and the checkbox from the
        /// result.
        /// </summary>
        private void linkLabelFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int current_folder_id = 0;
            IDFolder selected_folder = null;
            if (linkLabelFolder.Tag is IDFolder)
            {
                selected_folder = (IDFolder)linkLabelFolder.Tag;
                current_folder_id = selected_folder.Id;
            }

            if (SelectIDStromItemDlg.Select(_database, current_folder_id, _enabledFolders, out selected_folder))
            {
                if (selected_folder != null)
                {
                    linkLabelFolder.Tag = selected_folder;
                    linkLabelFolder.Text = selected_folder.Name;
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        toolTip1.SetToolTip(linkLabelFolder, _database.LoadIDStromItemPath(selected_folder.Id));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        toolTip1.SetToolTip(linkLabelFolder, String.Empty);
                        // The folder itself was accepted, and only its path tooltip failed to
                        // load; the checkbox is set to checked.
                        checkBoxCreatePersonalCards.Checked = true;
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    // The picker confirmed with no folder, so the selection is cleared and
                    // personal card creation is turned off.
                    linkLabelFolder.Tag = null;
                    linkLabelFolder.Text = rsNotSelected;
                    toolTip1.SetToolTip(linkLabelFolder, rsNotSelected);
                    checkBoxCreatePersonalCards.Checked = false;
                }
            }
            else
            {
                // On cancel an existing folder stays; with none, the checkbox is unchecked, which
                // also disables the link through CheckedChanged.
                if (linkLabelFolder.Tag == null)
                {
                    linkLabelFolder.Text = rsNotSelected;
                    toolTip1.SetToolTip(linkLabelFolder, rsNotSelected);
                    checkBoxCreatePersonalCards.Checked = false;
                }
            }
        }

        /// <summary>
        /// Refills the module list for the chosen controller and selects its first entry; the old
        /// modules are cleared even if loading fails.
        /// </summary>
        private void comboBoxSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxModule.Items.Clear();
            comboBoxModule.DisplayMember = "ComboBoxString";
            if (comboBoxSystem.SelectedItem is IDController)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    foreach (IDModuleDefinition definition in _database.LoadIDModuleDefinitionCollection((IDController)comboBoxSystem.SelectedItem))
                    {
                        // A module is kept only if the user has it assigned under controller *
                        // 0x100 + address (controller 2, module 5 gives 0x205) and its address
                        // lies between 1 and 0x40.
                        if (_assignedModules.ContainsKey(definition.HWController * 0x100 + definition.HWAddress) &&
                            (definition.HWAddress > 0) && (definition.HWAddress < 0x41))
                        {
                            comboBoxModule.Items.Add(definition);
                        }
                    }
                    if (comboBoxModule.Items.Count > 0)
                    {
                        comboBoxModule.SelectedItem = comboBoxModule.Items[0];
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The folder link is usable only while personal cards are requested; checking the box with
        /// no folder opens the picker at once.
        /// </summary>
        private void checkBoxCreatePersonalCards_CheckedChanged(object sender, EventArgs e)
        {
            linkLabelFolder.Enabled = checkBoxCreatePersonalCards.Checked;
            if ((linkLabelFolder.Tag == null) && checkBoxCreatePersonalCards.Checked)
            {
                // If the picker ends with no folder, LinkClicked unchecks the box, which re-enters
                // this handler with Checked false and disables the link, so no loop results.
                linkLabelFolder_LinkClicked(this, new LinkLabelLinkClickedEventArgs(linkLabelFolder.Links[0]));
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Selected rows are gathered before anything is removed, so removing them cannot shift
            // the indexes being scanned.
            List<DataGridViewRow> rowsForDelete = new List<DataGridViewRow>();
            for (int index = 0; index < dataGridViewCollectedIDs.Rows.Count; index++)
            {
                if (dataGridViewCollectedIDs.Rows[index].Selected)
                {
                    rowsForDelete.Add(dataGridViewCollectedIDs.Rows[index]);
                }
            }
            if (rowsForDelete.Count > 0)
            {
                // The question defaults to No (Button2); after removal the remaining rows are
                // renumbered from the start index.
                if (MessageBox.Show(String.Format(rsReallyDeleteSelectedCards, rowsForDelete.Count.ToString()), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in rowsForDelete)
                    {
                        dataGridViewCollectedIDs.Rows.Remove(row);
                    }
                    RefreshDescriptions();
                }
            }
        }

        private void dataGridViewCollectedIDs_SelectionChanged(object sender, EventArgs e)
        {
            // Up is enabled only for a single selected row that is not first, and Down only for
            // one that is not last.
            buttonDelete.Enabled = (dataGridViewCollectedIDs.SelectedRows.Count > 0);
            buttonUp.Enabled = (dataGridViewCollectedIDs.SelectedRows.Count == 1) && (dataGridViewCollectedIDs.SelectedRows[0].Index > 0);
            buttonDown.Enabled = (dataGridViewCollectedIDs.SelectedRows.Count == 1) && (dataGridViewCollectedIDs.SelectedRows[0].Index < (dataGridViewCollectedIDs.Rows.Count - 1));
        }

        /// <summary>
        /// Moves the first selected row one place up by removing and reinserting it, then renumbers
        /// all descriptions to match the new order.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            if (dataGridViewCollectedIDs.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dataGridViewCollectedIDs.SelectedRows[0];
                int index = row.Index;
                dataGridViewCollectedIDs.Rows.RemoveAt(index);
                dataGridViewCollectedIDs.Rows.Insert(index - 1, row);
                foreach (DataGridViewRow selectedRow in dataGridViewCollectedIDs.SelectedRows)
                {
                    selectedRow.Selected = false;
                }
                row.Selected = true;
                RefreshDescriptions();
            }
        }

        /// <summary>
        /// Mirror of buttonUp_Click for moving one place down; it also makes the moved row current
        /// so the grid keeps it in view.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            if (dataGridViewCollectedIDs.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dataGridViewCollectedIDs.SelectedRows[0];
                int index = row.Index;
                dataGridViewCollectedIDs.Rows.RemoveAt(index);
                dataGridViewCollectedIDs.Rows.Insert(index + 1, row);
                foreach (DataGridViewRow selectedRow in dataGridViewCollectedIDs.SelectedRows)
                {
                    selectedRow.Selected = false;
                }
                RefreshDescriptions();
                row.Selected = true;
                dataGridViewCollectedIDs.CurrentCell = row.Cells[0];
            }
        }

        /// <summary>
        /// Saves every listed card, taking row 0 each time and removing it only after its save
        /// succeeds, so on an error or a Cancel the unsaved rows stay in the grid.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Becomes true after the per-card dialog returns Retry; every later existing card then
            // reuses the stored choices without asking again.
            Boolean canceled = false;
            int insertedCards = 0;
            int updatedCards = 0;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                while (dataGridViewCollectedIDs.Rows.Count > 0)
                {
                    CollectedCard card = (CollectedCard)dataGridViewCollectedIDs.Rows[0].Tag;
                    IDCard idCard = _database.FindCardCode(card.UidString);

                    if (idCard != null)
                    {
                        if (!canceled)
                        {
                            CollectIDDialog dialog = new CollectIDDialog(checkBoxCreatePersonalCards.Checked);

                            card.Id = idCard.Id;
                            card.IdPerson = idCard.IDPerson;
                            // The status is worked out again from the current database record, in
                            // the same order as InsertCard.
                            if (idCard.IDPerson > 0)
                            {
                                card.CardStatus = CollectedCard.CardStatuses.AssignedCard;
                                IDPerson person = _database.LoadIDPersonShort(card.IdPerson);
                                card.StatusDescription = String.Format(rsCardStatusAssignedCard, idCard.Text, person.ToString());
                            }
                            else if (idCard.Deleted)
                            {
                                card.CardStatus = CollectedCard.CardStatuses.DeletedCard;
                                card.StatusDescription = String.Format(rsCardStatusDeletedCard, idCard.Text);
                            }
                            else
                            {
                                card.CardStatus = CollectedCard.CardStatuses.ExistingCard;
                                card.StatusDescription = String.Format(rsCardStatusExistingCard, idCard.Text);
                            }

                            dialog.UseCurrentDescription = _useCurrentDescription;
                            dialog.ChangeFlags = _changeCardFlags;
                            // When flags are not being changed, the per-card dialog shows the
                            // card's current flags instead of the remembered ones.
                            if (_changeCardFlags)
                            {
                                dialog.FlagVisitors = _flagVisitors;
                                dialog.FlagOneShot = _flagOneShot;
                                dialog.FlagAPSKey = _flagAPSKey;
                            }
                            else
                            {
                                dialog.FlagVisitors = idCard.Visitors;
                                dialog.FlagOneShot = idCard.OneShot;
                                dialog.FlagAPSKey = idCard.APSKey;
                            }
                            dialog.PersonalCardOperation = _personalCardOperation;

                            dialog.UIDString = card.UidString;
                            dialog.NewDescription = card.Description;
                            dialog.CardStatusText = card.StatusDescription;
                            dialog.CardStatusImage = card.StatusImage;

                            dialog.CurrentDescription = idCard.Text;
                            // The wait cursor is dropped while the modal per-card dialog is open
                            // and set again after it closes.
                            Cursor.Current = Cursors.Default;
                            switch (dialog.ShowDialog())
                            {
                                case DialogResult.Retry:
                                    canceled = true;
                                    _useCurrentDescription = dialog.UseCurrentDescription;
                                    _changeCardFlags = dialog.ChangeFlags;
                                    _flagVisitors = dialog.FlagVisitors;
                                    _flagOneShot = dialog.FlagOneShot;
                                    _flagAPSKey = dialog.FlagAPSKey;
                                    _personalCardOperation = dialog.PersonalCardOperation;
                                    break;

                                case DialogResult.OK:
                                    _useCurrentDescription = dialog.UseCurrentDescription;
                                    _changeCardFlags = dialog.ChangeFlags;
                                    _flagVisitors = dialog.FlagVisitors;
                                    _flagOneShot = dialog.FlagOneShot;
                                    _flagAPSKey = dialog.FlagAPSKey;
                                    _personalCardOperation = dialog.PersonalCardOperation;
                                    break;

                                case DialogResult.Cancel:
                                    // Cancel stops the save loop and, by resetting DialogResult,
                                    // keeps this dialog open with the remaining rows; the summary
                                    // message is skipped.
                                    DialogResult = DialogResult.None;
                                    return;
                            }
                            Cursor.Current = Cursors.WaitCursor;
                        }

                        // The stored choices are applied whether they were just confirmed or
                        // carried over after Retry.
                        if (!_useCurrentDescription)
                        {
                            idCard.Text = card.Description;
                        }
                        if (_changeCardFlags)
                        {
                            idCard.Visitors = _flagVisitors;
                            idCard.OneShot = _flagOneShot;
                            idCard.APSKey = _flagAPSKey;
                        }

                        switch (_personalCardOperation)
                        {
                            case CollectIDDialog.PersonalCardOperations.ReleaseAndAssignNew:
                                // Creates a new person named after the card's text in the chosen
                                // folder and links the card to it; without a folder the card's
                                // person link is left unchanged.
                                if (linkLabelFolder.Tag is IDFolder)
                                {
                                    IDPerson person = new IDPerson();
                                    person.Family = idCard.Text;
                                    person.ParentFolder = (IDFolder)linkLabelFolder.Tag;
                                    _database.SaveIDPerson(person);
                                    idCard.IDPerson = person.Id;
                                }
                                break;

                            case CollectIDDialog.PersonalCardOperations.ReleaseOnly:
                                idCard.IDPerson = 0;
                                break;
                        }

                        // Every known card that is saved is also marked as not deleted.
                        idCard.Deleted = false;
                        _database.SaveIDCard(idCard);
                        updatedCards += 1;
                    }
                    else
                    {
                        idCard = new IDCard();
                        idCard.Code = new IDCardCode(card.Uid);
                        idCard.Text = card.Description;
                        // A new card gets a person only when personal cards are requested and a
                        // folder is chosen; the person's family name is the card's description.
                        if ((idCard.IDPerson == 0) && checkBoxCreatePersonalCards.Checked && (linkLabelFolder.Tag is IDFolder))
                        {
                            IDPerson person = new IDPerson();
                            person.Family = idCard.Text;
                            person.ParentFolder = (IDFolder)linkLabelFolder.Tag;
                            _database.SaveIDPerson(person);
                            idCard.IDPerson = person.Id;
                        }
                        _database.SaveIDCard(idCard);
                        insertedCards += 1;
                    }

                    dataGridViewCollectedIDs.Rows.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                // After any exception the dialog stays open; rows saved before the failure are
                // already gone from the grid.
                DialogResult = DialogResult.None;
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Shown after a full run and after an error, with the counts saved so far.
            MessageBox.Show(String.Format(rsInsertedCards, insertedCards) + "\r\n" + String.Format(rsModifiedCards, updatedCards), DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing with rows still in the list asks first, defaulting to No; answering No keeps
            // the dialog open.
            if ((dataGridViewCollectedIDs.Rows.Count > 0) && (MessageBox.Show(rsReallyQuit, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
            {
                DialogResult = DialogResult.None;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string path = "file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
                Process.Start(path);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CollectIDsDialog_Shown(object sender, EventArgs e)
        {
            // No SelectionChanged has fired yet, so this sets the Delete, Up and Down buttons for
            // the initial grid state.
            dataGridViewCollectedIDs_SelectionChanged(this, EventArgs.Empty);
        }

        private void buttonDefaultDescriptionPattern_Click(object sender, EventArgs e)
        {
            // Setting the text fires TextChanged, which refreshes the example and all
            // descriptions.
            textBoxDescriptionPattern.Text = rsDefaultDescriptionPattern;
        }
        #endregion interface
    } // public class CollectIDsDialog : Form, ITranslatable
} // namespace SelriVex.EventsOnline
