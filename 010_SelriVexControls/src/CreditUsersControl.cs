/*
 * Hosts a credit-operations view: a data grid of operations with a filter panel (date range,
 * user), summary labels for a selected user, and toolbar buttons that a host window gets through
 * the Button and Buttons properties. The constructor calls InitializeComponent before LoadStrings,
 * because LoadStrings writes into designer-created tooltips and menu items. LoadStrings runs again
 * on every ActiveLanguageChanged and pushes the current rs strings into tooltips, menu items and
 * any buttons already built. The action buttons are created lazily on the first read of Buttons,
 * so every method that touches them checks for null first. Changing PageSize or
 * NewCreditOperationsFirst calls RefreshCreditOperations only once _thread has been set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using RALLARIO.Winform.Translations;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using DiaText = RALLARIO.Winform.Translations.DiaText;
using TranslationManager = RALLARIO.Winform.Translations.TranslationManager;
using VallaFen.Utils;
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Controls.Properties;
using SelriVex.Dialogs;
using RALLARIO.Winform.Utils;

namespace SelriVex.Controls
{
    public partial class CreditUsersControl : UserControl, ITranslatable, IControl
    {
        /// <summary>
        /// Holds a key event from the grid so it can be inspected after the KeyDown event has
        /// finished.
        /// </summary>
        KeyEventArgs _lastDataGridViewCreditOperationsKeyDownEventArgs;

        Button _button;
        List<Button> _buttons;
        IDDatabase _database;
        /// <summary>
        /// The three dictionaries below are keyed by int and start empty.
        /// </summary>
        Dictionary<int, IDPerson> _users = new Dictionary<int, IDPerson>();
        Dictionary<int, CRKreditOperationType> _operationTypes = new Dictionary<int, CRKreditOperationType>();
        Dictionary<int, IDPerson> _operators = new Dictionary<int, IDPerson>();
        string _lastResultDir = string.Empty;
        string _lastResultExtension = ".html";
        string _lastImageDir = string.Empty;
        /// <summary>
        /// Defaults to ActualPage until another output range is chosen.
        /// </summary>
        SelectOutputRangeWithSummaryDialog.Results _lastOutputRange = SelectOutputRangeWithSummaryDialog.Results.ActualPage;
        /// <summary>
        /// The default autocomplete options combine two flags, Residents and Visitors.
        /// </summary>
        SelectUserAutocompleteOptionsDialog.Options _lastUserAutocompleteOptions = SelectUserAutocompleteOptionsDialog.Options.Residents | SelectUserAutocompleteOptionsDialog.Options.Visitors;

        MicroreaderClient _microreaderClient;
        CRKreditViewCondition _condition;
        int _visFolderId;
        /// <summary>
        /// Starts at DateTime.MaxValue before any credit operation has been selected.
        /// </summary>
        DateTime _lastSelectedCreditOperationDateTime = DateTime.MaxValue;
        /// <summary>
        /// Defaults for delimited text output: fields are separated by commas and strings are
        /// quoted.
        /// </summary>
        char _delimiter = ',';
        bool _quoteStrings = true;
        string _defaultPrinter = string.Empty;
        
        string _ieHeader = string.Empty;
        string _ieFooter = string.Empty;
        /// <summary>
        /// Both foreground colours are parsed once from HTML hex notation when the control is
        /// constructed.
        /// </summary>
        Color _visitorsForegroundColor = ColorTranslator.FromHtml("#234770");
        Color _deletedForegroundColor = ColorTranslator.FromHtml("#704723");
        /// <summary>
        /// Initial value behind PageSize. Changing it through the property can trigger a refresh.
        /// </summary>
        int _pageSize = 250;
        bool _newCreditOperationsFirst = true;
        ProgressDialog _progressDialog;
        IDDatabase.TimePeriodFilterSettings _timePeriodFilterSetting;
        string _lastSelectedPrinter = string.Empty;
        /// <summary>
        /// Set from the constructor argument.
        /// </summary>
        System.Windows.Forms.Form Owner;
        /// <summary>
        /// The defaults are the loopback address and a fixed port. _connectMicroreader starts
        /// false.
        /// </summary>
        System.Net.IPAddress _microreaderIPAddress = System.Net.IPAddress.Loopback;
        int _microreaderIPPort = 10777;
        bool _connectMicroreader;

        List<List<CRKreditOperation>> _creditOperations = new List<List<CRKreditOperation>>();
        CreditOperationsThread _thread;
        /// <summary>
        /// These button fields stay null until Buttons is first read. LoadStrings and
        /// LoadPrevNextButtonCaptions check each one before use.
        /// </summary>
        Button _buttonNextPage;
        Button _buttonPreviousPage;
        Button _buttonLockUser;
        Button _buttonSellCredit;
        Button _buttonCancelOperation;
        Button _buttonUseCredit;

        /// <summary>
        /// The fields from here down are the designer controls. The constructor uses them right
        /// after InitializeComponent, so they must be set by then.
        /// </summary>
        System.ComponentModel.IContainer components;
        Panel panelFilter;
        SplitContainer splitContainerMainVertical;
        DataGridView dataGridViewCreditOperations;
        TableLayoutPanel tableLayoutPanelConditionBuilder;
        Label labelDateTime;
        Panel panelDateFrom;
        Panel panelUser;
        Panel panelDateTo;
        Panel panelFilterHeader;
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
        ToolTip toolTip1;
        Panel panelSummaryContainer;
        Panel panelDateTimeContainer;
        TableLayoutPanel tableLayoutPanelDateTime;
        ProgressBar progressBar1;
        Panel panelCreditOperationsContainer;
        Splitter splitterHorizontal;
        ContextMenuStrip contextMenuStripDataGridViewCreditOperations;
        ToolStripMenuItem toolStripMenuItemFontSizeAdd;
        ToolStripMenuItem toolStripMenuItemFontSizeSubtract;
        ToolStripMenuItem toolStripMenuItemFontSizeDefault;
        LinkLabel linkLabelCustom;
        LinkLabel linkLabelAll;
        Label labelSummaryHeader;
        Panel panelNoCreditOperationsFound;
        PictureBox pictureBoxInformation;
        Label labelNoCreditOperationsFound;
        ToolStripSeparator toolStripMenuItem2;
        Panel panelRefresh;
        Label labelRefresh;
        PictureBox pictureBoxInformationRefresh;
        ToolStripMenuItem refreshToolStripMenuItem;
        ToolTip toolTip2;
        ToolStripMenuItem selectColumnsToolStripMenuItem;
        Panel panelPictureBoxAutocompleteFilter;
        PictureBox pictureBoxUserAutocompleteFilter;
        Panel panelIdMicroreader;
        Label labelMicroreaderStatus;
        PictureBox pictureBoxMicroreaderStatus;
        System.Windows.Forms.Timer timerCardRead;
        Panel panelMicroreaderStatusPicture;
        Panel panelMicroreaderStatusLabel;
        TableLayoutPanel tableLayoutPanel1;
        Panel panelPassageHeader;
        Panel panelPassageValue;
        Panel panelEndingCreditValue;
        Panel panelEndingCreditHeader;
        Panel panelPurchasedCreditValue;
        Panel panelStartingCreditValue;
        Panel panelPurchasedCreditHeader;
        Panel panelStartingCreditHeader;
        Panel panelSelectedUserHeader;
        Label labelSelectedUserHeader;
        Panel panelSelectedUserValue;
        Label labelSelectedUserValue;
        Label labelEndingCreditValue;
        Label labelEndingCreditHeader;
        Label labelPassageValue;
        Label labelPassageHeader;
        Label labelPurchasedCreditValue;
        Label labelPurchasedCreditHeader;
        Label labelStartingCreditValue;
        Label labelStartingCreditHeader;
        Panel panelIntervalEndHeader;
        Label labelIntervaEndHeader;
        Panel panelIntervalEndValue;
        Label labelIntervaEndValue;
        Panel panelIntervalStartValue;
        Label labelIntervalStartValue;
        Panel panelIntervalStartHeader;
        Label labelIntervalStartHeader;
        Panel panelActualCreditHeader;
        Label labelActualCreditHeader;
        Panel panelActualCreditValue;
        Label labelActualCreditValue;
        ToolStripMenuItem toolStripMenuItemLockOperations;
        ToolStripMenuItem toolStripMenuItemSellCredit;
        ToolStripMenuItem toolStripMenuItemCancelOperation;
        ToolStripMenuItem toolStripMenuItemSubtractCredit;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem toolStripMenuItemChangeNote;
        ToolStripMenuItem toolStripMenuItemDeleteNote;
        ToolStripSeparator toolStripSeparator2;
        DataGridViewImageColumn columnLocked;
        DataGridViewImageColumn ColumnCancelled;
        DataGridViewTextBoxColumn ColumnEntryDate;
        DataGridViewTextBoxColumn ColumnEntryTime;
        DataGridViewTextBoxColumn ColumnUser;
        DataGridViewTextBoxColumn ColumnOperation;
        DataGridViewTextBoxColumn ColumnChange;
        DataGridViewTextBoxColumn ColumnRemaining;
        DataGridViewTextBoxColumn ColumnOperator;
        DataGridViewTextBoxColumn ColumnNote;

        /// <summary>
        /// Steps in order: build the designer controls, load the translated strings into them, then
        /// wire runtime behaviour. At this point the buttons are still null and RefreshCaption has
        /// no subscribers yet, so LoadStrings skips those parts.
        /// </summary>
        public CreditUsersControl(System.Windows.Forms.Form owner)
        {
            InitializeComponent();
            LoadStrings();
            Owner = owner;
            // With column generation off, only the columns declared on this control appear in the
            // grid.
            dataGridViewCreditOperations.AutoGenerateColumns = false;
            // Mouse-wheel handling is attached in code rather than through the designer.
            dataGridViewCreditOperations.MouseWheel += new MouseEventHandler(dataGridViewCreditOperations_MouseWheel);
            // The condition builder starts disabled.
            tableLayoutPanelConditionBuilder.Enabled = false;
            // Subscribing here makes every later language switch rerun LoadStrings through
            // Manager_ActiveLanguageChanged.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
            panelNoCreditOperationsFound.Visible = false;
            // The date pickers are widened only when the screen is not at 96 DPI. The width is
            // scaled by dpi/96 plus 5 percent. For example, a width of 100 at 144 DPI gives 100 *
            // 144 * 1.05 / 96 = 157.5, which is truncated to 157.
            float dpiX = CreateGraphics().DpiX;
            if (dpiX != 96)
            {
                dateTimePickerDateFrom.Width = (int)(dateTimePickerDateFrom.Width * dpiX * 1.05f / 96);
                // The To picker copies the From width so both pickers stay the same size.
                dateTimePickerDateTo.Width = dateTimePickerDateFrom.Width;
            }
        }

        /// <summary>
        /// Both indices start at -1, which no grid row or column uses, meaning no cell has been hit
        /// yet.
        /// </summary>
        int _lastHitColumnIndex = -1;
        int _lastHitRowIndex = -1;

        /// <summary>
        /// Reads and sets the grid font size in points. The setter builds a new Font from the
        /// current family only, so the new font has Regular style and any bold or italic style is
        /// dropped.
        /// </summary>
        public float FontSize
        {
            get
            {
                return dataGridViewCreditOperations.Font.Size;
            }
            set
            {
                dataGridViewCreditOperations.Font = new Font(dataGridViewCreditOperations.Font.FontFamily, value);
            }
        }

        /// <summary>
        /// Rows per page, 250 by default. Assigning the same value does nothing. A new value is
        /// stored, and RefreshCreditOperations is called only if _thread already exists. Before the
        /// first load, the value is just kept for later.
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
                    {
                        RefreshCreditOperations();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the translated rsCreditOperationsControlCaption. LoadStrings raises
        /// RefreshCaption so a host can read the new caption after a language change.
        /// </summary>
        public string Caption
        {
            get
            {
                return rsCreditOperationsControlCaption;
            }
        }

        /// <summary>
        /// Controls the ordering direction. A real change stores the value, refreshes only when
        /// _thread exists, and always swaps the Older/Later captions of the paging buttons. With
        /// newest first, Next moves back in time and is captioned Older.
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
                    {
                        RefreshCreditOperations();
                    }
                    LoadPrevNextButtonCaptions();
                }
            }
        }

        /// <summary>
        /// Stores the filter period and recolours the period links. The chosen link turns
        /// LightOrange and the others LightBlue. The From/To date panels are enabled, and orange,
        /// only for Custom. For the fixed periods they are disabled so a stale custom range cannot
        /// be edited. The setter does not reload any data. A value not matched by any case is
        /// stored without changing any colours.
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

        /// <summary>
        /// Returns the names offered for translation, minus those whose text is set at run time.
        /// The value labels show data. The four menu items get their Text from hint strings in
        /// LoadStrings, so translating them by name would be overwritten. The control's own name is
        /// removed as well.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection t = TranslationManager.GetNames(this);
            t.Remove(this.Name);
            t.Remove(labelSelectedUserValue.Name);
            t.Remove(labelActualCreditValue.Name);
            t.Remove(labelIntervalStartValue.Name);
            t.Remove(labelIntervaEndValue.Name);
            t.Remove(labelStartingCreditValue.Name);
            t.Remove(labelEndingCreditValue.Name);
            t.Remove(labelPassageValue.Name);
            t.Remove(labelPurchasedCreditValue.Name);
            t.Remove(toolStripMenuItemSubtractCredit.Name);
            t.Remove(toolStripMenuItemSellCredit.Name);
            t.Remove(toolStripMenuItemLockOperations.Name);
            t.Remove(toolStripMenuItemCancelOperation.Name);
            return t;
        }

        public event EventHandler DisableRefreshButton;

        public event EventHandler EnableRefreshButton;

        public event EventHandler DisableSaveMenuItem;

        public event EventHandler EnableSaveMenuItem;

        public event EventHandler RefreshButtonHint;

        /// <summary>
        /// Raised at the end of LoadStrings, after all strings have been reloaded.
        /// </summary>
        public event EventHandler RefreshCaption;

        /// <summary>
        /// Reloads every translated string on the control, its tooltips, its menu items and any
        /// buttons already built. It then refreshes the filter data and the grid's translatable
        /// strings, and raises RefreshCaption last. The first call refreshes the rs strings, which
        /// everything after it reads.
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

            // The four menu items take the button hint texts rather than the button captions,
            // giving them longer descriptive labels.
            toolStripMenuItemCancelOperation.Text = rsButtonHintCancelOperation;
            toolStripMenuItemLockOperations.Text = rsButtonHintLockUserOperations;
            toolStripMenuItemSellCredit.Text = rsButtonHintSellCredit;
            toolStripMenuItemSubtractCredit.Text = rsButtonHintUseCredit;

            toolTip1.SetToolTip(pictureBoxUserAutocompleteFilter, rsUserAutocompleteFilterSetting);

            toolTip2.ToolTipTitle = DiaText.INFORMATION;
            CoreText.Manager.LoadStrings();
            
            // These null checks let LoadStrings run from the constructor, before Buttons has
            // created any buttons. Each button gets its caption as Text and its hint as Tag, the
            // same pairing used when the buttons are built.
            if (_buttonLockUser != null)
            {
                _buttonLockUser.Text = rsButtonLockUserOperations;
                _buttonLockUser.Tag = rsButtonHintLockUserOperations;
            }
            if (_buttonCancelOperation != null)
            {
                _buttonCancelOperation.Text = rsButtonCancelOperation;
                _buttonCancelOperation.Tag = rsButtonHintCancelOperation;
            }
            if (_buttonSellCredit != null)
            {
                _buttonSellCredit.Text = rsButtonSellCredit;
                _buttonSellCredit.Tag = rsButtonHintSellCredit;
            }
            if (_buttonUseCredit != null)
            {
                _buttonUseCredit.Text = rsButtonUseCredit;
                _buttonUseCredit.Tag = rsButtonHintUseCredit;
            }
            LoadPrevNextButtonCaptions();
            // Fresh instances of these types are passed to TranslationManager.LoadStrings so that
            // whatever it loads for them also follows the active language.
            TranslationManager.LoadStrings(new CRKreditViewCondition());
            TranslationManager.LoadStrings(new CRKreditOperationTypeCollection());
            TranslationManager.LoadStrings(new CRKreditOperation());
            TranslationManager.LoadStrings(new CRKreditOperationType());  
            TranslationManager.LoadStrings(new crKreditStornoDlg());
            LoadPrevNextButtonCaptions();
            RefreshFilterData();
            ReloadDataGridTranslatableStrings(dataGridViewCreditOperations);
            // With no subscribers the event is null, so it is raised only when a host has attached
            // a handler.
            if (RefreshCaption != null)
            {
                RefreshCaption(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the paging buttons' captions (Text) and hints (Tag) from the ordering direction.
        /// With newest first (the default), Next leads to older operations and reads Older, while
        /// Previous reads Later. With oldest first, the two swap. Buttons not yet built are
        /// skipped.
        /// </summary>
        void LoadPrevNextButtonCaptions()
        {
            if (!_newCreditOperationsFirst)
            {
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

        /// <summary>
        /// Reruns the whole LoadStrings pass whenever the active language changes.
        /// </summary>
        void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        /// <summary>
        /// Creates the host's launcher button once and returns the same instance afterwards. Its
        /// Tag holds this control, unlike the action buttons, whose Tag holds a hint string.
        /// </summary>
        public System.Windows.Forms.Button Button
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
                    _button.Image = Resources.EO_Grid_36;
                    _button.TextImageRelation = TextImageRelation.ImageAboveText;
                }
                return _button;
            }
        }

        /// <summary>
        /// On first read, builds six buttons in this order: use credit, cancel operation, sell
        /// credit, lock user, next page, previous page. Later reads return the same list. Every
        /// read reapplies the paging captions and calls EnablePreviousNextButtons(null), so paging
        /// state is refreshed each time a host asks for the buttons.
        /// </summary>
        public List<System.Windows.Forms.Button> Buttons
        {
            get
            {
                if (_buttons == null)
                {
                    _buttons = new List<Button>();

                    _buttonUseCredit = new Button();
                    _buttonUseCredit.Text = rsButtonUseCredit;
                    _buttonUseCredit.Name = "buttonUseCredit";
                    _buttonUseCredit.Tag = rsButtonHintUseCredit;
                    _buttonUseCredit.TextAlign = ContentAlignment.BottomCenter;
                    _buttonUseCredit.UseVisualStyleBackColor = true;
                    _buttonUseCredit.Image = Resources.credit_1_36;
                    _buttonUseCredit.TextImageRelation = TextImageRelation.ImageAboveText;
                    // Each action button links its Enabled state to a context-menu item through
                    // EnabledChanged.
                    _buttonUseCredit.Click += new EventHandler(buttonUseCredit_Click);
                    _buttonUseCredit.EnabledChanged += new EventHandler(buttonUseCredit_EnabledChanged);
                    // A new Button starts enabled, so setting false here changes the state and
                    // raises EnabledChanged. Because the handler is already attached, the matching
                    // menu item is disabled too. Each of the four action buttons follows this
                    // order.
                    _buttonUseCredit.Enabled = false;
                    _buttons.Add(_buttonUseCredit);

                    _buttonCancelOperation = new Button();
                    _buttonCancelOperation.Text = rsButtonCancelOperation;
                    _buttonCancelOperation.Name = "buttonCancelOperation";
                    _buttonCancelOperation.Tag = rsButtonHintCancelOperation;
                    _buttonCancelOperation.TextAlign = ContentAlignment.BottomCenter;
                    _buttonCancelOperation.UseVisualStyleBackColor = true;
                    _buttonCancelOperation.Image = Resources.cancel_36;
                    _buttonCancelOperation.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonCancelOperation.Click += new EventHandler(buttonCancelOperation_Click);
                    _buttonCancelOperation.EnabledChanged += new EventHandler(buttonCancelOperation_EnabledChanged);
                    _buttonCancelOperation.Enabled = false;
                    _buttons.Add(_buttonCancelOperation);

                    _buttonSellCredit = new Button();
                    _buttonSellCredit.Text = rsButtonSellCredit;
                    _buttonSellCredit.Name = "buttonSellCredit";
                    _buttonSellCredit.Tag = rsButtonHintSellCredit;
                    _buttonSellCredit.TextAlign = ContentAlignment.BottomCenter;
                    _buttonSellCredit.UseVisualStyleBackColor = true;
                    _buttonSellCredit.Image = Resources.credit_1_36;
                    _buttonSellCredit.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonSellCredit.Click += new EventHandler(buttonSellCredit_Click);
                    _buttonSellCredit.EnabledChanged += new EventHandler(buttonSellCredit_EnabledChanged);
                    _buttonSellCredit.Enabled = false;
                    _buttons.Add(_buttonSellCredit);

                    _buttonLockUser = new Button();
                    _buttonLockUser.Text = rsButtonLockUserOperations;
                    _buttonLockUser.Name = "buttonLockUsersOperations";
                    _buttonLockUser.Tag = rsButtonHintLockUserOperations;
                    _buttonLockUser.TextAlign = ContentAlignment.BottomCenter;
                    _buttonLockUser.UseVisualStyleBackColor = true;
                    _buttonLockUser.Image = Resources.lock_icon_36;
                    _buttonLockUser.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonLockUser.Click += new EventHandler(buttonLockUsersOperations_Click);
                    _buttonLockUser.EnabledChanged += new EventHandler(buttonLockUsersOperations_EnabledChanged);
                    _buttonLockUser.Enabled = false;
                    _buttons.Add(_buttonLockUser);

                    // The two paging buttons get empty Text and Tag here.
                    // LoadPrevNextButtonCaptions below fills them by direction. They get no
                    // EnabledChanged handler because no menu item mirrors them.
                    _buttonNextPage = new Button();
                    _buttonNextPage.Text = string.Empty;
                    _buttonNextPage.Name = "buttonNextPage";
                    _buttonNextPage.Tag = string.Empty;
                    _buttonNextPage.TextAlign = ContentAlignment.BottomCenter;
                    _buttonNextPage.UseVisualStyleBackColor = true;
                    _buttonNextPage.Image = Resources.CR_next_36;
                    _buttonNextPage.TextImageRelation = TextImageRelation.ImageAboveText;
                    _buttonNextPage.Click += new EventHandler(buttonNextPage_Click);
                    _buttons.Add(_buttonNextPage);

                    _buttonPreviousPage = new Button();
                    _buttonPreviousPage.Text = string.Empty;
                    _buttonPreviousPage.Name = "buttonPreviousPage";
                    _buttonPreviousPage.Tag = string.Empty;
                    _buttonPreviousPage.TextAlign = ContentAlignment.BottomCenter;
                    _buttonPreviousPage.UseVisualStyleBackColor = true;
                    _buttonPreviousPage.Image = Resources.CR_previous_36;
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
        /// Expects labelSelectedUserValue.Tag to hold the selected IDPerson. The label text is
        /// passed as the display name, and the person's Id is used twice: once for the dialog and
        /// once to read the current credit value from _database. The list is refreshed only when
        /// Edit returns true.
        /// </summary>
        void buttonUseCredit_Click(object sender, EventArgs e)
        {
            if (crKreditUseDlg.Edit(_database, labelSelectedUserValue.Text,
                 (labelSelectedUserValue.Tag as IDPerson).Id, _database.GetKreditActualValue((labelSelectedUserValue.Tag as IDPerson).Id)))
            {
                RefreshCreditOperations();
            }
        }

        /// <summary>
        /// Keeps the context-menu Use Credit item enabled in step with the toolbar button, so both
        /// entry points turn on and off together. The three handlers below do the same for the
        /// cancel, sell and lock buttons.
        /// </summary>
        void buttonUseCredit_EnabledChanged(object sender, EventArgs e)
        {
            toolStripMenuItemSubtractCredit.Enabled = _buttonUseCredit.Enabled;
        }

        void buttonCancelOperation_EnabledChanged(object sender, EventArgs e)
        {
            toolStripMenuItemCancelOperation.Enabled = _buttonCancelOperation.Enabled;
        }
        void buttonSellCredit_EnabledChanged(object sender, EventArgs e)
        {
            toolStripMenuItemSellCredit.Enabled = _buttonSellCredit.Enabled;
        }

        void buttonLockUsersOperations_EnabledChanged(object sender, EventArgs e)
        {
            toolStripMenuItemLockOperations.Enabled = _buttonLockUser.Enabled;
        }
    }
}
