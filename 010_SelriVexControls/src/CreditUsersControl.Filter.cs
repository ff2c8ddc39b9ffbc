/*
 * Part of a WinForms control that lists users' credit operations and lets an operator pick a user,
 * choose a time period, page through results and open credit dialogs. A user is picked by typing
 * into an auto-complete box, whose suggestions RefreshFilterData builds from the database. A card
 * read by a networked microreader client, handled in OnCard, fills the same box. A matching name
 * becomes the condition that RefreshCreditOperations uses. The cancel, sell and lock buttons open
 * dialogs and reload the list when a dialog returns true. Layout, filter dates and last-used
 * options are written to and read back from one configuration section under matching keys, and the
 * microreader connection is rebuilt from three settable values: address, port and an enable flag.
 */
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using SelriVex.Controls.Properties;
using SelriVex.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Translations;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using DiaText = RALLARIO.Winform.Translations.DiaText;

namespace SelriVex.Controls
{
    /// <summary>
    /// A control that displays the credit operations of users
    /// </summary>
    public partial class CreditUsersControl : UserControl, ITranslatable, IControl
    {
        #region Text

        public string ButtonHint { get { return rsCreditOperationsButtonHint; } }

        #endregion

        #region Button Events

        /// <summary>
        /// Operation to cancel the selected credit
        /// If successful, the controll will update its list
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void buttonCancelOperation_Click(object sender, EventArgs e)
        {
            // the credit must not drop below zero after the cancellation
            if (dataGridViewCreditOperations.SelectedRows.Count == 1)
            {
                // The grid rows are bound to CRKreditOperation objects, so the selected row's
                // DataBoundItem is cast straight to one. The user comes from the Tag of
                // labelSelectedUserValue. If that Tag is not an IDPerson, `as` gives null and
                // reading Id throws.
                CRKreditOperation op = (CRKreditOperation)dataGridViewCreditOperations.SelectedRows[0].DataBoundItem;
                // Cancelling reverses the operation's change, so the balance after cancelling is
                // the current balance minus ZmenaKreditu. For example, a balance of 50 with a +80
                // top-up gives -30 and is refused, while a -20 charge gives 70 and is allowed.
                if (_database.GetKreditActualValue((labelSelectedUserValue.Tag as IDPerson).Id) - op.ZmenaKreditu < 0)
                {
                    ExtendedMessageBox.Show(rsCreditCannotBeCancelledBody, rsCreditCannotBeCancelledCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, true, false, false, this.Owner);
                    return;
                }
                // The cancel dialog gets the operation id, a caption built as "type name
                // (formatted change)" and the negated change as the correcting amount, e.g. -80
                // for a +80 top-up. The balance is read again here rather than reused from the
                // check above.
                if (crKreditStornoDlg.Edit(_database, labelSelectedUserValue.Text, (labelSelectedUserValue.Tag as IDPerson).Id, _database.GetKreditActualValue((labelSelectedUserValue.Tag as IDPerson).Id), op.IdKreditOperace, string.Format("{0} ({1})", op.TypOperace.Nazev, op.GetZmenaKreditu), -op.ZmenaKreditu) == true)
                {
                    // The list reloads only when the dialog returns true; a cancelled dialog
                    // leaves it untouched.
                    RefreshCreditOperations();
                }
            }
        }

        /// <summary>
        /// Sells credit (or sells stamps)
        /// If successful, the controll will update its list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSellCredit_Click(object sender, EventArgs e)
        {
            bool value = true;
            // Users with BypassKredit set need an explicit Yes before the sell dialog opens. Any
            // other answer clears value, and the dialog never opens.
            if ((labelSelectedUserValue.Tag as IDPerson).BypassKredit && ExtendedMessageBox.Show(rsPersonExcludedMessage, rsPersonExcludedTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this.Owner) != DialogResult.Yes)
            {
                value = false;
            }
            // Because of the short-circuit, the dialog and the balance read run only while value
            // is still true.
            if (value && crKreditZmenaDlg.Edit(_database, labelSelectedUserValue.Text, (labelSelectedUserValue.Tag as IDPerson).Id, _database.GetKreditActualValue((labelSelectedUserValue.Tag as IDPerson).Id)) == true)
            {
                RefreshCreditOperations();
            }
        }

