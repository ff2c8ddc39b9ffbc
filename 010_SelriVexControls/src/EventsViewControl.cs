/*
 * Shows archived events in a grid with a filter panel for building conditions and a side panel for
 * images and confirmations. It also plugs into the translation system, so every caption, tooltip
 * and button hint is set again whenever the active language changes. The constructor builds the
 * designer controls, loads strings once, then subscribes to language changes so later switches
 * rerun LoadStrings. Several buttons can still be null when strings load, so each caption update
 * checks for null first. Changing PageSize or NewEventsFirst reruns the event query only after
 * _thread has been assigned, and the time-period setter highlights one period link and enables the
 * date panels only for Custom.
 */
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using VallaFen.Utils;
using SelriVex.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Windows.Forms;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Translations;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using DiaText = RALLARIO.Winform.Translations.DiaText;
using TranslationManager = RALLARIO.Winform.Translations.TranslationManager;

namespace SelriVex.Controls
{
    public partial class EventsViewControl : UserControl, ITranslatable, IControl
    {
        KeyEventArgs _lastDataGridViewEventsKeyDownEventArgs;

        #region ITranslatable

        /// <summary>
        /// Reads and writes only the system events grid's font; the confirmations grid keeps its
        /// own size.
        /// </summary>
        public float FontSize
        {
            get { return dataGridViewSystemEvents.Font.Size; }
            // Builds a new Font from the old family with FontStyle.Regular, so any bold or italic
            // on the grid font is dropped whenever the size changes.
            set { dataGridViewSystemEvents.Font = new Font(dataGridViewSystemEvents.Font.FontFamily, value, FontStyle.Regular); }
        }

        /// <summary>
        /// Returns the translatable names of this control's children, leaving out the dynamic
        /// condition controls and a fixed set of names whose text is not taken from the translation
        /// table.
        /// </summary>
        public NameValueCollection GetNames()
        {

            // Condition controls are taken out of the container before TranslationManager walks
            // the control tree, so their names do not enter the collection. They are put back
            // below in the same order they had.
            var list = new List<EventsViewConditionControl>();
            foreach (var item in panelConditionsContainer.Controls)
                if (item is EventsViewConditionControl x)
                    list.Add(x);
            panelConditionsContainer.Controls.Clear();

            var collection = TranslationManager.GetNames(this);

            // The control's own name and the caption label are removed because LoadStrings builds
            // the caption text from rsConditionBuilderHeaderText. The context-menu entries listed
            // after them are also left out of the returned collection.
            collection.Remove(this.Name);
            collection.Remove(labelEventsFilterCaption.Name);
            collection.Remove(systemToolStripMenuItem.Name);
            collection.Remove(moduleToolStripMenuItem.Name);
            collection.Remove(eventToolStripMenuItem.Name);
            collection.Remove(userToolStripMenuItem.Name);
            collection.Remove(iDToolStripMenuItem.Name);
            collection.Remove(copyIDToClipboardToolStripMenuItem.Name);

            foreach (var item in list)
                panelConditionsContainer.Controls.Add(item);

            return collection;
        }

        /// <summary>
        /// Applies the active language: the translation manager fills the named strings first, and
        /// the lines after it use those strings for tooltips, the condition caption, button
        /// captions and hints. It runs once from the constructor and again on every
        /// ActiveLanguageChanged.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            // toolTip1 carries the per-control hints; toolTip2 only gets its title here.
            toolTip1.ToolTipTitle = DiaText.INFORMATION;
            toolTip1.SetToolTip(this.linkLabelDay, rsToolTipDay);
            toolTip1.SetToolTip(this.linkLabelWeek, rsToolTipWeek);
            toolTip1.SetToolTip(this.linkLabelMonth, rsToolTipMonth);
            toolTip1.SetToolTip(this.linkLabelAll, rsToolTipAll);
            toolTip1.SetToolTip(this.linkLabelCustom, rsToolTipCustom);
            toolTip1.SetToolTip(this.buttonSave, rsButtonSaveConditionHint);
            toolTip1.SetToolTip(this.radioButtonInclude, rsRadioButtonIncludeHint);
            toolTip1.SetToolTip(this.radioButtonExclude, rsRadioButtonExcludeHint);
            toolTip1.SetToolTip(this.pictureBoxUserAutocompleteFilter, rsUserAutocompleteFilterSetting);

