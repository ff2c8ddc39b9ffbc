/*
 * Drives the filter side of a credit-operations view: it loads and saves the view's layout and
 * filter settings, fills the operation, operator and user pickers from the database, and manages
 * the condition editor panel. It also runs a card-reader client whose card events fill the user
 * box. panelConditionsContainer.Tag holds the condition being edited, and pictureBoxStar shows
 * whether the editor differs from it. Reader events come in off the UI thread, so each handler
 * marshals itself back with Invoke before it touches controls. Every path that closes the reader
 * client first detaches its OnCard and Disconnected handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using SelriVex.Controls.Properties;
using SelriVex.DeviceStatus;
using SelriVex.Dialogs;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Translations;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using DiaText = RALLARIO.Winform.Translations.DiaText;
using RALLARIO.Winform.Utils;

namespace SelriVex.Controls
{
  public partial class CreditViewControl : UserControl, ITranslatable, IControl
  {
    #region Public properties
    /// <summary>
    /// The client is rebuilt only when one exists and the address really changes. With no client
    /// the value is just stored and takes effect on the next ReconnectMicroreader call; setting the
    /// same address again does nothing.
    /// </summary>
    public IPAddress MicroreaderIPAddress
    {
      set
      {
        bool reconnect = false;
        if (_microreaderClient != null && _microreaderIPAddress != value)
        {
          reconnect = true;
          _microreaderClient.OnCard -= _microreaderClient_OnCard;
          _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
          _microreaderClient.Close();
          _microreaderClient = null;
        }
        _microreaderIPAddress = value;
        if (reconnect) ReconnectMicroreader();
      }
    }

    /// <summary>
    /// Same rule as the address setter: a differing port on a live client closes it and reconnects,
    /// while any other case only stores the value.
    /// </summary>
    public int MicroreaderIPPort
    {
      set
      {
        bool reconnect = false;
        if (_microreaderClient != null && _microreaderIPPort != value)
        {
          reconnect = true;
          _microreaderClient.OnCard -= _microreaderClient_OnCard;
          _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
          _microreaderClient.Close();
          _microreaderClient = null;
        }
        _microreaderIPPort = value;
        if (reconnect) ReconnectMicroreader();
      }
    }

    /// <summary>
    /// A change here on a live client goes through ReconnectMicroreader, which opens a new client
    /// when the flag is true and otherwise sets the disconnected status.
    /// </summary>
    public bool ConnectMicroreader
    {
      set
      {
        bool reconnect = false;
        if (_microreaderClient != null && _connectMicroreader != value)
        {
          reconnect = true;
          _microreaderClient.OnCard -= _microreaderClient_OnCard;
          _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
          _microreaderClient.Close();
          _microreaderClient = null;
        }
        _connectMicroreader = value;
        if (reconnect) ReconnectMicroreader();
      }
    }

    /// <summary>
    /// Any old client is closed before a new one is made, so two clients never both raise OnCard.
    /// The status shows "connecting" until the client's Connected event switches it. An exception
    /// during setup or Open sets the disconnected status, and the finally block restores the cursor
    /// either way.
    /// </summary>
    public void ReconnectMicroreader()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        if (_microreaderClient != null)
        {
          _microreaderClient.OnCard -= _microreaderClient_OnCard;
          _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
          _microreaderClient.Close();
          _microreaderClient = null;
        }
        if (_connectMicroreader)
        {
          EnvironmentConnecting();
          _microreaderClient = new MicroreaderClient();
          _microreaderClient.OnCard += _microreaderClient_OnCard;
          _microreaderClient.Disconnected += _microreaderClient_Disconnected;
          _microreaderClient.Connected += _microreaderClient_Connected;
          _microreaderClient.Open(_microreaderIPAddress.ToString(), _microreaderIPPort, MicroreaderClient.MicroreaderCardType.MicroreaderItouch);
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
    #endregion

    /// <summary>
    /// Does nothing without a database. The filter pickers are refilled before the operations are
    /// reloaded.
    /// </summary>
    public void RefreshData()
    {
      if (_database != null)
      {
        RefreshFilterData();
        RefreshCreditOperations();
      }
    }

    /// <summary>
    /// Restores layout and filter state from the control's configuration section, which
    /// WriteVisualSetting produces. The first call (_shown false) always hides the condition
    /// builder. Later calls show or hide it by the stored flag, hide it when the flag can't be
    /// parsed, and leave it as it is when the key is missing. Any exception is reported in an error
    /// box, and the settings after the failing step are then not applied.
    /// </summary>
    public void ReadVisualSetting()
    {
      try
      {
        NameValueCollection parameters = ConfigurationXml.GetSection(this, this.Name);
        if (_shown)
        {
          bool conditionBuilderVisible = false;
          if (parameters["ConditionBuilderVisible"] != null)
          {
            if (Boolean.TryParse(parameters["ConditionBuilderVisible"], out conditionBuilderVisible))
            {
              if (conditionBuilderVisible)
              {
                ShowFilter();
              }
              else
              {
                HideFilter();
              }
            }
            else
            {
              HideFilter();
            }
          }
        }
        else
        {
          _shown = true;
          HideFilter();
        }
        // The size stays 0 when the key is missing or unparsable, so the check below also covers
        // those cases. For example, a stored "30" is applied first and then replaced by the
        // default because it exceeds 24.
        float creditOperationTableFontSize = 0;
        if (parameters["CreditOperationsTableFontSize"] != null)
        {
          if (float.TryParse(parameters["CreditOperationsTableFontSize"], out creditOperationTableFontSize))
          {
            dataGridViewCreditOperations.Font = new Font(dataGridViewCreditOperations.Font.FontFamily, creditOperationTableFontSize, FontStyle.Regular);
            dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
          }
        }
        if (creditOperationTableFontSize == 0 || creditOperationTableFontSize > 24f)
          FontSizeDefault();

        // GetValue gets the current field as its fallback, so a missing key keeps the value the
        // field already had.
        _newCreditOperationsFirst = (bool)ConfigurationXml.GetValue(parameters, "NewCreditOperationsFirst", _newCreditOperationsFirst);
        _pageSize = (int)ConfigurationXml.GetValue(parameters, "PageSize", _pageSize);

        ConfigurationXml.LoadConfiguration(this, this.Name, dataGridViewCreditOperations);
        ConfigurationXml.LoadConfiguration(this, this.Name, splitContainerMainVertical);


        // Dates use the same invariant "yyyy-MM-ddTHH:mm:ss" form that WriteVisualSetting writes.
        // When nothing is stored, From falls back to one day ago and To to now.
        DateTime time;
        if (DateTime.TryParse((string)ConfigurationXml.GetValue(parameters, dateTimePickerDateFrom.Name, DateTime.Now.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)), out time))
        {
          dateTimePickerDateFrom.Value = time;
        }

        if (DateTime.TryParse((string)ConfigurationXml.GetValue(parameters, dateTimePickerDateTo.Name, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)), out time))
        {
          dateTimePickerDateTo.Value = time;
        }


        // This assigns the property rather than the field, so whatever its setter does runs here
        // too.
        TimePeriodFilterSetting = (IDDatabase.TimePeriodFilterSettings)ConfigurationXml.GetValue(parameters, "TimePeriodFilterSetting", _timePeriodFilterSetting);

        _lastImageDir = (string)ConfigurationXml.GetValue(parameters, "LastImagesDir", _lastImageDir);
        _lastResultDir = (string)ConfigurationXml.GetValue(parameters, "LastResultDir", _lastResultDir);
        _lastResultExtension = (string)ConfigurationXml.GetValue(parameters, "LastResultExtension", _lastResultExtension);
        _lastOutputRange = (SelectOutputRangeDialog.Results)ConfigurationXml.GetValue(parameters, "LastOutputRange", _lastOutputRange);
        _lastSelectedPrinter = (string)ConfigurationXml.GetValue(parameters, "LastSelectedPrinter", _lastSelectedPrinter);
        _lastUserAutocompleteOptions = (SelectUserAutocompleteOptionsDialog.Options)ConfigurationXml.GetValue(parameters, "LastUserAutocompleteOptions", _lastUserAutocompleteOptions);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Updates the header caption only when the renamed condition is the one loaded in the editor,
    /// which is the object kept in panelConditionsContainer.Tag.
    /// </summary>
    private void control_NameChanged(object sender, EventArgs e)
    {
      if (sender is CreditViewConditionControl && panelConditionsContainer.Tag == ((CreditViewConditionControl)sender).Condition)
      {
        labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, ((CRKreditViewCondition)panelConditionsContainer.Tag).Name);
      }
    }

    /// <summary>
    /// Asks for confirmation with "No" as the default button. On "Yes" the condition's control is
    /// removed from the panel by reference.
    /// </summary>
    private void control_DeleteConditionRequested(object sender, EventArgs e)
    {
      if (sender is CreditViewConditionControl)
      {
        CreditViewConditionControl senderControl = (CreditViewConditionControl)sender;
        if (MessageBox.Show(string.Format(rsReallyDeleteCondition, senderControl.Condition.Name), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          for (int i = 0; i < panelConditionsContainer.Controls.Count; i++)
          {
            if (panelConditionsContainer.Controls[i] == sender)
            {
              panelConditionsContainer.Controls.RemoveAt(i);
              break;
            }
          }

          // When the deleted condition is the one being edited, GetCondition is passed it and its
          // Changed flag is cleared, then SetCondition(null) detaches the editor. The filter is
          // hidden only if that call returns true.
          if (panelConditionsContainer.Tag == ((CreditViewConditionControl)sender).Condition)
          {
            GetCondition(senderControl.Condition);
            senderControl.Condition.Changed = false;
            if (SetCondition(null))
              HideFilter();
          }
        }
      }
    }

    /// <summary>
    /// Loads the clicked condition only when it differs from the one already in the editor and
    /// SetCondition accepts the switch. The star then shows whether the editor differs from the
    /// newly loaded condition.
    /// </summary>
    private void control_EditConditionRequested(object sender, EventArgs e)
    {
      CRKreditViewCondition selectedCondition = ((CreditViewConditionControl)sender).Condition;
      if (panelConditionsContainer.Tag != selectedCondition && SetCondition(selectedCondition))
      {
        pictureBoxStar.Visible = ConditionChanged();
      }
    }

    /// <summary>
    /// Builds the configuration section that ReadVisualSetting reads back, under the same keys. The
    /// font size is written with the current culture, and ReadVisualSetting parses it with the
    /// current culture as well.
    /// </summary>
    public void WriteVisualSetting()
    {
      NameValueCollection parameters = new NameValueCollection();

      ConfigurationXml.SetValue(parameters, "ConditionBuilderVisible", panelFilterContainer.Visible.ToString());
      ConfigurationXml.SetValue(parameters, "CreditOperationsTableFontSize", dataGridViewCreditOperations.Font.Size.ToString());
      ConfigurationXml.SetValue(parameters, "NewCreditOperationsFirst", _newCreditOperationsFirst);
      ConfigurationXml.SetValue(parameters, "PageSize", _pageSize);

      // Added directly rather than through SetValue so that the invariant ISO date format is kept.
      parameters.Add(dateTimePickerDateFrom.Name, dateTimePickerDateFrom.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
      parameters.Add(dateTimePickerDateTo.Name, dateTimePickerDateTo.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));

      ConfigurationXml.SetValue(parameters, "TimePeriodFilterSetting", _timePeriodFilterSetting);

      ConfigurationXml.SetValue(parameters, "LastImagesDir", _lastImageDir);
      ConfigurationXml.SetValue(parameters, "LastResultDir", _lastResultDir);
      ConfigurationXml.SetValue(parameters, "LastResultExtension", _lastResultExtension);
      ConfigurationXml.SetValue(parameters, "LastOutputRange", _lastOutputRange);
      ConfigurationXml.SetValue(parameters, "LastSelectedPrinter", _lastSelectedPrinter);
      ConfigurationXml.SetValue(parameters, "LastUserAutocompleteOptions", _lastUserAutocompleteOptions);

      parameters = ConfigurationXml.AppendConfiguration(parameters, dataGridViewCreditOperations);
      parameters = ConfigurationXml.AppendConfiguration(parameters, splitContainerMainVertical);

      ConfigurationXml.SetSection(this, this.Name, parameters);

    }

    /// <summary>
    /// Detaches and closes the reader client, then stops the background thread if one exists. It is
    /// meant for shutdown and does not update the status display.
    /// </summary>
    public void Close()
    {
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

    /// <summary>
    /// The wheel is read together with the last key-down args recorded for the grid. Ctrl plus
    /// wheel zooms the grid font and marks the event handled so the grid doesn't also scroll. Shift
    /// plus wheel scrolls sideways by twice the font size: at 9 pt, each notch moves 18 pixels.
    /// </summary>
    private void dataGridViewCreditOperations_MouseWheel(object sender, MouseEventArgs e)
    {
      if (_lastDataGridViewCreditOperationsKeyDownEventArgs != null)
      {
        if (_lastDataGridViewCreditOperationsKeyDownEventArgs.Modifiers == Keys.Control)
        {
          ((HandledMouseEventArgs)e).Handled = true;
          if (e.Delta > 0)
          {
            FontSizeAdd();
          }
          else
          {
            FontSizeSubtract();
          }
        }
        else if (_lastDataGridViewCreditOperationsKeyDownEventArgs.KeyCode == Keys.ShiftKey)
        {
          if (e.Delta < 0)
          {
            dataGridViewCreditOperations.HorizontalScrollingOffset += (int)(dataGridViewCreditOperations.Font.Size * 2);
          }
          else
          {
            // Scrolling left is clamped at 0. An offset of 10 with a 9 pt font would otherwise go
            // to -8, so it becomes 0 instead.
            if (dataGridViewCreditOperations.HorizontalScrollingOffset > (dataGridViewCreditOperations.Font.Size * 2))
              dataGridViewCreditOperations.HorizontalScrollingOffset -= (int)(dataGridViewCreditOperations.Font.Size * 2);
            else
              dataGridViewCreditOperations.HorizontalScrollingOffset = 0;
          }
        }
      }
    }

    /// <summary>
    /// Each step grows the font by 10%, so 10 pt becomes 11 pt, capped at APSDefaults.MaxFontSize.
    /// Rows are then resized to fit the new font.
    /// </summary>
    private void FontSizeAdd()
    {
      float fontSize = dataGridViewCreditOperations.Font.Size * 1.1f;
      if (fontSize > APSDefaults.MaxFontSize)
        fontSize = APSDefaults.MaxFontSize;
      dataGridViewCreditOperations.Font = new Font(dataGridViewCreditOperations.Font.FontFamily, fontSize, FontStyle.Regular);
      dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
    }

    /// <summary>
    /// This is the inverse step: 11 pt becomes 10 pt, with a floor at APSDefaults.MinFontSize.
    /// </summary>
    private void FontSizeSubtract()
    {
      float fontSize = dataGridViewCreditOperations.Font.Size / 1.1f;
      if (fontSize < APSDefaults.MinFontSize)
        fontSize = APSDefaults.MinFontSize;
      dataGridViewCreditOperations.Font = new Font(dataGridViewCreditOperations.Font.FontFamily, fontSize, FontStyle.Regular);
      dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
    }

    private void FontSizeDefault()
    {
      dataGridViewCreditOperations.Font = new Font(dataGridViewCreditOperations.Font.FontFamily, APSDefaults.DefaultFontSize, FontStyle.Regular);
      dataGridViewCreditOperations.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
    }

    private void buttonClose_MouseEnter(object sender, EventArgs e)
    {
      buttonClose.Image = Resources.Close_40x16_color;
    }

    private void buttonClose_MouseLeave(object sender, EventArgs e)
    {
      buttonClose.Image = Resources.Close_40x16_bw;
    }

    /// <summary>
    /// The panel closes only if SetCondition(null) returns true; otherwise the editor stays open.
    /// </summary>
    private void buttonClose_Click(object sender, EventArgs e)
    {
      if (SetCondition(null))
        HideFilter();
    }

    /// <summary>
    /// The cast assumes every child of the conditions panel is a CreditViewConditionControl. Hiding
    /// the filter also disconnects the card reader and sets its status to disconnected.
    /// </summary>
    private void HideFilter()
    {
      panelFilterContainer.Visible = false;
      foreach (var control in panelConditionsContainer.Controls)
      {
        ((CreditViewConditionControl)control).Selected = false;
      }
      DisconnectMicroreader();
    }

    private void ShowFilter()
    {
      panelFilterContainer.Visible = true;
    }

    /// <summary>
    /// Rebuilds the three lookup dictionaries and both combo boxes from the database. The selected
    /// operation and operator ids are saved first (-1 when nothing typed is selected) so the same
    /// entries can be selected again by id after the lists are refilled.
    /// </summary>
    private void RefreshFilterData()
    {
      _users.Clear();
      _operationTypes.Clear();
      _operators.Clear();

      int selectedOperation = comboBoxOperation.SelectedItem is CRKreditOperationType ? ((CRKreditOperationType)comboBoxOperation.SelectedItem).IdKreditTypOperace : -1;
      int selectedOperator = comboBoxOperator.SelectedItem is IDPerson ? ((IDPerson)comboBoxOperator.SelectedItem).Id : -1;

      comboBoxOperation.Items.Clear();
      comboBoxOperator.Items.Clear();

      comboBoxOperation.DisplayMember = "ComboBoxString";

      try
      {
        Cursor.Current = Cursors.WaitCursor;

        List<IDPerson> storedUsers = new List<IDPerson>();
        List<IDPerson> storedDeletedUsers = new List<IDPerson>();

        // Users are loaded only when someone is logged in. _visFolderId keeps its previous value
        // when the stored variable isn't an int.
        if (_database != null)
        {
          if (_database.LoggedInUser != null)
          {
            storedUsers = _database.GetCreditSystemAllUsers();
            storedDeletedUsers = _database.GetCreditSystemDeletedUsers();
          }
          object foundVisFolderId = _database.ReadPromennaValue("Navstevy_Slozka");
          if (foundVisFolderId is int)
          {
            _visFolderId = (int)foundVisFolderId;
          }
        }

        // The autocomplete list follows the saved options. When a visitor folder is known, people
        // in that folder are added under Visitors and everyone else under Residents; without one,
        // every active user is added under Residents. For example, with Residents|Deleted and
        // folder 5, a person in folder 5 is left out.
        AutoCompleteStringCollection autocompleteSource = new AutoCompleteStringCollection();
        foreach (IDPerson person in storedUsers)
        {
          _users.Add(person.Id, person);
          if (_visFolderId > 0)
          {
            if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Visitors) && person.IdFolder == _visFolderId)
              autocompleteSource.Add(person.ToString());
            if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Residents) && person.IdFolder != _visFolderId)
              autocompleteSource.Add(person.ToString());
          }
          else
          {
            if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Residents))
              autocompleteSource.Add(person.ToString());
          }
        }
        // Deleted users still go into _users so their names can be matched, but they reach
        // autocomplete only under the Deleted option. Add throws on an id already in the
        // dictionary, and the catch below turns that into an error box.
        foreach (IDPerson person in storedDeletedUsers)
        {
          _users.Add(person.Id, person);
          if (_lastUserAutocompleteOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Deleted))
            autocompleteSource.Add(person.ToString());
        }

        textBoxUser.AutoCompleteCustomSource = autocompleteSource;

        // The "all" entry, with id -1, always comes first, so Items[0] is the fallback selection
        // below.
        comboBoxOperation.Items.Add(new CRKreditOperationType(-1, rsAll));
        CRKreditOperationTypeCollection kreditTypOperaces = new CRKreditOperationTypeCollection();
        if (_database != null)
        {
          kreditTypOperaces = _database.GetKreditOperationTypes();
        }
        if (kreditTypOperaces.Count > 0)
        {
          foreach (CRKreditOperationType item in kreditTypOperaces)
          {
            // The dictionary keeps the first entry for each id, but every item is still added to
            // the combo box.
            if (!_operationTypes.ContainsKey(item.IdKreditTypOperace))
            {
              _operationTypes.Add(item.IdKreditTypOperace, item);
            }
            comboBoxOperation.Items.Add(item);
            if (item.IdKreditTypOperace == selectedOperation)
              comboBoxOperation.SelectedItem = item;
          }
        }

        IDPerson vsichniOperatori = new IDPerson();
        vsichniOperatori.Id = -1;
        vsichniOperatori.Family = rsAll;

        comboBoxOperator.Items.Add(vsichniOperatori);
        IDPersonCollection kreditOperators = new IDPersonCollection();
        if (_database != null)
        {
          kreditOperators = _database.GetCreditSystemOperators();
        }
        if (kreditOperators.Count > 0)
        {
          foreach (IDPerson item in kreditOperators)
          {
            if (!_operators.ContainsKey(item.Id))
            {
              _operators.Add(item.Id, item);
            }
            comboBoxOperator.Items.Add(item);

            if (item.Id == selectedOperator)
              comboBoxOperator.SelectedItem = item;
          }
        }

        // The operation fallback is applied only when a database exists, while the operator box
        // always falls back to its "all" entry.
        if (_database != null && comboBoxOperation.SelectedItem == null) comboBoxOperation.SelectedItem = comboBoxOperation.Items[0];
        if (comboBoxOperator.SelectedItem == null) comboBoxOperator.SelectedItem = comboBoxOperator.Items[0];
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

    /// <summary>
    /// Gives the exclude radio button half of the width left beside the label: a client width of
    /// 300 and a label of 100 make it 100 wide.
    /// </summary>
    private void panelInclude_SizeChanged(object sender, EventArgs e)
    {
      radioButtonExclude.Width = (panelType.ClientSize.Width - labelType.Width) / 2;
    }

    /// <summary>
    /// Enter warns unless the Tag holds a matched user, which TextChanged stores as a
    /// KeyValuePair&lt;int, IDPerson&gt;.
    /// </summary>
    private void textBoxUser_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return && !(textBoxUser.Tag is KeyValuePair<int, IDPerson>))
      {
        MessageBox.Show(string.Format(rsStringNotFoundInPersonalCards, textBoxUser.Text), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Looks for the first user whose display string equals the text, ignoring case, and stores
    /// that dictionary entry in Tag. When no user matches, the box turns pink and Tag is set to
    /// null. Empty text resets Tag to a (0, empty) pair. Each change also updates the star.
    /// </summary>
    private void textBoxUser_TextChanged(object sender, EventArgs e)
    {
      if (textBoxUser.Text.Length == 0)
      {
        textBoxUser.BackColor = SystemColors.Window;
        textBoxUser.Tag = new KeyValuePair<int, string>(0, string.Empty);
      }
      else
      {
        bool found = false;
        foreach (var user in _users)
        {
          if (string.Compare(user.Value.ToString(), textBoxUser.Text, true) == 0)
          {
            found = true;
            textBoxUser.Tag = user;
            break;
          }
        }
        if (found)
        {
          textBoxUser.BackColor = SystemColors.Window;
        }
        else
        {
          textBoxUser.BackColor = Color.LightPink;
          textBoxUser.Tag = null;
        }
      }
      pictureBoxStar.Visible = ConditionChanged();
    }


    /// <summary>
    /// Each of these links only sets TimePeriodFilterSetting, whose setter does the rest.
    /// </summary>
    private void linkLabelDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastDay;
    }

    private void linkLabelWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastWeek;
    }

    private void linkLabelMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastMonth;
    }

    private void linkLabelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.AllEvents;
    }

    private void linkLabelCustom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.Custom;
    }


    #region Microreader part
    /// <summary>
    /// The hand cursor and the reconnect tooltip are set only in this state and in the
    /// connection-error state. The connected and disconnected states clear the tooltip.
    /// </summary>
    private void EnvironmentConnecting()
    {
      pictureBoxMicroreaderStatus.Image = Resources.CONNECTING_9;
      labelMicroreaderStatus.Text = rsConnectingIDMicroserver;
      toolTip1.SetToolTip(pictureBoxMicroreaderStatus, rsToolTipIDMicroserverReconnect);
      pictureBoxMicroreaderStatus.Cursor = Cursors.Hand;
    }

    private void EnvironmentConnected()
    {
      pictureBoxMicroreaderStatus.Image = Resources.OK_9;
      labelMicroreaderStatus.Text = rsIDMicroserverConnected;
      toolTip1.SetToolTip(pictureBoxMicroreaderStatus, null);
      pictureBoxMicroreaderStatus.Cursor = Cursors.Default;
    }

    private void EnvironmentDisconnected()
    {
      pictureBoxMicroreaderStatus.Image = Resources.DISABLED_9;
      labelMicroreaderStatus.Text = rsIDMicroserverDisconnected;
      toolTip1.SetToolTip(pictureBoxMicroreaderStatus, null);
      pictureBoxMicroreaderStatus.Cursor = Cursors.Default;
    }

    private void EnvironmentConnectionError()
    {
      pictureBoxMicroreaderStatus.Image = Resources.KO_9;
      labelMicroreaderStatus.Text = rsConnectionWithIDMicroserverFailed;
      toolTip1.SetToolTip(pictureBoxMicroreaderStatus, rsToolTipIDMicroserverReconnect);
      pictureBoxMicroreaderStatus.Cursor = Cursors.Hand;
    }

    /// <summary>
    /// Invoke blocks the reader's thread until the UI thread has handled the card. The card code is
    /// looked up and its outcome shown in the status text: unknown, deleted, assigned to a person,
    /// or not assigned.
    /// </summary>
    private void _microreaderClient_OnCard(object sender, IDCardCode data)
    {
      if (InvokeRequired)
      {
        Invoke(new MicroreaderClient.OnCardEventHandler(_microreaderClient_OnCard), new object[] { sender, data });
      }
      else
      {
        labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardUnknown, data.ToString());
        IDCard card = _database.FindCardCode(data.ToString());
        if (card == null)
        {
          labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardUnknown, data.ToString());
        }
        else if (card.Deleted)
        {
          labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardDeleted, data.ToString());
        }
        else if (card.IDPerson > 0)
        {
          // For an assigned card, the flag for the person's category is added to the autocomplete
          // options (Visitors when the person is in the visitor folder, Residents otherwise).
          // Setting the text then runs TextChanged, which matches the name to a user.
          IDPerson person = _database.FindIDPerson(new IDCardCode(data.ToString()));
          int ResidentsFolderId = (int)_database.ReadPromennaValue("Navstevy_Slozka", 0);
          if (ResidentsFolderId > 0 && person.IdFolder == ResidentsFolderId)
          {
            _lastUserAutocompleteOptions |= SelectUserAutocompleteOptionsDialog.Options.Visitors;
          }
          else
          {
            _lastUserAutocompleteOptions |= SelectUserAutocompleteOptionsDialog.Options.Residents;
          }
          textBoxUser.Text = person.ToString();
          labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardFound, data.ToString());
        }
        else
        {
          labelMicroreaderStatus.Text = string.Format(rsIDMicroserverCardNotAssigned, data.ToString());
        }
        // The timer starts after every card, whatever the outcome.
        timerCardRead.Start();
      }
    }

    /// <summary>
    /// Every deliberate close detaches this handler first, so only a drop that the code didn't
    /// cause reaches it, and it shows the error state rather than plain "disconnected".
    /// </summary>
    private void _microreaderClient_Disconnected(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new EventHandler(_microreaderClient_Disconnected), new object[] { sender, e });
      }
      else
      {
        EnvironmentConnectionError();
      }
    }

    private void _microreaderClient_Connected(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new EventHandler(_microreaderClient_Connected), new object[] { sender, e });
      }
      else
      {
        EnvironmentConnected();
      }
    }

    /// <summary>
    /// Errors while closing are shown in a box. The status is set to disconnected either way, even
    /// when no client existed.
    /// </summary>
    public void DisconnectMicroreader()
    {
      try
      {
        if (_microreaderClient != null)
        {
          _microreaderClient.OnCard -= _microreaderClient_OnCard;
          _microreaderClient.Disconnected -= _microreaderClient_Disconnected;
          _microreaderClient.Close();
          _microreaderClient = null;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      EnvironmentDisconnected();
    }
    #endregion

    /// <summary>
    /// Builds the folder list for the logged-in user. Administrators and global archive operators
    /// get every folder id added to their assigned folders, while everyone else gets only their
    /// assigned folders.
    /// </summary>
    private void linkLabelFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      List<int> authorisedFolders = _database.GetAssignedFolders(_database.LoggedInUser);
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        if (_database.LoggedInUser.IsAdministrator() || _database.LoggedInUser.IsGlobalArchiveOperator)
        {
          foreach (IDFolder folder in _database.LoadIDStromCollection())
          {
            authorisedFolders.Add(folder.Id);
          }
        }
        else
          authorisedFolders = _database.GetAssignedFolders(_database.LoggedInUser);

      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Each change to the filter inputs updates the star that marks edits not yet saved to the
    /// condition.
    /// </summary>
    private void comboBoxOperation_SelectedIndexChanged(object sender, EventArgs e)
    {
      pictureBoxStar.Visible = ConditionChanged();
    }

    private void comboBoxRecordType_SelectedIndexChanged(object sender, EventArgs e)
    {
      pictureBoxStar.Visible = ConditionChanged();
    }

  }
}