        /// <summary>
        /// Locks the credit or the stamps (no enter and exit from parking)
        /// If successful, the controll will update its list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLockUsersOperations_Click(object sender, EventArgs e)
        {
            // Unlike selling, locking asks for no confirmation for BypassKredit users. It opens
            // the lock dialog with the current balance and reloads on success.
            if (crKreditZamekDlg.Edit(_database, labelSelectedUserValue.Text, (labelSelectedUserValue.Tag as IDPerson).Id, _database.GetKreditActualValue((labelSelectedUserValue.Tag as IDPerson).Id)) == true)
            {
                RefreshCreditOperations();
            }
        }

        /// <summary>
        /// This is the get interface of the condition to that the control is getting all its condition parameters to build the query for the database on multiple times.
        /// </summary>
        /// <param name="condition">Give the CRKreditViewCondition to get all its parameters</param>
        private void GetCondition(CRKreditViewCondition condition)
        {
            // user id
            if (textBoxUser.Tag is IDPerson)
            {
                // A matched person stored in the text box Tag supplies both the id and the display
                // text of the condition.
                condition.IdUser = (textBoxUser.Tag as IDPerson).Id;
                condition.UserString = (textBoxUser.Tag as IDPerson).ToString();
            }
            else
            {
                // With no matched person the condition gets -1 and an empty string, so a condition
                // object that is filled more than once never keeps a previous user.
                condition.IdUser = -1;
                condition.UserString = string.Empty;
            }
        }

        /// <summary>
        /// Flips to the previous data page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPreviousPage_Click(object sender, EventArgs e)
        {
            // Paging is handed to the background loader in _thread; without one, the click does
            // nothing.
            if (_thread != null)
                _thread.PreviousPage();
        }

        /// <summary>
        /// Flips to the next data page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNextPage_Click(object sender, EventArgs e)
        {
            if (_thread != null)
            {
                // The next button is disabled before the request, so repeated clicks cannot ask
                // for more pages while one loads. This method never enables it again.
                _buttonNextPage.Enabled = false;
                _thread.NextPage();
            }
        }

        #endregion

        #region Database

        /// <summary>
        /// Setter for the database used
        /// </summary>
        public IDDatabase Database
        {
            set
            {
                _database = value;
                // A non-null database enables the condition panel and loads users, operators and
                // operation types, which also reconnects the microreader. Setting null stores null
                // but leaves the panel as it was.
                if (_database != null)
                {
                    tableLayoutPanelConditionBuilder.Enabled = true;
                    RefreshFilterData();
                }
            }
        }

        /// <summary>
        /// Sets the ip address of the microreader interface 
        /// </summary>
        public IPAddress MicroreaderIPAddress
        {
            set
            {
                bool e = false;
                // e records whether a live client was closed because the address changed. Only
                // then does a reconnect start; with no client yet, the new address is just stored
                // for the next ReconnectMicroreader.
                if (_microreaderClient != null && _microreaderIPAddress != value)
                {
                    e = true;
                    _microreaderClient.OnCard -= _microreaderClient_OnCard;
                    _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
                    _microreaderClient.Close();
                    _microreaderClient = null;
                }

                // The address is stored after the close and before the reconnect, so
                // ReconnectMicroreader opens the new address.
                _microreaderIPAddress = value;

                if (e)
                {

                    ReconnectMicroreader();
                }
            }
        }

        /// <summary>
        /// Sets the ip port of the microreader interface 
        /// </summary>
        public int MicroreaderIPPort
        {
            set
            {
                bool e = false;
                // Works like the address setter: changing the port on a live client closes it and
                // reconnects with the new port, otherwise the value waits for the next reconnect.
                if (_microreaderClient != null && _microreaderIPPort != value)
                {
                    e = true;
                    _microreaderClient.OnCard -= _microreaderClient_OnCard;
                    _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
                    _microreaderClient.Close();
                    _microreaderClient = null;
                }

                _microreaderIPPort = value;

                if (e)
                {
                    ReconnectMicroreader();
                }
            }
        }