            toolTip2.ToolTipTitle = DiaText.INFORMATION;

            // Also refreshes the folder link text and its tooltip, which depend on the current
            // folder selection as well as on language.
            SetConditionItemToolTips();

            // The caption shows the condition's name when the container's Tag holds an
            // EventsViewCondition with a non-empty Name, and rsUnnamed in every other case,
            // including when the Tag holds nothing.
            if ((panelConditionsContainer.Tag is EventsViewCondition))
            {
                if (((EventsViewCondition)panelConditionsContainer.Tag).Name != string.Empty)
                    labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, ((EventsViewCondition)panelConditionsContainer.Tag).Name);
                else
                    labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, rsUnnamed);
            }
            else
                labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, rsUnnamed);

            CoreText.Manager.LoadStrings();

            // Each lazily held button may not exist yet, so only buttons already created get new
            // text; the rest pick up current strings when they are built.
            if (_button != null)
            {
                _button.Text = rsEventsButtonName;
            }
            if (_buttonAddNewCondition != null)
            {
                // For these buttons Tag holds the hint text. The main _button is different: its
                // Tag is this control, and only its Text is changed here.
                _buttonAddNewCondition.Text = rsButtonAddNewCondition;
                _buttonAddNewCondition.Tag = rsButtonHintAddNewCondition;
            }
            if (_buttonShowHideImages != null)
            {
                // The caption follows the panel's current state: a visible images panel gets the
                // hide text and hint, a hidden one gets the show text and hint.
                if (panelImagesContainer.Visible)
                {
                    _buttonShowHideImages.Text = rsHide;
                    _buttonShowHideImages.Tag = rsButtonHintHideImages;
                }
                else
                {
                    _buttonShowHideImages.Text = rsShow;
                    _buttonShowHideImages.Tag = rsButtonHintShowImages;
                }
            }
            if (_buttonCollectCards != null)
            {
                _buttonCollectCards.Text = rsButtonCollectCards;
                _buttonCollectCards.Tag = rsButtonHintCollectCards;
            }

            // Throwaway instances are passed so their strings get loaded. The instances are not
            // kept here, so any lasting effect must come from state those types share.
            TranslationManager.LoadStrings(new AperioEventDescription());
            TranslationManager.LoadStrings(new IDSEventDescription());
            TranslationManager.LoadStrings(new EventsViewCondition());
            LoadPrevNextButtonCaptions();
            RefreshFilterData();
        }

        /// <summary>
        /// Swaps the meaning of the paging buttons with the sort order. With newest events first,
        /// Next leads to older events and Previous to later ones; with oldest first, the roles are
        /// reversed. Called from LoadStrings and whenever NewEventsFirst changes.
        /// </summary>
        private void LoadPrevNextButtonCaptions()
        {
            if (_newEventsFirst)
            {
                if (_buttonNextPage != null)
                {
                    _buttonNextPage.Text = rsOlder;
                    _buttonNextPage.Tag = rsButtonHintOlderEvents;
                }
                if (_buttonPreviousPage != null)
                {
                    _buttonPreviousPage.Text = rsLater;
                    _buttonPreviousPage.Tag = rsButtonHintLaterEvents;
                }
            }
            else
            {
                if (_buttonNextPage != null)
                {
                    _buttonNextPage.Text = rsLater;
                    _buttonNextPage.Tag = rsButtonHintLaterEvents;
                }
                if (_buttonPreviousPage != null)
                {
                    _buttonPreviousPage.Text = rsOlder;
                    _buttonPreviousPage.Tag = rsButtonHintOlderEvents;
                }
            }
        }

        /// <summary>
        /// Sets the folder link text, the folder tooltips and the clear button from the folder
        /// stored in linkLabelFolder.Tag. If the Tag holds anything other than an IDFolder, it
        /// counts as no selection.
        /// </summary>
        private void SetConditionItemToolTips()
        {
            IDFolder folder = null;

            if (linkLabelFolder.Tag is IDFolder)
            {
                folder = (IDFolder)linkLabelFolder.Tag;
                linkLabelFolder.Text = folder.Name;
            }
            else
                linkLabelFolder.Text = rsNone;

            var strPath = string.Empty;
            // The path lookup shows a wait cursor, and the finally block restores the default
            // cursor even when the query throws.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The query runs only when both a database and a folder are present. Otherwise
                // strPath stays empty, so during the constructor, before _database is set, no
                // query happens.
                if (_database != null && folder != null)
                    strPath = _database.LoadIDStromItemPath(folder.Id);
            }
            catch (Exception ex)
            {
                // A failed lookup is reported in a message box and the path stays empty, so the
                // shorter tooltip form below is used.
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // The clear button is enabled only while a folder is selected; with no folder its
            // tooltip is cleared as well.
            if (folder == null)
            {
                toolTip1.SetToolTip(this.linkLabelFolder, rsFolderIsNotSelectedClickToSelectOne);
                buttonClearFolder.Enabled = false;
                toolTip1.SetToolTip(buttonClearFolder, string.Empty);
            }
            else
            {
                buttonClearFolder.Enabled = true;
                toolTip1.SetToolTip(buttonClearFolder, string.Format(rsRemoveSelectedFoder, folder.Name));
                // rsSelectedFolder becomes part of the format string, so its own {0} receives the
                // folder name, and any other braces in the translated text would be read as
                // placeholders. With the path "A\B" the tooltip has three lines: the
                // selected-folder text, "(A\B)", then the click hint. With no path it has two.
                if (strPath == string.Empty)
                    toolTip1.SetToolTip(this.linkLabelFolder, string.Format(rsSelectedFolder + "\r\n{1}", folder.Name, rsClickToSelectAnotherOne));
                else
                    toolTip1.SetToolTip(this.linkLabelFolder, string.Format(rsSelectedFolder + "\r\n({1})\r\n{2}", folder.Name, strPath, rsClickToSelectAnotherOne));
            }
        }

        /// <summary>
        /// Raised by the translation manager; re-applies every string, including the button
        /// captions and folder tooltips.
        /// </summary>
        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        #endregion

        public EventsViewControl(Form owner)
        {
            // InitializeComponent must come before LoadStrings, because LoadStrings writes to
            // designer controls and would fail on null fields.
            InitializeComponent();

            // At this point Owner, _database and _thread are still unset, so the folder path
            // lookup is skipped and the captions use default state.
            LoadStrings();

            this.Owner = owner;
            // With auto generation off, bound data shows only in the columns declared on each
            // grid.
            this.dataGridViewSystemEvents.AutoGenerateColumns = false;
            this.dataGridViewConfirmations.AutoGenerateColumns = false;

            dataGridViewSystemEvents.MouseWheel += dataGridViewSystemEvents_MouseWheel;
            // The condition builder starts disabled and is enabled elsewhere.
            tableLayoutPanelConditionBuilder.Enabled = false;
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);

            panelNoEventsFound.Visible = false;

            // The date pickers are widened in proportion to screen DPI, plus 5%. At 144 DPI a
            // 100-pixel picker becomes (int)(100 * 144 * 1.05 / 96) = 157 pixels, and the To
            // picker copies that width. At exactly 96 DPI no scaling happens.
            var dpiX = this.CreateGraphics().DpiX;
            if (dpiX != 96)
            {
                dateTimePickerDateFrom.Width = (int)(dateTimePickerDateFrom.Width * dpiX * 1.05f / 96);
                dateTimePickerDateTo.Width = dateTimePickerDateFrom.Width;
            }
        }

        /// <summary>
        /// Stays null until assigned; SetConditionItemToolTips checks for null before querying it.
        /// </summary>
        IDDatabase _database = null;

        private Dictionary<IDPerson, string> _users = new Dictionary<IDPerson, string>();
        private Dictionary<IDCard, string> _cards = new Dictionary<IDCard, string>();
        private Dictionary<int, IDModuleDefinition> _assignedModules = new Dictionary<int, IDModuleDefinition>();
        private Dictionary<int, IDController> _assignedControllers = new Dictionary<int, IDController>();
        private Dictionary<int, IDSystemEvent> _assignedEvents = new Dictionary<int, IDSystemEvent>();
        private Dictionary<int, Tuple<string, string, string, int, int>> _assignedPersons = new Dictionary<int, Tuple<string, string, string, int, int>>();
        private Dictionary<int, string> _assignedCards = new Dictionary<int, string>();
        private Dictionary<int, IDFolder> _assignedFolders = new Dictionary<int, IDFolder>();
        private string _lastResultDir = string.Empty;
        private string _lastResultExtension = ".csv";
        private string _lastImageDir = string.Empty;
        private SelectOutputRangeDialog.Results _lastOutputRange = SelectOutputRangeDialog.Results.all;
        private SelectUserAutocompleteOptionsDialog.Options _lastUserAutocompleteOptions = SelectUserAutocompleteOptionsDialog.Options.Residents | SelectUserAutocompleteOptionsDialog.Options.Visitors;
        private Button _button;
        private List<Button> _buttons;
        private char _delimiter = ',';
        private bool _quoteStrings = true;
        private string _defaultPrinter = string.Empty;
        private string _ieHeader = string.Empty;
        private string _ieFooter = string.Empty;
        /// <summary>
        /// Fixed foreground colours parsed from HTML hex strings at construction time.
        /// </summary>
        private Color _visitorsForegroundColor = ColorTranslator.FromHtml("#234770");
        private Color _deletedForegroundColor = ColorTranslator.FromHtml("#704723");
        private int _visFolderId;
        /// <summary>
        /// Default number of rows per page; change it through PageSize so a running query is
        /// refreshed.
        /// </summary>
        private int _pageSize = 250;
        /// <summary>
        /// Default order is newest first, which also decides the paging button captions in
        /// LoadPrevNextButtonCaptions.
        /// </summary>
        private bool _newEventsFirst = true;
        private string _lastSelectedPrinter = string.Empty;

        private long _lastSelectedEventId;
        private bool _shown;
        private ProgressDialog _progressDialog;

        public event EventHandler DisableRefreshButton;

        public event EventHandler EnableRefreshButton;

        public event EventHandler DisableSaveMenuItem;

        public event EventHandler EnableSaveMenuItem;

        public event EventHandler RefreshButtonHint;

        /// <summary>
        /// Assigning the current value does nothing. A new value is stored and triggers
        /// RefreshEvents only once _thread exists; before that, it is just kept for later queries.
        /// No range check is done here, so zero or negative values are stored as given.
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                if (_pageSize != value)
                {
                    _pageSize = value;
                    if (_thread != null)
                        RefreshEvents();
                }
            }
        }

        /// <summary>
        /// A real change reruns the query when _thread exists, and always re-labels the paging
        /// buttons, even before any query has run.
        /// </summary>
        public bool NewEventsFirst
        {
            get { return _newEventsFirst; }
            set
            {
                if (_newEventsFirst != value)
                {
                    _newEventsFirst = value;
                    if (_thread != null)
                        RefreshEvents();
                    LoadPrevNextButtonCaptions();
                }
            }
        }

        private IDDatabase.TimePeriodFilterSettings _timePeriodFilterSetting;

        /// <summary>
        /// The setter does not compare with the old value, so every assignment repaints the links.
        /// The chosen period's link turns LightOrange and the others LightBlue. The date-from and
        /// date-to panels are enabled and highlighted only for Custom. Any enum value not listed
        /// leaves all colours and enabled states as they were. Assigning a value does not start a
        /// query.
        /// </summary>
        public IDDatabase.TimePeriodFilterSettings TimePeriodFilterSetting
        {
            get { return _timePeriodFilterSetting; }
            set
            {
                _timePeriodFilterSetting = value;
                switch (_timePeriodFilterSetting)
                {
                    case IDDatabase.TimePeriodFilterSettings.LastDay:
                        linkLabelDay.BackColor = APSColors.LightOrange;
                        linkLabelYesterday.BackColor = APSColors.LightBlue;
                        linkLabelWeek.BackColor = APSColors.LightBlue;
                        linkLabelMonth.BackColor = APSColors.LightBlue;
                        linkLabelAll.BackColor = APSColors.LightBlue;
                        linkLabelCustom.BackColor = APSColors.LightBlue;

                        panelDateFrom.BackColor = APSColors.LightBlue;
                        panelDateTo.BackColor = APSColors.LightBlue;
                        panelDateFrom.Enabled = false;
                        panelDateTo.Enabled = false;
                        break;

                    case IDDatabase.TimePeriodFilterSettings.Yesterday:
                        linkLabelDay.BackColor = APSColors.LightBlue;
                        linkLabelYesterday.BackColor = APSColors.LightOrange;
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
                        linkLabelYesterday.BackColor = APSColors.LightBlue;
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
                        linkLabelYesterday.BackColor = APSColors.LightBlue;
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
                        linkLabelYesterday.BackColor = APSColors.LightBlue;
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
                        linkLabelYesterday.BackColor = APSColors.LightBlue;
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
        /// Plain pass-through to _lastSelectedPrinter with no change notification.
        /// </summary>
        public string LastSelectedPrinter { get => _lastSelectedPrinter; set => _lastSelectedPrinter = value; }

        /// <summary>
        /// Non-null _thread is the signal PageSize and NewEventsFirst use to decide whether to
        /// rerun the query right away.
        /// </summary>
        ArchiveEventsThread _thread;
        MicroreaderClient _microreaderClient;
        /// <summary>
        /// Default endpoint is the local loopback address on port 10777.
        /// </summary>
        System.Net.IPAddress _microreaderIPAddress = System.Net.IPAddress.Loopback;
        int _microreaderIPPort = 10777;

        Button _buttonNextPage;
        Button _buttonPreviousPage;
        Button _buttonShowHideImages;
        Button _buttonAddNewCondition;
        Button _buttonCollectCards;
        List<List<ArchiveEvent>> _events = new List<List<ArchiveEvent>>();
        /// <summary>
        /// Both start at -1, an index no grid row or column has.
        /// </summary>
        int _lastHitColumnIndex = -1;
        int _lastHitRowIndex = -1;
        /// <summary>
        /// A plain field set from the constructor argument.
        /// </summary>
        Form Owner;
        bool _connectMicroreader;

        /// <summary>
        /// Creates the navigation button on first access and returns the same instance afterwards.
        /// Its Tag points back to this control, and LoadStrings updates its Text only after this
        /// getter has run at least once.
        /// </summary>
        public Button Button
        {
            get
            {
                if (_button == null)
                {
                    _button = new Button();
                    _button.Text = rsEventsButtonName;
                    _button.Tag = this;
                    _button.TextAlign = ContentAlignment.BottomCenter;
                    _button.UseVisualStyleBackColor = true;
                    _button.Image = Properties.Resources.EO_Grid_36;
                    _button.TextImageRelation = TextImageRelation.ImageAboveText;
                }
                return _button;
            }
        }

        private IContainer components;
        private Panel panelFilter;
        private SplitContainer splitContainerMainVertical;
        /// <summary>
        /// Its Font is what FontSize reads and replaces, and the constructor hooks its MouseWheel
        /// event.
        /// </summary>
        private DataGridView dataGridViewSystemEvents;
        private TableLayoutPanel tableLayoutPanelConditionBuilder;
        private Label labelDateTime;
        private Panel panelDateFrom;
        private Panel panelUser;
        private Panel panelSystem;
        private Panel panelFlag;
        private Panel panelModule;
        private Panel panelID;
        private Panel panelDateTo;
        private Panel panelFilterHeader;
        private Panel panelClose;
        private Button buttonClose;
        private Panel panelFilterContainer;
        private Label labelEventsFilterCaption;
        private Panel panelFolder;
        private Panel panelDateBottom;
        /// <summary>
        /// Width is scaled for DPI in the constructor, and the To picker copies it; both sit in
        /// panels that TimePeriodFilterSetting enables only for Custom.
        /// </summary>
        private DateTimePicker dateTimePickerDateFrom;
        private Label labelDateFrom;
        private TableLayoutPanel tableLayoutPanelDayWeekMonth;
        private Label labelDateTo;
        private DateTimePicker dateTimePickerDateTo;
        private LinkLabel linkLabelMonth;
        private LinkLabel linkLabelWeek;
        private LinkLabel linkLabelDay;
        private Label labelUser;
        private TextBox textBoxUser;
        private Label labelFolder;
        /// <summary>
        /// Tag holds the selected IDFolder, if any, which SetConditionItemToolTips reads to build
        /// the link text and tooltips.
        /// </summary>
        private LinkLabel linkLabelFolder;
        private Label labelID;
        private TextBox textBoxID;
        private ComboBox comboBoxSystem;
        private Label labelSystem;
        private ComboBox comboBoxModule;
        private Label labelModule;
        private Label labelFlags;
        private Panel panelEvent;
        private ComboBox comboBoxEvent;
        private Label labelEvent;
        private RadioButton radioButtonExclude;
        private RadioButton radioButtonInclude;
        private Panel panelType;
        private ComboBox comboBoxFlag;
        private PictureBox pictureBoxMicroreaderClientStatus;
        private ToolTip toolTip1;
        private Button buttonClearFolder;
        /// <summary>
        /// Its Tag may hold an EventsViewCondition whose Name feeds the condition caption, and
        /// GetNames briefly empties its child controls.
        /// </summary>
        private Panel panelConditionsContainer;
        private Panel panelDateTimeContainer;
        private TableLayoutPanel tableLayoutPanelDateTime;
        private Label labelType;
        private Panel panelSave;
        private Button buttonSave;
        private ProgressBar progressBar1;
        private Panel panelImages;
        private Panel panelImagesAndConfirmationsHeader;
        private Panel panelEventsContainer;
        private Splitter splitterHorizontal;
        private Panel panelImagesContainer;
        private Label labelImagesAndNotifications;
        private Panel panelImagesCloseButtonContainer;
        private Button buttonCloseImagesPanel;
        private ContextMenuStrip contextMenuStripDataGrifdViewSystemEvents;
        private ToolStripMenuItem toolStripMenuItemFontSizeAdd;
        private ToolStripMenuItem toolStripMenuItemFontSizeSubtract;
        private ToolStripMenuItem toolStripMenuItemFontSizeDefault;
        private LinkLabel linkLabelCustom;
        private LinkLabel linkLabelAll;
        private Label label2;
        private PictureBox pictureBoxStar;
        private Panel panelNoEventsFound;
        private PictureBox pictureBoxInformation;
        private Label labelNoEventsFound;
        private ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// These items, with copyIDToClipboardToolStripMenuItem, are removed from the names
        /// GetNames returns.
        /// </summary>
        private ToolStripMenuItem systemToolStripMenuItem;
        private ToolStripMenuItem moduleToolStripMenuItem;
        private ToolStripMenuItem eventToolStripMenuItem;
        private ToolStripMenuItem userToolStripMenuItem;
        private ToolStripMenuItem iDToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem copyIDToClipboardToolStripMenuItem;
        private Panel panelRefresh;
        private Label labelRefresh;
        private PictureBox pictureBoxInformationRefresh;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        /// <summary>
        /// Only its title is set in LoadStrings.
        /// </summary>
        private ToolTip toolTip2;
        private ToolStripMenuItem detailToolStripMenuItem;
        private ToolStripMenuItem collectIDsToolStripMenuItem;
        private ToolStripMenuItem selectColumnsToolStripMenuItem;
        private Panel panel1;
        private PictureBox pictureBoxUserAutocompleteFilter;
        private LinkLabel linkLabelYesterday;
        private DataGridViewImageColumn ColumnImages;
        private DataGridViewImageColumn ColumnConfirmations;
        private DataGridViewTextBoxColumn ColumnEventDate;
        private DataGridViewTextBoxColumn ColumnEventTime;
        private DataGridViewTextBoxColumn ColumnSystemName;
        private DataGridViewTextBoxColumn ColumnModuleName;
        private DataGridViewTextBoxColumn ColumnEventType;
        private DataGridViewTextBoxColumn ColumnPerson;
        private DataGridViewTextBoxColumn ColumnCard;
        private DataGridViewTextBoxColumn ColumnReason;
        private DataGridViewTextBoxColumn ColumnNote;
        private DataGridViewTextBoxColumn ColumnAlert;
        private DataGridViewTextBoxColumn ColumnFunction;
        private DataGridViewTextBoxColumn ColumnWorkplace;
        private DataGridViewTextBoxColumn ColumnFolder;
        private Splitter splitter1;
        /// <summary>
        /// Like the events grid, it has AutoGenerateColumns turned off in the constructor, so only
        /// its declared columns appear.
        /// </summary>
        private DataGridView dataGridViewConfirmations;
        private DataGridViewImageColumn ColumnConfirmationStatus;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
    }
}
