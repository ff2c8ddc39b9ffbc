/*
 * Shows credit operations in a grid and lets the user build include or exclude filter conditions
 * on user, operation type and operator. The condition being edited is kept in
 * panelConditionsContainer.Tag. GetCondition copies the editor fields into that object, and
 * SetCondition loads a condition back into the fields after offering to keep unsaved edits. Paging
 * is handed to a CreditOperationsThread through next and previous buttons that are created on
 * first read of Buttons. The condition builder stays disabled until a Database is assigned, and
 * all strings are reloaded whenever the active language changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Dialogs;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Utils;

namespace SelriVex.Controls
{
    public partial class CreditViewControl: UserControl, ITranslatable, IControl
    {
        #region Events, Event handlers
        /// <summary>
        /// Notifications to the hosting form about its refresh button, save menu item, button hint
        /// and caption.
        /// </summary>
        public event EventHandler DisableRefreshButton;
        public event EventHandler EnableRefreshButton;
        public event EventHandler DisableSaveMenuItem;
        public event EventHandler EnableSaveMenuItem;
        public event EventHandler RefreshButtonHint;
        public event EventHandler RefreshCaption;
        #endregion

        #region Data members

        #region Collections
        /// <summary>
        /// Lookup tables keyed by id. SetCondition searches _users for a condition's user, and the
        /// Database setter passes all three tables to FillConditionStrings.
        /// </summary>
        Dictionary<int, IDPerson> _users = new Dictionary<int, IDPerson>();
        Dictionary<int, CRKreditOperationType> _operationTypes = new Dictionary<int, CRKreditOperationType>();
        Dictionary<int, IDPerson> _operators = new Dictionary<int, IDPerson>();
        #endregion Collections

        #region UI
        KeyEventArgs _lastDataGridViewCreditOperationsKeyDownEventArgs;
        IDDatabase _database;
        Button _button;
        List<Button> _buttons;
        string _lastResultDir = string.Empty;
        string _lastResultExtension = ".csv";
        string _lastImageDir = string.Empty;
        SelectOutputRangeDialog.Results _lastOutputRange = SelectOutputRangeDialog.Results.all;
        /// <summary>
        /// Flags value, so the default autocomplete includes both residents and visitors at once.
        /// </summary>
        SelectUserAutocompleteOptionsDialog.Options _lastUserAutocompleteOptions = SelectUserAutocompleteOptionsDialog.Options.Residents | SelectUserAutocompleteOptionsDialog.Options.Visitors;
        /// <summary>
        /// Starts at DateTime.MaxValue, the largest value the type can hold.
        /// </summary>
        DateTime _lastSelectedCreditOperationDateTime = DateTime.MaxValue;
        /// <summary>
        /// Default export formatting: comma delimiter with quoted strings, alongside the default
        /// ".csv" result extension above.
        /// </summary>
        char _delimiter = ',';
        bool _quoteStrings = true;
        string _defaultPrinter = string.Empty;
        string _ieHeader = string.Empty;
        string _ieFooter = string.Empty;
        VallaFen.Utils.MicroreaderClient _microreaderClient;
        bool _shown = false;
        /// <summary>
        /// Both colours are parsed from HTML hex notation.
        /// </summary>
        Color _visitorsForegroundColor = ColorTranslator.FromHtml("#234770");
        Color _deletedForegroundColor = ColorTranslator.FromHtml("#704723");
        #endregion UI

        #region Identifiers
        int _visFolderId;
        #endregion Identifiers

        #region Configuration values
        /// <summary>
        /// Changing this through PageSize reloads the operations only when a loading thread already
        /// exists.
        /// </summary>
        int _pageSize = 250;
        /// <summary>
        /// Decides which of the next and previous buttons means "older" and which means "later";
        /// see LoadPrevNextButtonCaptions.
        /// </summary>
        bool _newCreditOperationsFirst = true;
        #endregion

        #region Controls
        ProgressDialog _progressDialog = null;
        IDDatabase.TimePeriodFilterSettings _timePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.LastDay;
        /// <summary>
        /// Stays null until loading starts. The page buttons and the PageSize and
        /// NewCreditOperationsFirst setters skip their thread work while it is null.
        /// </summary>
        CreditOperationsThread _thread = null;
        /// <summary>
        /// These three buttons are created only when Buttons is first read, so every other use must
        /// check them for null.
        /// </summary>
        Button _buttonNextPage;
        Button _buttonPreviousPage;
        Button _buttonAddNewCondition;
        /// <summary>
        /// The form passed to the constructor.
        /// </summary>
        Form Owner;
        #endregion Controls

        #region Designer controls
        System.ComponentModel.IContainer components;
        Panel panelFilter;
        SplitContainer splitContainerMainVertical;
        DataGridView dataGridViewCreditOperations;
        TableLayoutPanel tableLayoutPanelConditionBuilder;
        Label labelDateTime;
        Panel panelDateFrom;
        Panel panelUser;
        Panel panelOperation;
        Panel panelOperator;
        Panel panelDateTo;
        Panel panelFilterHeader;
        Panel panelClose;
        Button buttonClose;
        Panel panelFilterContainer;
        Label labelCreditOperationsFilterCaption;
        Panel panelDateBottom;
        DateTimePicker dateTimePickerDateFrom;
        Label labelDateFrom;
        TableLayoutPanel tableLayoutPanelDayWeekMonth;
        Label labelDateTo;
        DateTimePicker dateTimePickerDateTo;
        LinkLabel linkLabelMonth;
        LinkLabel linkLabelWeek;
        LinkLabel linkLabelDay;
        Label labelUser;
        TextBox textBoxUser;
        ComboBox comboBoxOperation;
        Label labelOperationType;
        ComboBox comboBoxOperator;
        Label labelOperator;
        RadioButton radioButtonExclude;
        RadioButton radioButtonInclude;
        Panel panelType;
        ToolTip toolTip1;
        Panel panelConditionsContainer;
        Panel panelDateTimeContainer;
        TableLayoutPanel tableLayoutPanelDateTime;
        Label labelType;
        Panel panelSave;
        Button buttonSave;
        ProgressBar progressBar1;
        Panel panelCreditOperationsContainer;
        Splitter splitterHorizontal;
        ContextMenuStrip contextMenuStripDataGridViewCreditOperations;
        ToolStripMenuItem toolStripMenuItemFontSizeAdd;
        ToolStripMenuItem toolStripMenuItemFontSizeSubtract;
        ToolStripMenuItem toolStripMenuItemFontSizeDefault;
        LinkLabel linkLabelCustom;
        LinkLabel linkLabelAll;
        Label label2;
        PictureBox pictureBoxStar;
        Panel panelNoCreditOperationsFound;
        PictureBox pictureBoxInformation;
        Label labelNoCreditOperationsFound;
        ToolStripMenuItem userToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem2;
        Panel panelRefresh;
        Label labelRefresh;
        PictureBox pictureBoxInformationRefresh;
        ToolStripMenuItem refreshToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem3;
        ToolTip toolTip2;
        ToolStripMenuItem selectColumnsToolStripMenuItem;
        Panel panelPictureBoxAutocompleteFilter;
        PictureBox pictureBoxUserAutocompleteFilter;
        ToolStripMenuItem creditOperationToolStripMenuItem;
        ToolStripMenuItem creditOperatorToolStripMenuItem;
        Panel panelIdMicroreader;
        Label labelMicroreaderStatus;
        PictureBox pictureBoxMicroreaderStatus;
        System.Windows.Forms.Timer timerCardRead;
        Panel panelMicroreaderStatusPicture;
        Panel panelMicroreaderStatusLabel;
        ToolStripMenuItem toolStripMenuItemFindRelatedOperation;
        ToolStripMenuItem toolStripMenuItemSetFilter;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem toolStripMenuItemChangeNote;
        ToolStripMenuItem toolStripMenuItemDeleteNote;
        ToolStripSeparator toolStripSeparator2;
        DataGridViewImageColumn ColumnLocked;
        DataGridViewImageColumn ColumnCancelled;
        DataGridViewTextBoxColumn ColumnEntryDate;
        DataGridViewTextBoxColumn ColumnEntryTime;
        DataGridViewTextBoxColumn ColumnUser;
        DataGridViewTextBoxColumn ColumnOperation;
        DataGridViewTextBoxColumn ColumnChange;
        DataGridViewTextBoxColumn ColumnRemaining;
        DataGridViewTextBoxColumn ColumnOperator;
        DataGridViewTextBoxColumn ColumnNote;
        #endregion Designer controls

        #region Print
        string _lastSelectedPrinter = string.Empty;
        #endregion

        #region Microreader connectivity
        /// <summary>
        /// The microreader endpoint defaults to the local loopback address on port 10777.
        /// </summary>
        IPAddress _microreaderIPAddress = IPAddress.Loopback;
        int _microreaderIPPort = 10777;
        bool _connectMicroreader;
        #endregion Microreader connectivity

        List<List<CRKreditOperation>> _creditOperations = new List<List<CRKreditOperation>>();
        /// <summary>
        /// -1 lies outside every valid grid index, so it marks that no cell hit has been recorded.
        /// </summary>
        int _lastHitColumnIndex = -1;
        int _lastHitRowIndex = -1;
        #endregion Data members

        #region Construction, destruction
        public CreditViewControl(Form owner)
        {
            InitializeComponent();
            LoadStrings();
            Owner = owner;
            dataGridViewCreditOperations.AutoGenerateColumns = false;
            dataGridViewCreditOperations.MouseWheel += new MouseEventHandler(dataGridViewCreditOperations_MouseWheel);
            tableLayoutPanelConditionBuilder.Enabled = false;
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
            panelNoCreditOperationsFound.Visible = false;
            // Widens the date pickers at non-standard DPI, with 5% extra. For example, at 144 DPI
            // a 100-pixel picker becomes (int)(100 * 144 * 1.05 / 96) = 157 pixels. The "to"
            // picker is then given the same width.
            float dpiX = this.CreateGraphics().DpiX;
            if (dpiX != 96.0F)
            {
                dateTimePickerDateFrom.Width = (int)((float)dateTimePickerDateFrom.Width * dpiX * 1.05F / 96.0F);
                dateTimePickerDateTo.Width = dateTimePickerDateFrom.Width;
            }
            if (RefreshCaption != null)
                RefreshCaption(this, EventArgs.Empty);
        }
        #endregion Initialization, finalization

        #region Methods
        #region Public methods
        /// <summary>
        /// The setter builds a new font in the same family at the given size but always in Regular
        /// style, so any bold or italic style is lost. For example, setting 10 on a 9-point bold
        /// font gives a 10-point regular font.
        /// </summary>
        public float FontSize
        {
            get
            {
                return dataGridViewCreditOperations.Font.Size;
            }
            set
            {
                dataGridViewCreditOperations.Font = new Font(dataGridViewCreditOperations.Font.FontFamily, value, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Takes the condition controls out of the panel while TranslationManager collects names,
        /// so their names are not gathered, then adds them back in their original order. Every
        /// child of the panel must be a CreditViewConditionControl, or the cast throws. The
        /// control's own name, the caption label and four menu items are then dropped from the
        /// result.
        /// </summary>
        public NameValueCollection GetNames()
        {
            List<CreditViewConditionControl> conditions = new List<CreditViewConditionControl>();
            foreach (Control control in panelConditionsContainer.Controls)
                if (control != null)
                    conditions.Add((CreditViewConditionControl)control);
            panelConditionsContainer.Controls.Clear();
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(this.Name);
            names.Remove(labelCreditOperationsFilterCaption.Name);
            names.Remove(creditOperationToolStripMenuItem.Name);
            names.Remove(creditOperatorToolStripMenuItem.Name);
            names.Remove(userToolStripMenuItem.Name);
            names.Remove(toolStripMenuItemSetFilter.Name);
            foreach (CreditViewConditionControl condition in conditions)
                panelConditionsContainer.Controls.Add(condition);
            return names;
        }
        #endregion Public methods

        #region Translatable strings

        /// <summary>
        /// TranslationManager.LoadStrings(this) runs first so that the rs* strings used below hold
        /// the active language before they are applied.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            toolTip1.ToolTipTitle = DiaText.INFORMATION;
            toolTip1.SetToolTip(linkLabelDay, rsToolTipDay);
            toolTip1.SetToolTip(linkLabelWeek, rsToolTipWeek);
            toolTip1.SetToolTip(linkLabelMonth, rsToolTipMonth);
            toolTip1.SetToolTip(linkLabelAll, rsToolTipAll);
            toolTip1.SetToolTip(linkLabelCustom, rsToolTipCustom);
            toolStripMenuItemSetFilter.Text=rsButtonHintAddNewCondition;
            toolTip1.SetToolTip(buttonSave, rsButtonSaveConditionHint);
            toolTip1.SetToolTip(radioButtonInclude, rsRadioButtonIncludeHint);
            toolTip1.SetToolTip(radioButtonExclude, rsRadioButtonExcludeHint);
            toolTip1.SetToolTip(pictureBoxUserAutocompleteFilter, rsUserAutocompleteFilterSetting);
            toolTip2.ToolTipTitle = DiaText.INFORMATION;

            // The caption shows the current condition's name. It falls back to rsUnnamed when the
            // Tag holds no condition or the name is empty.
            if ((panelConditionsContainer.Tag as CRKreditViewCondition) != null)
            {
                if (((CRKreditViewCondition)panelConditionsContainer.Tag).Name != string.Empty)
                    labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, ((CRKreditViewCondition)panelConditionsContainer.Tag).Name);
                else
                    labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, rsUnnamed);
            }
            else
                labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, rsUnnamed);

            VallaFen.Utils.CoreText.Manager.LoadStrings();
            // The lazily created buttons are relabelled only if Button or Buttons has already been
            // read; otherwise their getters apply the current strings when they create them.
            if (_button != null)
                _button.Text = rsCreditOperationsButtonName;
            if (_buttonAddNewCondition != null)
            {
                _buttonAddNewCondition.Text = rsButtonAddNewCondition;
                _buttonAddNewCondition.Tag = rsButtonHintAddNewCondition;
            }

            // Fresh instances of the credit types are passed to the translation manager, so their
            // strings are loaded even when no instance of them exists yet.
            TranslationManager.LoadStrings(new CRKreditViewCondition());
            TranslationManager.LoadStrings(new CRKreditOperationTypeCollection());
            TranslationManager.LoadStrings(new CRKreditOperation());
            TranslationManager.LoadStrings(new CRKreditOperationType());

            // After the strings change, the page captions, the filter lists and the grid column
            // headers are refreshed in that order.
            LoadPrevNextButtonCaptions();
            RefreshFilterData();
            CreditUsersControl.ReloadDataGridTranslatableStrings(dataGridViewCreditOperations);
        }

        /// <summary>
        /// Sets the page captions according to the sort order. Newest-first makes Next mean older
        /// and Previous mean later; oldest-first swaps them. Tag carries the hint text shown for
        /// each button. Both buttons are checked for null, so this is harmless before Buttons has
        /// been read.
        /// </summary>
        private void LoadPrevNextButtonCaptions()
        {
            if (!_newCreditOperationsFirst) {
                if (_buttonNextPage != null)
                {
                    _buttonNextPage.Text = rsLater;
                    _buttonNextPage.Tag = rsButtonHintLaterCreditOperations;
                }
                if (_buttonPreviousPage != null)
                {
                    _buttonPreviousPage.Text = rsOlder;
                    _buttonPreviousPage.Tag = rsButtonHintOlderCreditOperations;
                }
            }
            else
            {
                if (_buttonNextPage != null)
                {
                    _buttonNextPage.Text = rsOlder;
                    _buttonNextPage.Tag = rsButtonHintOlderCreditOperations;
                }
                if (_buttonPreviousPage != null)
                {
                    _buttonPreviousPage.Text = rsLater;
                    _buttonPreviousPage.Tag = rsButtonHintLaterCreditOperations;
                }
            }
        }

        void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }
        #endregion
        #endregion Methods

        #region Properties
        #region IControl Members
        /// <summary>
        /// Created once on first read. Tag points back to this control so the host can find the
        /// view that owns the button.
        /// </summary>
        public Button Button
        {
            get
            {
                if (_button == null)
                {
                    _button = new Button();
                    _button.Text = rsCreditOperationsButtonName;
                    _button.Tag = this;
                    _button.TextAlign = ContentAlignment.BottomCenter;
                    _button.UseVisualStyleBackColor = true;
                    _button.Image = Properties.Resources.EO_Grid_36;
                    _button.TextImageRelation = TextImageRelation.ImageAboveText;
                }
                return _button;
            }
        }

        /// <summary>
        /// The three buttons are built once, in the order add-condition, next, previous. Their
        /// captions and enabled states are refreshed on every read, not only the first.
        /// </summary>
        public List<Button> Buttons
        {
            get
            {
                if (_buttons == null)
                {
                    _buttons = new List<Button>();
                    _buttonAddNewCondition = new System.Windows.Forms.Button();
                    _buttonAddNewCondition.Text = rsButtonAddNewCondition;
                    _buttonAddNewCondition.Name = "buttonAddNewCondition";
                    _buttonAddNewCondition.Tag = rsButtonHintAddNewCondition;
                    _buttonAddNewCondition.TextAlign = ContentAlignment.BottomCenter;
                    _buttonAddNewCondition.UseVisualStyleBackColor = true;
                    _buttonAddNewCondition.Image = Properties.Resources.EV_AddCondition_36;
                    _buttonAddNewCondition.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonAddNewCondition.Click += new EventHandler(buttonAddNewCondition_Click);
                    _buttons.Add(_buttonAddNewCondition);

                    _buttonNextPage = new Button();
                    // Text and Tag start empty and are filled by LoadPrevNextButtonCaptions right
                    // after construction.
                    _buttonNextPage.Text = string.Empty;
                    _buttonNextPage.Name = "buttonNextPage";
                    _buttonNextPage.Tag = string.Empty;
                    _buttonNextPage.TextAlign = ContentAlignment.BottomCenter;
                    _buttonNextPage.UseVisualStyleBackColor = true;
                    _buttonNextPage.Image = Properties.Resources.CR_next_36;
                    _buttonNextPage.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonNextPage.Click += new EventHandler(buttonNextPage_Click);
                    _buttons.Add(_buttonNextPage);

                    _buttonPreviousPage = new Button();
                    _buttonPreviousPage.Text = string.Empty;
                    _buttonPreviousPage.Name = "buttonPreviousPage";
                    _buttonPreviousPage.Tag = string.Empty;
                    _buttonPreviousPage.TextAlign = ContentAlignment.BottomCenter;
                    _buttonPreviousPage.UseVisualStyleBackColor = true;
                    _buttonPreviousPage.Image = Properties.Resources.CR_previous_36;
                    _buttonPreviousPage.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonPreviousPage.Click += new EventHandler(buttonPreviousPage_Click);
                    _buttons.Add(_buttonPreviousPage);
                }
                LoadPrevNextButtonCaptions();
                EnablePreviousNextButtons(null);
                return _buttons;
            }
        }

        /// <summary>
        /// Writes the editor fields into the given condition. The user is taken only when
        /// textBoxUser.Tag holds the id/person pair that SetCondition stores. Otherwise IdUser
        /// becomes -1 and UserString becomes empty.
        /// </summary>
        void GetCondition(CRKreditViewCondition condition)
        {
            if (radioButtonInclude.Checked)
                condition.ConditionType = CRKreditViewCondition.ConditionTypes.Include;
            else
                condition.ConditionType = CRKreditViewCondition.ConditionTypes.Exclude;
            if (textBoxUser.Tag is KeyValuePair<int, IDPerson>)
            {
                condition.IdUser = ((KeyValuePair<int, IDPerson>)textBoxUser.Tag).Key;
                condition.UserString = ((KeyValuePair<int, IDPerson>)textBoxUser.Tag).Value.ToString();
            }
            else
            {
                condition.IdUser = -1;
                condition.UserString = string.Empty;
            }
            // If the selected item is not a CRKreditOperationType, the condition keeps its
            // previous operation id and string; the operator combo below follows the same rule.
            if (comboBoxOperation.SelectedItem is CRKreditOperationType)
            {
                condition.IdOperationType = ((CRKreditOperationType)comboBoxOperation.SelectedItem).IdKreditTypOperace;
                condition.OperationTypeString = comboBoxOperation.Text;
            }
            if (comboBoxOperator.SelectedItem is IDPerson)
            {
                condition.IdOperator = ((IDPerson)comboBoxOperator.SelectedItem).Id;
                condition.OperatorString = comboBoxOperator.Text;
            }
        }

        /// <summary>
        /// Loads a condition into the editor and returns false only if the user declines to drop
        /// unsaved edits. The current UI is first written back into the condition being edited, so
        /// those edits survive in that object even when the user answers No. The prompt appears
        /// only when switching to a different condition whose predecessor has Changed set, and No
        /// is the default button.
        /// </summary>
        bool SetCondition(CRKreditViewCondition condition)
        {
            if (panelConditionsContainer.Tag is CRKreditViewCondition)
            {
                GetCondition((CRKreditViewCondition)panelConditionsContainer.Tag);
                if ((panelConditionsContainer.Tag as CRKreditViewCondition) != condition && ((CRKreditViewCondition)panelConditionsContainer.Tag).Changed)
                    if (MessageBox.Show(rsCurrentConditionChanged, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return false;
            }
            // Highlights the matching condition control and clears the highlight on all others. As
            // in GetNames, every child must be a CreditViewConditionControl.
            foreach (CreditViewConditionControl control in panelConditionsContainer.Controls)
                if (control != null)
                {
                    if (control.Condition == condition)
                        control.Selected = true;
                    else
                        control.Selected = false;
                }
            // A null condition only deselects the controls and clears the Tag; the editor fields
            // keep their current values.
            if (condition == null)
            {
                panelConditionsContainer.Tag = null;
                return true;
            }
            if (!panelFilterContainer.Visible)
                panelFilterContainer.Visible = true;
            panelConditionsContainer.Tag = condition;
            if (condition.Name != string.Empty)
                labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, condition.Name);
            else
                labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, rsUnnamed);
            if (condition != null)
            {
                bool b = false;
                // Only ids above zero are searched. When nothing matches, the first item is
                // selected, so each combo must contain at least one item or setting SelectedIndex
                // to 0 throws.
                if (condition.IdOperationType > 0)
                    foreach (CRKreditOperationType operationType in comboBoxOperation.Items)
                        if (operationType != null && operationType.IdKreditTypOperace == condition.IdOperationType)
                        {
                            comboBoxOperation.SelectedItem = operationType;
                            b = true;
                            break;
                        }
                if (!b)
                    comboBoxOperation.SelectedIndex = 0;
                b = false;
                if (condition.IdOperator > 0)
                    foreach (IDPerson _operator in comboBoxOperator.Items)
                        if (_operator != null && _operator.Id == condition.IdOperator)
                        {
                            comboBoxOperator.SelectedItem = _operator;
                            b = true;
                            break;
                        }
                if (!b)
                    comboBoxOperator.SelectedIndex = 0;
                b = false;
                // A match stores the dictionary pair in textBoxUser.Tag, which lets GetCondition
                // read the id back, and resets the box to the normal window colour.
                if (condition.IdUser > 0)
                    foreach (KeyValuePair<int, IDPerson> keyValuePair in _users)
                        if (keyValuePair.Key == condition.IdUser)
                        {
                            b = true;
                            textBoxUser.Tag = keyValuePair;
                            textBoxUser.Text = keyValuePair.Value.ToString();
                            textBoxUser.BackColor = SystemColors.Window;
                            b = true;
                            break;
                        }
                // With no matching user, the text and Tag are cleared, so a later GetCondition
                // writes IdUser -1.
                if (!b)
                {
                    textBoxUser.Text = string.Empty;
                    textBoxUser.Tag = null;
                }
                if (condition.ConditionType == CRKreditViewCondition.ConditionTypes.Include)
                    radioButtonInclude.Checked = true;
                else
                    radioButtonExclude.Checked = true;
            }
            return true;
        }

        /// <summary>
        /// Creates an empty condition with Changed cleared. The result of SetCondition is ignored,
        /// so if the user chooses to keep the current edits the new condition is simply discarded.
        /// </summary>
        void buttonAddNewCondition_Click(object sender, EventArgs e)
        {
            CRKreditViewCondition c = new CRKreditViewCondition();
            c.Changed = false;
            SetCondition(c);
        }

        void buttonPreviousPage_Click(object sender, EventArgs e)
        {
            if (_thread != null)
            {
                _thread.PreviousPage();
            }
        }

        /// <summary>
        /// Next is disabled before the thread is asked for the page, while Previous stays enabled
        /// when clicked.
        /// </summary>
        void buttonNextPage_Click(object sender, EventArgs e)
        {
            if (_thread != null)
            {
                _buttonNextPage.Enabled = false;
                _thread.NextPage();
            }
        }

        public string ButtonHint
        {
            get
            {
                return rsCreditOperationsButtonHint;
            }
        }

        public string Caption
        {
            get
            {
                return rsCreditOperationsControlCaption;
            }
        }

        /// <summary>
        /// Write-only. A non-null database enables the condition builder, reloads the filter lists,
        /// and refills the display strings of existing condition controls from the lookup tables.
        /// Assigning null leaves the builder as it was.
        /// </summary>
        public IDDatabase Database
        {
            set
            {
                _database = value;
                if (_database != null)
                {
                    tableLayoutPanelConditionBuilder.Enabled = true;
                    RefreshFilterData();
                    foreach (CreditViewConditionControl control in panelConditionsContainer.Controls)
                        if (control != null)
                            CreditUsersControl.FillConditionStrings(control, _operationTypes, _operators, _users);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reloads only on an actual change and only when a loading thread exists. For example,
        /// setting 250 when the value is already 250 does nothing.
        /// </summary>
        public int PageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                if (_pageSize != value)
                {
                    _pageSize = value;
                    if (_thread != null)
                        RefreshCreditOperations();
                }
            }
        }

        /// <summary>
        /// The order change reloads only when a thread exists, but the page captions are swapped
        /// either way.
        /// </summary>
        public bool NewCreditOperationsFirst
        {
            get
            {
                return _newCreditOperationsFirst;
            }
            set
            {
                if (_newCreditOperationsFirst != value)
                {
                    _newCreditOperationsFirst = value;
                    if (_thread != null)
                        RefreshCreditOperations();
                    LoadPrevNextButtonCaptions();
                }
            }
        }

        /// <summary>
        /// Highlights the chosen period's link in orange and the others in light blue. Only Custom
        /// enables the date-from and date-to panels and colours them orange. Setting the value does
        /// not reload the operations, and a value outside these five cases changes no colours.
        /// </summary>
        public IDDatabase.TimePeriodFilterSettings TimePeriodFilterSetting
        {
            get
            {
                return _timePeriodFilterSetting;
            }
            set
            {
                _timePeriodFilterSetting = value;
                switch (_timePeriodFilterSetting)
                {
                    case IDDatabase.TimePeriodFilterSettings.LastDay:
                        linkLabelDay.BackColor = APSColors.LightOrange;
                        linkLabelWeek.BackColor = APSColors.LightBlue;
                        linkLabelMonth.BackColor = APSColors.LightBlue;
                        linkLabelAll.BackColor = APSColors.LightBlue;
                        linkLabelCustom.BackColor = APSColors.LightBlue;
                        panelDateFrom.BackColor = APSColors.LightBlue;
                        panelDateTo.BackColor = APSColors.LightBlue;
                        panelDateFrom.Enabled = false;
                        panelDateTo.Enabled = false;
                        break;
                    case IDDatabase.TimePeriodFilterSettings.LastWeek:
                        linkLabelDay.BackColor = APSColors.LightBlue;
                        linkLabelWeek.BackColor = APSColors.LightOrange;
                        linkLabelMonth.BackColor = APSColors.LightBlue;
                        linkLabelAll.BackColor = APSColors.LightBlue;
                        linkLabelCustom.BackColor = APSColors.LightBlue;
                        panelDateFrom.BackColor = APSColors.LightBlue;
                        panelDateTo.BackColor = APSColors.LightBlue;
                        panelDateFrom.Enabled = false;
                        panelDateTo.Enabled = false;
                        break;
                    case IDDatabase.TimePeriodFilterSettings.LastMonth:
                        linkLabelDay.BackColor = APSColors.LightBlue;
                        linkLabelWeek.BackColor = APSColors.LightBlue;
                        linkLabelMonth.BackColor = APSColors.LightOrange;
                        linkLabelAll.BackColor = APSColors.LightBlue;
                        linkLabelCustom.BackColor = APSColors.LightBlue;
                        panelDateFrom.BackColor = APSColors.LightBlue;
                        panelDateTo.BackColor = APSColors.LightBlue;
                        panelDateFrom.Enabled = false;
                        panelDateTo.Enabled = false;
                        break;
                    case IDDatabase.TimePeriodFilterSettings.AllEvents:
                        linkLabelDay.BackColor = APSColors.LightBlue;
                        linkLabelWeek.BackColor = APSColors.LightBlue;
                        linkLabelMonth.BackColor = APSColors.LightBlue;
                        linkLabelAll.BackColor = APSColors.LightOrange;
                        linkLabelCustom.BackColor = APSColors.LightBlue;
                        panelDateFrom.BackColor = APSColors.LightBlue;
                        panelDateTo.BackColor = APSColors.LightBlue;
                        panelDateFrom.Enabled = false;
                        panelDateTo.Enabled = false;
                        break;
                    case IDDatabase.TimePeriodFilterSettings.Custom:
                        linkLabelDay.BackColor = APSColors.LightBlue;
                        linkLabelWeek.BackColor = APSColors.LightBlue;
                        linkLabelMonth.BackColor = APSColors.LightBlue;
                        linkLabelAll.BackColor = APSColors.LightBlue;
                        linkLabelCustom.BackColor = APSColors.LightOrange;
                        panelDateFrom.BackColor = APSColors.LightOrange;
                        panelDateTo.BackColor = APSColors.LightOrange;
                        panelDateFrom.Enabled = true;
                        panelDateTo.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Plain storage for the printer chosen last; nothing here validates the value.
        /// </summary>
        public string LastSelectedPrinter
        {
            get
            {
                return _lastSelectedPrinter;
            }
            set
            {
                _lastSelectedPrinter = value;
            }
        }
        #endregion Properties
    }
}