        public bool ConnectMicroreader
        {
            set
            {
                bool e = false;
                // Toggling the flag on a live client closes it and calls ReconnectMicroreader.
                // With true it opens a new client; with false it goes through
                // DisconnectMicroreader. With no client, setting true does not connect by itself.
                if (_microreaderClient != null && _connectMicroreader != value)
                {
                    e = true;
                    _microreaderClient.OnCard -= _microreaderClient_OnCard;
                    _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
                    _microreaderClient.Close();
                    _microreaderClient = null;
                }

                _connectMicroreader = value;

                if (e)
                {
                    ReconnectMicroreader();
                }
            }
        }

        /// <summary>
        /// Reconnects to the microreader interface according to the ip address and port.
        /// </summary>
        public void ReconnectMicroreader()
        {
            try
            {
                // The wait cursor is restored in finally on every path, including failures.
                Cursor.Current = Cursors.WaitCursor;

                // Any previous client is unsubscribed and closed before a new one is made, so the
                // field holds one connection at a time.
                if (_microreaderClient != null)
                {
                    _microreaderClient.OnCard -= _microreaderClient_OnCard;
                    _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
                    _microreaderClient.Close();
                    _microreaderClient = null;
                }

                if (_connectMicroreader == true)
                {
                    // The status shows connecting before Open. The Connected event later switches
                    // it to connected, and the Disconnected event to the error state.
                    EnvironmentConnecting();
                    _microreaderClient = new MicroreaderClient();
                    _microreaderClient.OnCard += _microreaderClient_OnCard;
                    _microreaderClient.Disconnected += _microreaderClient_Disconnected;
                    _microreaderClient.Connected += _microreaderClient_Connected;
                    // The address must be set: ToString on a null address throws. That failure,
                    // like any failure of Open, lands in the catch and shows the disconnected
                    // status.
                    _microreaderClient.Open(_microreaderIPAddress.ToString(), _microreaderIPPort, 64);
                }
                else
                {
                    DisconnectMicroreader();
                }
            }
            catch
            {
                EnvironmentDisconnected();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This method refreshes the data of this control(users and operations)
        /// </summary>
        public void RefreshData()
        {
            // Filter data is loaded first, so the user, operator and type lookups are current
            // before the operation list reloads. Without a database nothing happens.
            if (_database != null)
            {
                RefreshFilterData();
                RefreshCreditOperations();
            }
        }

        #endregion

        #region OnLoad/OnClose

        /// <summary>
        /// This method loads presettings to fit the window correctly in the application
        /// </summary>
        public void ReadVisualSetting()
        {
            try
            {
                // settings
                NameValueCollection nvc = ConfigurationXml.GetSection(this, Name);
                // Selected Tablefont is simple
                float fontSize = 0;
                // The stored size is parsed with the current culture, the same culture
                // WriteVisualSetting uses to format it.
                if (nvc["CreditOperationsTableFontSize"] != null)
                {
                    if (float.TryParse(nvc["CreditOperationsTableFontSize"], out fontSize))
                    {
                        dataGridViewCreditOperations.Font = new Font(this.dataGridViewCreditOperations.Font.FontFamily, fontSize, FontStyle.Regular);
                        dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
                    }
                }

                // False Font or 0 ===> Set to default Font Size
                if ((fontSize == 0) || (fontSize > 24f))
                {
                    FontSizeDefault();
                }
                _newCreditOperationsFirst = (bool)ConfigurationXml.GetValue(nvc, "NewCreditOperationsFirst", _newCreditOperationsFirst);
                _pageSize = (int)ConfigurationXml.GetValue(nvc, "PageSize", _pageSize);
                // table layout setting
                ConfigurationXml.LoadConfiguration(this, Name, dataGridViewCreditOperations);
                ConfigurationXml.LoadConfiguration(this, Name, splitContainerMainVertical);

                DateTime tempDateTime;
                // Dates are stored in a fixed invariant "yyyy-MM-ddTHH:mm:ss" form. The value
                // passed in for the from picker is now minus one day, and for the to picker it is
                // now. A string that does not parse leaves the picker unchanged.
                if (DateTime.TryParse((string)ConfigurationXml.GetValue(nvc, dateTimePickerDateFrom.Name, DateTime.Now.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)), out tempDateTime))
                    dateTimePickerDateFrom.Value = tempDateTime;

                if (DateTime.TryParse((string)ConfigurationXml.GetValue(nvc, dateTimePickerDateTo.Name, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)), out tempDateTime))
                    dateTimePickerDateTo.Value = tempDateTime;
                // The setting is assigned through the TimePeriodFilterSetting property, not the
                // _timePeriodFilterSetting field, which is only passed into GetValue.
                TimePeriodFilterSetting = (IDDatabase.TimePeriodFilterSettings)ConfigurationXml.GetValue(nvc, "TimePeriodFilterSetting", _timePeriodFilterSetting);

                _lastImageDir = (string)ConfigurationXml.GetValue(nvc, "LastImagesDir", _lastImageDir);
                _lastResultDir = (string)ConfigurationXml.GetValue(nvc, "LastResultDir", _lastResultDir);
                _lastResultExtension = (string)ConfigurationXml.GetValue(nvc, "LastResultExtension", _lastResultExtension);
                _lastOutputRange = (SelectOutputRangeWithSummaryDialog.Results)ConfigurationXml.GetValue(nvc, "LastOutputRange", _lastOutputRange);
                _lastSelectedPrinter = (string)ConfigurationXml.GetValue(nvc, "LastSelectedPrinter", _lastSelectedPrinter);
                _lastUserAutocompleteOptions = (SelectUserAutocompleteOptionsDialog.Options)ConfigurationXml.GetValue(nvc, "LastUserAutocompleteOptions", _lastUserAutocompleteOptions);
            }
            catch (Exception e)
            {
                // An exception stops the remaining reads; settings applied before it stay in
                // effect.
                MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void control_NameChanged(object sender, EventArgs e)
        {
            if (sender is CreditViewConditionControl)
            {
                // This is a reference comparison. The header text changes only when the renamed
                // condition control holds the same condition object shown in the summary panel;
                // renaming any other condition leaves the header alone.
                if (panelSummaryContainer.Tag == (object)((CreditViewConditionControl)sender).Condition)
                {
                    labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, ((CRKreditViewCondition)panelSummaryContainer.Tag).Name);
                }
            }
        }

        /// <summary>
        /// This method saves atributes to settings.xml to be loaded again during the initialize process.
        /// </summary>
        public void WriteVisualSetting()
        {
            // settings
            NameValueCollection nvc = new NameValueCollection();
            // The font size is written with current-culture ToString, matching the parse in
            // ReadVisualSetting. The keys here mirror the keys read there one for one.
            ConfigurationXml.SetValue(nvc, "CreditOperationsTableFontSize", dataGridViewCreditOperations.Font.Size.ToString());
            ConfigurationXml.SetValue(nvc, "NewCreditOperationsFirst", _newCreditOperationsFirst);
            ConfigurationXml.SetValue(nvc, "PageSize", _pageSize);
            // Both dates are added in the same invariant format that ReadVisualSetting parses
            // back.
            nvc.Add(dateTimePickerDateFrom.Name, dateTimePickerDateFrom.Value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            nvc.Add(dateTimePickerDateTo.Name, dateTimePickerDateTo.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            ConfigurationXml.SetValue(nvc, "TimePeriodFilterSetting", _timePeriodFilterSetting);

            ConfigurationXml.SetValue(nvc, "LastImagesDir", _lastImageDir);
            ConfigurationXml.SetValue(nvc, "LastResultDir", _lastResultDir);
            ConfigurationXml.SetValue(nvc, "LastResultExtension", _lastResultExtension);
            ConfigurationXml.SetValue(nvc, "LastOutputRange", _lastOutputRange);
            ConfigurationXml.SetValue(nvc, "LastSelectedPrinter", _lastSelectedPrinter);
            ConfigurationXml.SetValue(nvc, "LastUserAutocompleteOptions", _lastUserAutocompleteOptions);

            // table layout setting
            nvc = ConfigurationXml.AppendConfiguration(nvc, dataGridViewCreditOperations);
            nvc = ConfigurationXml.AppendConfiguration(nvc, splitContainerMainVertical);
            // The collection, with grid and splitter layout appended, is stored under this
            // control's Name, the same section ReadVisualSetting loads.
            ConfigurationXml.SetSection(this, Name, nvc);
        }

        public void Close()
        {
            // The client is detached and closed as in DisconnectMicroreader, but without its
            // status change or message box. The background loader is then stopped if one exists.
            if (_microreaderClient != null)
            {
                _microreaderClient.OnCard -= _microreaderClient_OnCard;
                _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
                _microreaderClient.Close();
                _microreaderClient = null;
            }
            if (_thread != null)
                CloseThread();
        }

        #endregion

        #region Credit Operations DataGrid Font Size

        /// <summary>
        /// Changes the font size (with Ctrl) or scrolls horizontally (with Shift) in the credit operations output list 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewCreditOperations_MouseWheel(object sender, MouseEventArgs e)
        {
            // The last key still held on the grid, stored by KeyDown and cleared by KeyUp, decides
            // what the wheel does. With no key held, the wheel keeps its normal behaviour.
            if (_lastDataGridViewCreditOperationsKeyDownEventArgs != null)
            {
                if (_lastDataGridViewCreditOperationsKeyDownEventArgs.Modifiers == Keys.Control)
                {
                    ((HandledMouseEventArgs)e).Handled = true;
                    // Wheel up enlarges the font; wheel down, or a zero delta, shrinks it.
                    if (e.Delta > 0)
                        FontSizeAdd();
                    else
                        FontSizeSubtract();
                }
                else if (_lastDataGridViewCreditOperationsKeyDownEventArgs.KeyCode == Keys.ShiftKey)
                {
                    if (e.Delta < 0)
                    {
                        // Shift plus wheel scrolls sideways by twice the font size in pixels; for
                        // example, a 9 pt font gives 18 pixels per step. Wheel down moves right.
                        dataGridViewCreditOperations.HorizontalScrollingOffset += (int)(dataGridViewCreditOperations.Font.Size * 2);
                    }
                    else
                    {
                        // Wheel up moves left but stops at zero: an offset of 10 with a step of 18
                        // becomes 0, not negative.
                        if (dataGridViewCreditOperations.HorizontalScrollingOffset > dataGridViewCreditOperations.Font.Size * 2)
                            dataGridViewCreditOperations.HorizontalScrollingOffset -= (int)(dataGridViewCreditOperations.Font.Size * 2);
                        else
                            dataGridViewCreditOperations.HorizontalScrollingOffset = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Increases the font size of the font of the credit operations output list 
        /// </summary>
        private void FontSizeAdd()
        {
            // Each step scales the size by 10 percent, capped at APSDefaults.MaxFontSize; 10
            // becomes 11. Rows are resized so the taller text fits.
            float fontSizeAdd = dataGridViewCreditOperations.Font.Size * 1.1f;
            if (fontSizeAdd > APSDefaults.MaxFontSize)
            {
                fontSizeAdd = APSDefaults.MaxFontSize;
            }
            dataGridViewCreditOperations.Font = new Font(this.dataGridViewCreditOperations.Font.FontFamily, fontSizeAdd, FontStyle.Regular);
            dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
        }

        /// <summary>
        /// Decreases the font size of the font of the credit operations output list 
        /// </summary>
        private void FontSizeSubtract()
        {
            // Dividing by 1.1 undoes one enlarge step, taking 11 back to 10. The result is floored
            // at APSDefaults.MinFontSize.
            float fontSizeSubtract = dataGridViewCreditOperations.Font.Size / 1.1f;
            if (fontSizeSubtract < APSDefaults.MinFontSize)
            {
                fontSizeSubtract = APSDefaults.MinFontSize;
            }
            dataGridViewCreditOperations.Font = new Font(this.dataGridViewCreditOperations.Font.FontFamily, fontSizeSubtract, FontStyle.Regular);
            dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
        }

        /// <summary>
        /// Reset to the default font size of the font of the credit operations output list 
        /// </summary>
        private void FontSizeDefault()
        {
            // Rows are resized after the reset as well, so their height follows the new font.
            dataGridViewCreditOperations.Font = new Font(this.dataGridViewCreditOperations.Font.FontFamily, APSDefaults.DefaultFontSize, FontStyle.Regular);
            dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);

        }

        #endregion

        #region Filter User/Operation

        /// <summary>
        /// Make the filter panel visible
        /// </summary>
        private void ShowFilter()
        {
            panelFilterContainer.Visible = true;
        }

        /// <summary>
        /// Block to retrieve the data from the database necesssary to use auto-complete at this control.
        /// </summary>
        private void RefreshFilterData()
        {
            // The three lookups are emptied before anything is read. With no database, or after a
            // failure, they are left empty or partly filled rather than holding old entries.
            _users.Clear();
            _operationTypes.Clear();
            _operators.Clear();

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Both lists start empty, so the user loops below add nothing when there is no
                // database or nobody is logged in.
                List<IDPerson> personal = new List<IDPerson>();
                List<IDPerson> personalRemoved = new List<IDPerson>();
                if (_database != null)
                {
                    if (_database.LoggedInUser != null)
                    {
                        personal = _database.GetCreditSystemAllUsers();
                        personalRemoved = _database.GetCreditSystemDeletedUsers();
                    }

                    // A value that is not an int leaves _visFolderId as it was.
                    var visFolderId = _database.ReadPromennaValue("Navstevy_Slozka");
                    if (visFolderId is int)
                        _visFolderId = (int)visFolderId;
                }
                AutoCompleteStringCollection autoComplete = new AutoCompleteStringCollection();
                // Every user goes into _users, but only users allowed by the autocomplete options
                // become suggestions. TextChanged matches against _users, so a typed name that is
                // never suggested can still select a user.
                foreach (IDPerson iDPerson in personal)
                {
                    _users.Add(iDPerson.Id, iDPerson);

                    // With a visitor folder set, a user in that folder is a visitor and any other
                    // user is a resident. The two checks exclude each other, so each user is
                    // suggested once at most; with only the Visitors option, visitors appear and
                    // residents do not.
                    if (_visFolderId > 0)
                    {
                        if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Visitors) && iDPerson.IdFolder == _visFolderId)
                            autoComplete.Add(iDPerson.ToString());
                        if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Residents) && iDPerson.IdFolder != _visFolderId)
                            autoComplete.Add(iDPerson.ToString());
                    }
                    else
                    {
                        // Without a visitor folder, everyone is treated as a resident and
                        // suggested only under the Residents option.
                        if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Residents))
                            autoComplete.Add(iDPerson.ToString());
                    }
                }

                foreach (IDPerson iDPerson in personalRemoved)
                {
                    // Deleted users join the same _users lookup as active ones, so typing a
                    // deleted user's exact name still matches. They are suggested only when the
                    // Deleted option is set.
                    _users.Add(iDPerson.Id, iDPerson);
                    if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Deleted))
                        autoComplete.Add(iDPerson.ToString());
                }
                // The suggestion collection is assigned to the text box only after it has been
                // filled.
                textBoxUser.AutoCompleteCustomSource = autoComplete;
                IDPersonCollection operatorCollection = new IDPersonCollection();
                if (_database != null)
                {
                    operatorCollection = _database.GetCreditSystemOperators();
                }
                if (operatorCollection.Count > 0)
                {
                    foreach (IDPerson iDPerson in operatorCollection)
                    {
                        // Operators and operation types are keyed by id with a ContainsKey check,
                        // so a repeated id keeps its first entry.
                        if (_operators.ContainsKey(iDPerson.Id) == false)
                            _operators.Add(iDPerson.Id, iDPerson);
                    }
                }
                var types = new CRKreditOperationTypeCollection();
                if (_database != null)
                {
                    types = _database.GetKreditOperationTypes();
                }
                if (types.Count > 0)
                {
                    foreach (CRKreditOperationType operationTypeCollection in types)
                    {
                        if (_operationTypes.ContainsKey(operationTypeCollection.IdKreditTypOperace) == false)
                            _operationTypes.Add(operationTypeCollection.IdKreditTypOperace, operationTypeCollection);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // This runs after the finally, so the microreader reconnects even when loading failed.
            // Because the Database setter calls this method, assigning a database also rebuilds
            // the connection.
            ReconnectMicroreader();
        }

        private void textBoxUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter confirms the typed user. Unmatched text gets a warning, and because
                // TextChanged then nulled _condition, no reload follows.
                if (!(textBoxUser.Tag is IDPerson))
                    MessageBox.Show(string.Format(rsStringNotFoundInPersonalCards, textBoxUser.Text), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (_condition != null)
                    RefreshCreditOperations();
            }
        }

        private void textBoxUser_TextChanged(object sender, EventArgs e)
        {
            if (textBoxUser.Text.Length != 0)
            {
                bool find = false;
                foreach (KeyValuePair<int, IDPerson> item in _users)
                {
                    // Each user's display text is compared with the box as a whole string,
                    // ignoring case. The first match wins, and a new condition carrying that
                    // user's id replaces the old one.
                    if (string.Compare(item.Value.ToString(), textBoxUser.Text, true) == 0)
                    {
                        find = true;
                        textBoxUser.Tag = item.Value;
                        _condition = new CRKreditViewCondition();
                        _condition.IdUser = item.Key;
                        _condition.UserString = item.Value.ToString();
                        break;
                    }
                }
                if (find)
                {
                    textBoxUser.BackColor = SystemColors.Window;
                }
                else
                {
                    // With no match the box turns pink and both Tag and condition are cleared, so
                    // GetCondition gives -1 and Enter only warns.
                    textBoxUser.BackColor = Color.LightPink;
                    textBoxUser.Tag = null;
                    _condition = null;
                }
            }
            else
            {
                // Empty text resets the colour and Tag but leaves _condition as it was.
                textBoxUser.BackColor = SystemColors.Window;
                textBoxUser.Tag = null;
            }
        }

        #endregion

        #region Linklabels for filter

        /// <summary>
        /// Displays the result of the current day
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void linkLabelDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each period link stores its period through the TimePeriodFilterSetting property and
            // reloads the list at once.
            TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastDay;
            RefreshCreditOperations();
        }

        /// <summary>
        /// Displays the result of the current week
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastWeek;
            RefreshCreditOperations();
        }

        /// <summary>
        /// Displays the result of the current month
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastMonth;
            RefreshCreditOperations();
        }

        /// <summary>
        /// Displays all results
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void linkLabelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.AllEvents;
            RefreshCreditOperations();
        }

        /// <summary>
        /// Displays the result of the personal Time interval settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelCustom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Custom is set the same way as the fixed periods and triggers an immediate reload.
            TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.Custom;
            RefreshCreditOperations();
        }

        #endregion

        #region Microreader

        private void EnvironmentConnecting()
        {
            // The connecting and error states show a hand cursor and a reconnect tooltip on the
            // status picture. The connected and disconnected states clear the tooltip and restore
            // the default cursor.
            this.pictureBoxMicroreaderStatus.Image = Resources.CONNECTING_9;
            this.labelMicroreaderStatus.Text = rsConnectingIDMicroserver;
            toolTip1.SetToolTip(this.pictureBoxMicroreaderStatus, rsToolTipIDMicroserverReconnect);
            this.pictureBoxMicroreaderStatus.Cursor = Cursors.Hand;
        }

        private void EnvironmentConnected()
        {
            this.pictureBoxMicroreaderStatus.Image = Resources.OK_9;
            this.labelMicroreaderStatus.Text = rsIDMicroserverConnected;
            toolTip1.SetToolTip(this.pictureBoxMicroreaderStatus, null);
            this.pictureBoxMicroreaderStatus.Cursor = Cursors.Default;
        }

        private void EnvironmentDisconnected()
        {
            this.pictureBoxMicroreaderStatus.Image = Resources.DISABLED_9;
            this.labelMicroreaderStatus.Text = rsIDMicroserverDisconnected;
            toolTip1.SetToolTip(this.pictureBoxMicroreaderStatus, null);
            this.pictureBoxMicroreaderStatus.Cursor = Cursors.Default;
        }

        private void EnvironmentConnectionError()
        {
            this.pictureBoxMicroreaderStatus.Image = Resources.KO_9;
            this.labelMicroreaderStatus.Text = rsConnectionWithIDMicroserverFailed;
            toolTip1.SetToolTip(this.pictureBoxMicroreaderStatus, rsToolTipIDMicroserverReconnect);
            this.pictureBoxMicroreaderStatus.Cursor = Cursors.Hand;
        }

        private void _microreaderClient_OnCard(object sender, IDCardCode data)
        {
            // When called off the UI thread, the handler runs itself again on the UI thread
            // through Invoke, which waits for it to finish, and then returns.
            if (this.InvokeRequired)
            {
                Invoke(new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard), sender, data);
                return;
            }
            this.labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardUnknown, data.ToString());
            // The card code is looked up as text. There are four outcomes: unknown card, deleted
            // card, card not tied to a person, or card found.
            var card = _database.FindCardCode(data.ToString());

            if (card == null)
            {
                this.labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardUnknown, data.ToString());
            }
            else
            {
                if (card.Deleted)
                {
                    this.labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardDeleted, data.ToString());
                }
                else
                {
                    // Only a positive IDPerson on the card leads to a person lookup.
                    if (card.IDPerson > 0)
                    {
                        var idPerson = _database.FindIDPerson(new IDCardCode(data.ToString()));

                        // The visitor folder is read again with 0 as the fallback, and the result
                        // decides which autocomplete flag is turned on. A person in that folder
                        // adds Visitors and anyone else adds Residents. The flags stay set and
                        // shape suggestions from the next RefreshFilterData.
                        var visFolderId = (int)_database.ReadPromennaValue("Navstevy_Slozka", 0);
                        if (visFolderId > 0 && idPerson.IdFolder == visFolderId)
                            _lastUserAutocompleteOptions |= SelectUserAutocompleteOptionsDialog.Options.Visitors;
                        else
                            _lastUserAutocompleteOptions |= SelectUserAutocompleteOptionsDialog.Options.Residents;

                        // When this changes the text, TextChanged matches the person in _users and
                        // builds _condition before the reload below.
                        textBoxUser.Text = idPerson.ToString();
                        this.labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardFound, data.ToString());

                        RefreshCreditOperations();
                    }
                    else
                    {
                        this.labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardNotAssigned, data.ToString());
                    }
                }
            }
            // The timer starts after every outcome, including unknown, deleted and unassigned
            // cards.
            timerCardRead.Start();
        }

        private void _microreaderClient_Disconnected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Disconnect events are marshalled to the UI thread the same way card events are.
                Invoke(new EventHandler(_microreaderClient_Disconnected), sender, e);
                return;
            }
            // A dropped connection shows the error state with its reconnect tooltip, not the plain
            // disconnected state.
            EnvironmentConnectionError();
        }

        private void _microreaderClient_Connected(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Connect events are marshalled to the UI thread the same way before the status
                // changes.
                Invoke(new EventHandler(_microreaderClient_Connected), sender, e);
                return;
            }
            EnvironmentConnected();
        }

        public void DisconnectMicroreader()
        {
            try
            {
                // A failure while closing is shown in a message box instead of being thrown.
                if (_microreaderClient != null)
                {
                    _microreaderClient.OnCard -= _microreaderClient_OnCard;
                    _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
                    _microreaderClient.Close();
                    _microreaderClient = null;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The disconnected status is set afterwards in every case, even when no client was
            // open.
            EnvironmentDisconnected();
        }

        private void linkLabelFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This first read of the assigned folders happens outside the try, so an exception
            // here is not caught by this method. It needs a logged-in user.
            var folders = _database.GetAssignedFolders(_database.LoggedInUser);
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Administrators and global archive operators get every folder id from the tree
                // added to their assigned folders. Other users get their assigned folders read a
                // second time.
                if (_database.LoggedInUser.IsAdministrator() || _database.LoggedInUser.IsGlobalArchiveOperator)
                {
                    foreach (IDFolder item in _database.LoadIDStromCollection())
                    {
                        folders.Add(item.Id);
                    }
                }
                else
                {
                    folders = _database.GetAssignedFolders(_database.LoggedInUser);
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

        #endregion

        private void dataGridViewCreditOperations_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press is remembered for the wheel handler, including presses that also
            // change the font here.
            _lastDataGridViewCreditOperationsKeyDownEventArgs = e;
            // Ctrl with numpad minus shrinks the font and Ctrl with numpad plus enlarges it. Ctrl
            // with 0, on the numpad or the main row, resets it.
            if (e.KeyCode == Keys.Subtract && e.Modifiers == Keys.Control)
                FontSizeSubtract();
            if (e.KeyCode == Keys.Add && e.Modifiers == Keys.Control)
                FontSizeAdd();
            if (e.KeyCode == Keys.NumPad0 || e.KeyCode == Keys.D0)
            {
                if (e.Modifiers == Keys.Control)
                    FontSizeDefault();
            }
        }

        private void dataGridViewCreditOperations_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key forgets the stored press, so once Ctrl or Shift is let go, the
            // wheel scrolls the grid normally again.
            _lastDataGridViewCreditOperationsKeyDownEventArgs = null;
        }

    }
}
