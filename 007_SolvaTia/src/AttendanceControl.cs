/*
 * Displays and edits one person's attendance for one month in a tabbed WinForms control: an events
 * list, a per-day work plan, and HTML calendar, summary and arrival/departure views. A host loads
 * everything through SetData, and every save, delete, plan save, print, refresh, person lookup and
 * history lookup goes back out through the control's events, so the control itself holds no
 * database access. The events list view is the working copy of the month: edits, pastes and
 * deletions change its rows and the IDEvent objects tagged on them, after which the missing-entry
 * and consecutive-state checks are rerun and the row markers redrawn. The HTML tabs are
 * regenerated from those rows through a new AttendanceCalculator whenever a tab is shown, data is
 * set or strings are reloaded. Every editing command is refused while the attendance lock reports
 * that data cannot be edited.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using VallaFen.Core;
using VallaFen.Utils;
using SolvaTia.Core;

namespace SolvaTia
{
  /// <summary>
  /// Implements ITranslatable through GetNames and LoadStrings; the rest of its public surface is
  /// the SetData/Clear pair, event commands a host can call from its own menus, and the tab
  /// switchers.
  /// </summary>
  public class AttendanceControl : UserControl, ITranslatable
  {
    [Category("Dochazka"), Description("Dotaz na řetězec reprezentující osobu s definovaným ID.")]
    public event PersonStringQueryDelegate PersonStringQueryEvent;
    [Category("Dochazka"), Description("Smazání události z databáze.")]
    public event IDEventQueryDelegate IDEventDeleteEvent;
    /// <summary>
    /// Raised for both new and edited events, always before the list row is built or refreshed, so
    /// the handler already sees flag bit 4 where the lock requires it.
    /// </summary>
    [Category("Dochazka"), Description("Uložení události do databáze (je-li IDEvent.Id rovno nule, jde o novou událost).")]
    public event IDEventQueryDelegate IDEventEditEvent;
    [Category("Dochazka"), Description("Uložení plánu práce do databáze.")]
    public event AttendancePlanDelegate AttendancePlanEditPlan;
    [Category("Dochazka"), Description("Požadavek na tisk HTML sestavy.")]
    public event PrintRequestDelegate PrintRequest;
    [Category("Dochazka"), Description("Požadavek na kompletní obnovení dat (F5).")]
    public event RefreshEventHandler RefreshRequest;
    [Category("Dochazka"), Description("Požadavek na načtení historie události.")]
    public event EventHistoryRequestDelegate EventHistoryRequest;

    /// <summary>
    /// Month context stored by SetData and read by nearly every later member without a null check,
    /// so SetData has to run before any command; Clear resets these to null.
    /// </summary>
    private IDPerson _person;
    private IDStatusCollection _statuses;
    private BreakRuleCollection _breakRules;
    private GeneralParams _generalParams;
    private AttendancePersonalParams _attendancePersonalParams;
    private IDHolidayCollection _holidayCollection;
    /// <summary>
    /// Work plan for the month, or null when none exists; checkBox1_CheckedChanged creates one on
    /// demand and PastePlanFromClipboard replaces it. It is indexed by zero-based day, so element 0
    /// is the 1st of the month.
    /// </summary>
    private AttendancePlan _attendancePlan;
    private List<IDTimeAccount> _timeAccounts;

    /// <summary>
    /// Row colours for working days, weekends and holidays, shared by all instances; wherever they
    /// are applied, the holiday test comes first and wins over the weekend test.
    /// </summary>
    static Color wdBackground = Color.Ivory;
    static Color weekendBackground = Color.AliceBlue;
    static Color holidayBackground = Color.SeaShell;
    
    /// <summary>
    /// Month (1 to 12) and year on display; they drive the plan length, day colouring, new-event
    /// defaults and print titles.
    /// </summary>
    private int _month, _year;
    /// <summary>
    /// Lock state read by every editing command: its Operation decides whether editing is refused
    /// and whether saved events receive flag bit 4. Clear leaves it as it was.
    /// </summary>
    private AttendanceLock _lock;
    /// <summary>
    /// Database version; at 18 or above the change-time and change-description columns are filled,
    /// below that they stay empty.
    /// </summary>
    private int _dbVersion;
    /// <summary>
    /// Whether night work is shown; passed on to the calculator for the calendar and summary.
    /// </summary>
    private bool _showNight;
    /// <summary>
    /// HTML built for the screen (_lineReport, _calendar, _summary) and for printing (_prn,
    /// _prnLineReport). _prn is shared by the calendar and summary print paths, so it holds
    /// whichever one was built last.
    /// </summary>
    private StringBuilder _lineReport;
    private StringBuilder _calendar;
    private StringBuilder _summary;
    private StringBuilder _prn;
    private StringBuilder _prnLineReport;
    /// <summary>
    /// Night window minutes, paired with FNightStartHour and FNightStopHour and passed to the
    /// calculator unchanged.
    /// </summary>
    private int _nightStartMin;
    private int _nightStopMin;

    /// <summary>
    /// Calculator from the most recent CreateCalendar or CreateSummary call; each call replaces it.
    /// </summary>
    private AttendanceCalculator calculator;

    /// <summary>
    /// Night window hours; 22 and 6 apply only until SetData supplies the host's values.
    /// </summary>
    private int FNightStartHour = 22, FNightStopHour = 6;


    /// <summary>
    /// Static user-visible texts carrying TranslatableAttribute; LoadStrings passes this control to
    /// TranslationManager. Because rsPlanNone is empty, days without work show a blank plan cell.
    /// </summary>
    [TranslatableAttribute]
    static string rsDeleteEvent = "Opravdu si přejete smazat vybranou událost?";
    [TranslatableAttribute]
    static string rsDeleteEvents = "Opravdu si přejete smazat vybrané události?";
    [TranslatableAttribute]
    static string rsPlanNone = "";
    [TranslatableAttribute]
    static string rsPlanWork = "práce";
    [TranslatableAttribute]
    static string rsHours = "hodin";
    [TranslatableAttribute]
    static string rsEventListContainsWarning = "Seznam událostí obsahuje položku s upozorněním.";
    [TranslatableAttribute]
    static string rsInvalidClipoardDataFormat = "Data ve shcránce nemají požadovaný formát.";
    [TranslatableAttribute]
    static string rsEvents = "události";
    [TranslatableAttribute]
    static string rsPeriod = "období: ";
    [TranslatableAttribute]
    static string rsEventsList = "přehled událostí";
    [TranslatableAttribute]
    static string rsPrintDate = "Zpracováno dne: ";
    [TranslatableAttribute]
    static string rsPlan = "plán";
    [TranslatableAttribute]
    static string rsCaption = "název:";
    [TranslatableAttribute]
    static string rsAttendanceLocked = "Docházka je uzamčena, data nelze editovat.";
    /// <summary>
    /// Status id handed to AttendanceCalculator as its presahId argument; -1 until SetData sets it.
    /// </summary>
    private int _presahId = -1;
    private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.ListView listView1;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    private System.ComponentModel.IContainer components;
    private TabPage tabPage4;
    private ListView listView2;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader7;
    private ColumnHeader columnHeader8;
    private Panel panel1;
    private CheckBox checkBox1;
    private Label label1;
    private Panel panel2;
    private Panel panel3;
    private TextBox textBox1;
    private Panel panel4;
    private Label label2;
    private WebBrowser webBrowser1;
    private WebBrowser webBrowser2;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem vytisknoutKalendářToolStripMenuItem;
    private ContextMenuStrip contextMenuStrip2;
    private ToolStripMenuItem volnoToolStripMenuItem;
    private ToolStripMenuItem praceToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem kopirovatPlanDoSchrankyToolStripMenuItem;
    private ToolStripMenuItem vlozitPlanZeSchrankyToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem2;
    private ToolStripMenuItem vytisknoutPlanToolStripMenuItem;
    private ContextMenuStrip contextMenuStrip3;
    private ToolStripMenuItem newEventToolStripMenuItem;
    private ToolStripMenuItem editEventToolStripMenuItem;
    private ToolStripMenuItem deleteEventToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem3;
    private ToolStripMenuItem copyEventsToClipboardToolStripMenuItem;
    private ToolStripMenuItem pasteEventsFromClipboardToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem4;
    private ToolStripMenuItem printEventsToolStripMenuItem;
    private ContextMenuStrip contextMenuStrip4;
    private ToolStripMenuItem vytisknoutPřehledToolStripMenuItem;
    private ImageList imageList1;
    private TabPage tabPageLineReport;
    private WebBrowser webBrowserLineReport;
    private ColumnHeader columnHeader9;
    private ColumnHeader columnHeader10;
    private ContextMenuStrip contextMenuStripLineReport;
    private ToolStripMenuItem printLineReportToolStripMenuItem;
    private Label label3;

    /// <summary>
    /// Setting this also raises RefreshRequest through RefreshData. When true, HTML is written to
    /// files in the temp folder and navigated to; otherwise it goes straight into DocumentText.
    /// </summary>
    public bool UseFilesForHTML { get { return _useFilesForHTML; } set { _useFilesForHTML = value; RefreshData(); } }
    bool _useFilesForHTML = true;

    /// <summary>
    /// Shows or hides the arrival/departure tab by adding or removing its page; the guard prevents
    /// a second Add, and a page that is added again goes to the end of the tab strip.
    /// </summary>
    public bool ShowLineReport
    {
      get
      {
        return this.tabControl1.TabPages.Contains(this.tabPageLineReport);
      }
      set
      {
        if (value != this.ShowLineReport)
        {
          if (value)
            this.tabControl1.TabPages.Add(this.tabPageLineReport);
          else
            this.tabControl1.TabPages.Remove(this.tabPageLineReport);
        }
      }
    }

    /// <summary>
    /// Gives the host direct access to the events list view.
    /// </summary>
    public ListView EventsListView
    {
      get
      {
        return this.listView1;
      }
    }

    public AttendanceControl()
    {

      InitializeComponent();

      // The sorter fixes the order rows keep after every Sort() call; the consecutive-state check
      // and the event list given to the calculator both follow this row order.
      listView1.ListViewItemSorter = new IDEventListItemSorter();

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }     
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolvaTia.AttendanceControl));
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.listView1 = new System.Windows.Forms.ListView();
      this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
      this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.newEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.copyEventsToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pasteEventsFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
      this.printEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.listView2 = new System.Windows.Forms.ListView();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
      this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.volnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.praceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.kopirovatPlanDoSchrankyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.vlozitPlanZeSchrankyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.vytisknoutPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.panel4 = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.webBrowser1 = new System.Windows.Forms.WebBrowser();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.vytisknoutKalendářToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.webBrowser2 = new System.Windows.Forms.WebBrowser();
      this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.vytisknoutPřehledToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageLineReport = new System.Windows.Forms.TabPage();
      this.webBrowserLineReport = new System.Windows.Forms.WebBrowser();
      this.contextMenuStripLineReport = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.printLineReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.contextMenuStrip3.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.contextMenuStrip2.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel2.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.contextMenuStrip4.SuspendLayout();
      this.tabPageLineReport.SuspendLayout();
      this.contextMenuStripLineReport.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPageLineReport);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(688, 440);
      this.tabControl1.TabIndex = 8;
      this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(252)), ((System.Byte)(254)));
      this.tabPage1.Controls.Add(this.listView1);
      this.tabPage1.Location = new System.Drawing.Point(4, 26);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(680, 410);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Události";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // listView1
      // 
      this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader9,
            this.columnHeader10});
      this.listView1.ContextMenuStrip = this.contextMenuStrip3;
      this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView1.FullRowSelect = true;
      this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listView1.HideSelection = false;
      this.listView1.Location = new System.Drawing.Point(0, 0);
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(680, 410);
      this.listView1.SmallImageList = this.imageList1;
      this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.listView1.TabIndex = 0;
      this.listView1.UseCompatibleStateImageBehavior = false;
      this.listView1.View = System.Windows.Forms.View.Details;
      this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
      this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
      // 
      // columnHeader6
      // 
      this.columnHeader6.Text = "Datum";
      this.columnHeader6.Width = 66;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Den";
      this.columnHeader1.Width = 72;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Od";
      this.columnHeader2.Width = 82;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "Stav";
      this.columnHeader3.Width = 84;
      // 
      // columnHeader5
      // 
      this.columnHeader5.Text = "Změna";
      this.columnHeader5.Width = 76;
      // 
      // columnHeader9
      // 
      this.columnHeader9.Text = "Operátor";
      // 
      // columnHeader10
      // 
      this.columnHeader10.Text = "Poznámka";
      // 
      // contextMenuStrip3
      // 
      this.contextMenuStrip3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newEventToolStripMenuItem,
            this.editEventToolStripMenuItem,
            this.deleteEventToolStripMenuItem,
            this.toolStripMenuItem3,
            this.copyEventsToClipboardToolStripMenuItem,
            this.pasteEventsFromClipboardToolStripMenuItem,
            this.toolStripMenuItem4,
            this.printEventsToolStripMenuItem});
      this.contextMenuStrip3.Name = "contextMenuStrip3";
      this.contextMenuStrip3.Size = new System.Drawing.Size(258, 148);
      this.contextMenuStrip3.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip3_Opening);
      // 
      // newEventToolStripMenuItem
      // 
      this.newEventToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.item_add_16;
      this.newEventToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.newEventToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.newEventToolStripMenuItem.Name = "newEventToolStripMenuItem";
      this.newEventToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
      this.newEventToolStripMenuItem.Text = "Nová událost...";
      this.newEventToolStripMenuItem.Click += new System.EventHandler(this.menuItem3_Click);
      // 
      // editEventToolStripMenuItem
      // 
      this.editEventToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.item_edit_16;
      this.editEventToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.editEventToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.editEventToolStripMenuItem.Name = "editEventToolStripMenuItem";
      this.editEventToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
      this.editEventToolStripMenuItem.Text = "Editovat událost...";
      this.editEventToolStripMenuItem.Click += new System.EventHandler(this.menuItem4_Click);
      // 
      // deleteEventToolStripMenuItem
      // 
      this.deleteEventToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.item_delete_16;
      this.deleteEventToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.deleteEventToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.deleteEventToolStripMenuItem.Name = "deleteEventToolStripMenuItem";
      this.deleteEventToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
      this.deleteEventToolStripMenuItem.Text = "Smazat událost";
      this.deleteEventToolStripMenuItem.Click += new System.EventHandler(this.menuItem5_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(254, 6);
      // 
      // copyEventsToClipboardToolStripMenuItem
      // 
      this.copyEventsToClipboardToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.page_white_copy_16;
      this.copyEventsToClipboardToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.copyEventsToClipboardToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.copyEventsToClipboardToolStripMenuItem.Name = "copyEventsToClipboardToolStripMenuItem";
      this.copyEventsToClipboardToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
      this.copyEventsToClipboardToolStripMenuItem.Text = "Kopírovat události do schránky";
      this.copyEventsToClipboardToolStripMenuItem.Click += new System.EventHandler(this.menuItem10_Click);
      // 
      // pasteEventsFromClipboardToolStripMenuItem
      // 
      this.pasteEventsFromClipboardToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.page_white_paste_16;
      this.pasteEventsFromClipboardToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.pasteEventsFromClipboardToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.pasteEventsFromClipboardToolStripMenuItem.Name = "pasteEventsFromClipboardToolStripMenuItem";
      this.pasteEventsFromClipboardToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
      this.pasteEventsFromClipboardToolStripMenuItem.Text = "Vložit události ze schránky";
      this.pasteEventsFromClipboardToolStripMenuItem.Click += new System.EventHandler(this.menuItem9_Click);
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Size = new System.Drawing.Size(254, 6);
      // 
      // printEventsToolStripMenuItem
      // 
      this.printEventsToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.printer_16;
      this.printEventsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.printEventsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.printEventsToolStripMenuItem.Name = "printEventsToolStripMenuItem";
      this.printEventsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
      this.printEventsToolStripMenuItem.Text = "Vytisknout přehled událostí...";
      this.printEventsToolStripMenuItem.Click += new System.EventHandler(this.menuItem7_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.White;
      this.imageList1.Images.SetKeyName(0, "12 bily ctverecek.bmp");
      this.imageList1.Images.SetKeyName(1, "12 klíč zelený.bmp");
      this.imageList1.Images.SetKeyName(2, "12 klíč červený.bmp");
      // 
      // tabPage4
      // 
      this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(252)), ((System.Byte)(254)));
      this.tabPage4.Controls.Add(this.listView2);
      this.tabPage4.Controls.Add(this.panel4);
      this.tabPage4.Controls.Add(this.panel1);
      this.tabPage4.Location = new System.Drawing.Point(4, 22);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Size = new System.Drawing.Size(680, 414);
      this.tabPage4.TabIndex = 3;
      this.tabPage4.Text = "Plán";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // listView2
      // 
      this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader8});
      this.listView2.ContextMenuStrip = this.contextMenuStrip2;
      this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView2.Enabled = false;
      this.listView2.FullRowSelect = true;
      this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listView2.HideSelection = false;
      this.listView2.Location = new System.Drawing.Point(0, 32);
      this.listView2.Name = "listView2";
      this.listView2.Size = new System.Drawing.Size(680, 358);
      this.listView2.TabIndex = 1;
      this.listView2.UseCompatibleStateImageBehavior = false;
      this.listView2.View = System.Windows.Forms.View.Details;
      this.listView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView2_KeyDown);
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "Datum";
      this.columnHeader4.Width = 66;
      // 
      // columnHeader7
      // 
      this.columnHeader7.Text = "Den";
      this.columnHeader7.Width = 72;
      // 
      // columnHeader8
      // 
      this.columnHeader8.Text = "Plán";
      this.columnHeader8.Width = 166;
      // 
      // contextMenuStrip2
      // 
      this.contextMenuStrip2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.volnoToolStripMenuItem,
            this.praceToolStripMenuItem,
            this.toolStripMenuItem1,
            this.kopirovatPlanDoSchrankyToolStripMenuItem,
            this.vlozitPlanZeSchrankyToolStripMenuItem,
            this.toolStripMenuItem2,
            this.vytisknoutPlanToolStripMenuItem});
      this.contextMenuStrip2.Name = "contextMenuStrip2";
      this.contextMenuStrip2.Size = new System.Drawing.Size(237, 126);
      this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
      // 
      // volnoToolStripMenuItem
      // 
      this.volnoToolStripMenuItem.Name = "volnoToolStripMenuItem";
      this.volnoToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
      this.volnoToolStripMenuItem.Text = "Volno";
      this.volnoToolStripMenuItem.Click += new System.EventHandler(this.menuItem1_Click);
      // 
      // praceToolStripMenuItem
      // 
      this.praceToolStripMenuItem.Name = "praceToolStripMenuItem";
      this.praceToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
      this.praceToolStripMenuItem.Text = "Práce";
      this.praceToolStripMenuItem.Click += new System.EventHandler(this.menuItem2_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(233, 6);
      // 
      // kopirovatPlanDoSchrankyToolStripMenuItem
      // 
      this.kopirovatPlanDoSchrankyToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.page_white_copy_16;
      this.kopirovatPlanDoSchrankyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.kopirovatPlanDoSchrankyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.kopirovatPlanDoSchrankyToolStripMenuItem.Name = "kopirovatPlanDoSchrankyToolStripMenuItem";
      this.kopirovatPlanDoSchrankyToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
      this.kopirovatPlanDoSchrankyToolStripMenuItem.Text = "Kopírovat plán do schránky";
      this.kopirovatPlanDoSchrankyToolStripMenuItem.Click += new System.EventHandler(this.menuItem12_Click);
      // 
      // vlozitPlanZeSchrankyToolStripMenuItem
      // 
      this.vlozitPlanZeSchrankyToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.page_white_paste_16;
      this.vlozitPlanZeSchrankyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.vlozitPlanZeSchrankyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.vlozitPlanZeSchrankyToolStripMenuItem.Name = "vlozitPlanZeSchrankyToolStripMenuItem";
      this.vlozitPlanZeSchrankyToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
      this.vlozitPlanZeSchrankyToolStripMenuItem.Text = "Vložit plán ze schránky";
      this.vlozitPlanZeSchrankyToolStripMenuItem.Click += new System.EventHandler(this.menuItem13_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(233, 6);
      // 
      // vytisknoutPlanToolStripMenuItem
      // 
      this.vytisknoutPlanToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.printer_16;
      this.vytisknoutPlanToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.vytisknoutPlanToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.vytisknoutPlanToolStripMenuItem.Name = "vytisknoutPlanToolStripMenuItem";
      this.vytisknoutPlanToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
      this.vytisknoutPlanToolStripMenuItem.Text = "Vytisknout plán...";
      this.vytisknoutPlanToolStripMenuItem.Click += new System.EventHandler(this.menuItem15_Click);
      // 
      // panel4
      // 
      this.panel4.BackColor = System.Drawing.Color.Transparent;
      this.panel4.Controls.Add(this.label3);
      this.panel4.Controls.Add(this.label2);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel4.Location = new System.Drawing.Point(0, 390);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(680, 24);
      this.panel4.TabIndex = 3;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(104, 4);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(208, 16);
      this.label3.TabIndex = 3;
      this.label3.Text = "Fond:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(8, 4);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(52, 17);
      this.label2.TabIndex = 2;
      this.label2.Text = "Úvazek:";
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Transparent;
      this.panel1.Controls.Add(this.panel3);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(680, 32);
      this.panel1.TabIndex = 2;
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.Transparent;
      this.panel3.Controls.Add(this.textBox1);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(168, 0);
      this.panel3.Name = "panel3";
      this.panel3.Padding = new System.Windows.Forms.Padding(6);
      this.panel3.Size = new System.Drawing.Size(512, 32);
      this.panel3.TabIndex = 3;
      // 
      // textBox1
      // 
      this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBox1.Enabled = false;
      this.textBox1.Location = new System.Drawing.Point(6, 6);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(500, 25);
      this.textBox1.TabIndex = 1;
      this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.label1);
      this.panel2.Controls.Add(this.checkBox1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(168, 32);
      this.panel2.TabIndex = 2;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(104, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(64, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = "Název:";
      // 
      // checkBox1
      // 
      this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.checkBox1.Location = new System.Drawing.Point(8, 4);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(96, 24);
      this.checkBox1.TabIndex = 0;
      this.checkBox1.Text = "Použít plán";
      this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // tabPage2
      // 
      this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(252)), ((System.Byte)(254)));
      this.tabPage2.Controls.Add(this.webBrowser1);
      this.tabPage2.Location = new System.Drawing.Point(4, 26);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(680, 410);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Kalendář";
      this.tabPage2.UseVisualStyleBackColor = true;
      this.tabPage2.Visible = false;
      // 
      // webBrowser1
      // 
      this.webBrowser1.ContextMenuStrip = this.contextMenuStrip1;
      this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
      this.webBrowser1.Location = new System.Drawing.Point(0, 0);
      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new System.Drawing.Size(680, 410);
      this.webBrowser1.TabIndex = 0;
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vytisknoutKalendářToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(199, 26);
      // 
      // vytisknoutKalendářToolStripMenuItem
      // 
      this.vytisknoutKalendářToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.printer_16;
      this.vytisknoutKalendářToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.vytisknoutKalendářToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
      this.vytisknoutKalendářToolStripMenuItem.Name = "vytisknoutKalendářToolStripMenuItem";
      this.vytisknoutKalendářToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
      this.vytisknoutKalendářToolStripMenuItem.Text = "Vytisknout kalendář...";
      this.vytisknoutKalendářToolStripMenuItem.Click += new System.EventHandler(this.vytisknoutKalendářToolStripMenuItem_Click);
      // 
      // tabPage3
      // 
      this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(252)), ((System.Byte)(252)), ((System.Byte)(254)));
      this.tabPage3.Controls.Add(this.webBrowser2);
      this.tabPage3.Location = new System.Drawing.Point(4, 26);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(680, 410);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "Přehled";
      this.tabPage3.UseVisualStyleBackColor = true;
      this.tabPage3.Visible = false;
      // 
      // webBrowser2
      // 
      this.webBrowser2.ContextMenuStrip = this.contextMenuStrip4;
      this.webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowser2.IsWebBrowserContextMenuEnabled = false;
      this.webBrowser2.Location = new System.Drawing.Point(0, 0);
      this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser2.Name = "webBrowser2";
      this.webBrowser2.Size = new System.Drawing.Size(680, 410);
      this.webBrowser2.TabIndex = 0;
      // 
      // contextMenuStrip4
      // 
      this.contextMenuStrip4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vytisknoutPřehledToolStripMenuItem});
      this.contextMenuStrip4.Name = "contextMenuStrip4";
      this.contextMenuStrip4.Size = new System.Drawing.Size(194, 26);
      // 
      // vytisknoutPřehledToolStripMenuItem
      // 
      this.vytisknoutPřehledToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.printer_16;
      this.vytisknoutPřehledToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.vytisknoutPřehledToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.vytisknoutPřehledToolStripMenuItem.Name = "vytisknoutPřehledToolStripMenuItem";
      this.vytisknoutPřehledToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
      this.vytisknoutPřehledToolStripMenuItem.Text = "Vytisknout přehled...";
      this.vytisknoutPřehledToolStripMenuItem.Click += new System.EventHandler(this.vytisknoutPřehledToolStripMenuItem_Click);
      // 
      // tabPageLineReport
      // 
      this.tabPageLineReport.Controls.Add(this.webBrowserLineReport);
      this.tabPageLineReport.Location = new System.Drawing.Point(4, 26);
      this.tabPageLineReport.Name = "tabPageLineReport";
      this.tabPageLineReport.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageLineReport.Size = new System.Drawing.Size(680, 410);
      this.tabPageLineReport.TabIndex = 4;
      this.tabPageLineReport.Text = "Příchody a odchody";
      this.tabPageLineReport.UseVisualStyleBackColor = true;
      // 
      // webBrowserLineReport
      // 
      this.webBrowserLineReport.ContextMenuStrip = this.contextMenuStripLineReport;
      this.webBrowserLineReport.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowserLineReport.IsWebBrowserContextMenuEnabled = false;
      this.webBrowserLineReport.Location = new System.Drawing.Point(3, 3);
      this.webBrowserLineReport.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowserLineReport.Name = "webBrowserLineReport";
      this.webBrowserLineReport.Size = new System.Drawing.Size(674, 404);
      this.webBrowserLineReport.TabIndex = 1;
      // 
      // contextMenuStripLineReport
      // 
      this.contextMenuStripLineReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printLineReportToolStripMenuItem});
      this.contextMenuStripLineReport.Name = "contextMenuStripLineReport";
      this.contextMenuStripLineReport.Size = new System.Drawing.Size(181, 48);
      // 
      // printLineReportToolStripMenuItem
      // 
      this.printLineReportToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.printLineReportToolStripMenuItem.Image = global::SolvaTia.Properties.Resources.printer_16;
      this.printLineReportToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.printLineReportToolStripMenuItem.Name = "printLineReportToolStripMenuItem";
      this.printLineReportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
      this.printLineReportToolStripMenuItem.Text = "Print line report...";
      this.printLineReportToolStripMenuItem.Click += new System.EventHandler(this.printLineReportToolStripMenuItem_Click);
      // 
      // AttendanceControl
      // 
      this.BackColor = System.Drawing.SystemColors.ControlLight;
      this.Controls.Add(this.tabControl1);
      this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.Name = "AttendanceControl";
      this.Size = new System.Drawing.Size(688, 440);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.contextMenuStrip3.ResumeLayout(false);
      this.tabPage4.ResumeLayout(false);
      this.contextMenuStrip2.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.contextMenuStrip1.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.contextMenuStrip4.ResumeLayout(false);
      this.tabPageLineReport.ResumeLayout(false);
      this.contextMenuStripLineReport.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    public NameValueCollection GetNames()
    {
      // Drops this control's own name and label3 from the names offered for translation; CountFund
      // rewrites label3's text at run time anyway.
      NameValueCollection names = TranslationManager.GetNames(this);
      names.Remove(this.Name);
      names.Remove(this.label3.Name);
      return names;
    }
    public void LoadStrings()
    {

      // Applies translations first, then lets a fresh AttendanceCalculator load its strings, and
      // only then rebuilds the visible HTML tab, so the rebuild happens after the strings change.
      TranslationManager.LoadStrings(this, this);
      AttendanceCalculator s = new AttendanceCalculator();
      s.LoadStrings();
      // Only the selected tab is rendered; hidden tabs are rebuilt later in
      // tabControl1_SelectedIndexChanged. Files are written as UTF-16 (Encoding.Unicode) and
      // overwrite the same temp file name on each render.
      if (this.tabControl1.SelectedTab == this.tabPageLineReport)
      {
        CreateCalendar(false, _showNight);
        if (_useFilesForHTML)
        {
          string path = System.IO.Path.GetTempPath() + "LineReport.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write(_lineReport);
          f.Close();
          webBrowserLineReport.Navigate(path);
        }
        else
          webBrowserLineReport.DocumentText = _lineReport.ToString();
      }

      if (this.tabControl1.SelectedTab == this.tabPageLineReport)
      {
        this.CreateCalendar(false, _showNight);
        if (this._useFilesForHTML)
        {
          string path = System.IO.Path.GetTempPath() + "LineReport.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._lineReport);
          f.Close();
          this.webBrowserLineReport.Navigate(path);
        }
        else
          this.webBrowserLineReport.DocumentText = this._lineReport.ToString();
      }

      if (this.tabControl1.SelectedTab == this.tabPage2)
      {
        this.CreateCalendar(false, _showNight);
        if (this._useFilesForHTML)
        {
          string path = System.IO.Path.GetTempPath() + "calendar.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._calendar);
          f.Close();
          this.webBrowser1.Navigate(path);
        }
        else
          this.webBrowser1.DocumentText = this._calendar.ToString();
      }

      // The summary tab is checked last, so returning when it is not selected simply ends the
      // method.
      if (this.tabControl1.SelectedTab != this.tabPage3)
        return;
      this.CreateSummary(false);
      if (this._useFilesForHTML)
      {
        string path = System.IO.Path.GetTempPath() + "summary.html";
        StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
        f.Write((object) this._summary);
        f.Close();
        this.webBrowser2.Navigate(path);
      }
      else
        this.webBrowser2.DocumentText = this._summary.ToString();
    }

    /// <summary>
    /// Loads a new month: stores all context, rebuilds the plan list and the events list, reruns
    /// the event checks, renders the visible HTML tab, warns about flagged statuses, and finally
    /// enables plan editing only if the lock allows it. eventList, statuses and holidayCollection
    /// must be non-null, and the status looked up for each event's IdStatus is used directly.
    /// </summary>
    public void SetData(IDPerson person, IDEventList eventList, IDStatusCollection statuses,
      BreakRuleCollection breakRules, GeneralParams generalParams, AttendancePersonalParams attendancePersonalParams,
      int month, int year, int presahId, IDHolidayCollection holidayCollection, AttendancePlan attendancePlan,
      int nightStartHour, int nightStartMin, int nightStopHour, int nightStopMin, AttendanceLock lck, int dbVersion, bool showNight,
      List<IDTimeAccount> timeAccounts)
    {

      _person = person;
      _statuses = statuses;
      _breakRules = breakRules;
      _generalParams = generalParams;
      _attendancePersonalParams = attendancePersonalParams;
      _holidayCollection = holidayCollection;
      this._month = month;
      this._year = year;
      this._presahId = presahId;
      this._attendancePlan = attendancePlan;
      _lock = lck;
      _dbVersion = dbVersion;
      _showNight = showNight;
      FNightStartHour = nightStartHour;
      _nightStartMin = nightStartMin;
      FNightStopHour = nightStopHour;
      _nightStopMin = nightStopMin;
      _timeAccounts = timeAccounts;
      // vyčistím seznam plánu práce
      listView2.BeginUpdate();
      listView2.Items.Clear();
      listView2.EndUpdate();
      // Enabled before filling because FillAttendancePlan may change checkBox1.Checked and run
      // checkBox1_CheckedChanged; the lock-based enabling at the end of this method has the final
      // say.
      checkBox1.Enabled = true;
      FillAttendancePlan();
      bool warning = false;
      // Rows are built into an array and added with one AddRange inside BeginUpdate/EndUpdate, so
      // the list redraws once.
      ListViewItem[] events = new ListViewItem[eventList.Count];
      for (int i = 0; i < eventList.Count; i++)
      {
        IDStatus stat = _statuses.GetItemFromID(eventList[i].IdStatus);
        System.DateTime d = eventList[i].EventDateTime;
        // Sub-item order is day number with a dot, weekday name, time, status name, change time,
        // changer, change description; EditEvent and RefreshListViewEventsDay address sub-items by
        // these positions.
        ListViewItem item = new ListViewItem(d.Day.ToString() + ".");

        // Needed so the per-column colours below are drawn instead of the item's own style.
        item.UseItemStyleForSubItems = false;
        item.SubItems.Add(DateTimeFormatInfo.CurrentInfo.DayNames[(int)eventList[i].EventDateTime.Date.DayOfWeek]);
        item.SubItems.Add(d.ToLongTimeString());
        // Holiday is tested before weekend, so a holiday that falls on a Saturday gets
        // holidayBackground. DayOfWeek value 0 is Sunday.
        if (holidayCollection.IsHoliday(d.Month, d.Day))
        {
          item.SubItems[0].BackColor = holidayBackground;
          item.SubItems[1].BackColor = holidayBackground;
          item.SubItems[2].BackColor = holidayBackground;
        }
        else if ((int)d.DayOfWeek == 0 || d.DayOfWeek == DayOfWeek.Saturday)
        {
          item.SubItems[0].BackColor = weekendBackground;
          item.SubItems[1].BackColor = weekendBackground;
          item.SubItems[2].BackColor = weekendBackground;
        }
        else
        {
          item.SubItems[0].BackColor = wdBackground;
          item.SubItems[1].BackColor = wdBackground;
          item.SubItems[2].BackColor = wdBackground;
        }

        item.SubItems.Add(stat.Name ?? "");

        // The status colours are hex strings without the leading '#'; for example "FFCC00" is
        // turned into "#FFCC00" for ColorTranslator.
        item.SubItems[3].BackColor = ColorTranslator.FromHtml("#" + stat.BackgroundColor);
        item.SubItems[3].ForeColor = ColorTranslator.FromHtml("#" + stat.TextColor);

        // Any event whose status has TermFlags of zero sets the flag. After the whole list is
        // loaded, a single warning box is shown, however many events matched.
        if (stat.TermFlags == 0)
          warning = true;

        if (_dbVersion >= 18)
          item.SubItems.Add(eventList[i].EventChangeDateTime.ToString("dd.MM.yyyy HH:mm:ss"));
        else
          item.SubItems.Add(string.Empty);

        // IdChanged 0 shows "-". Otherwise the host resolves the person through
        // PersonStringQueryEvent, and "?" is shown when no handler is attached.
        if (eventList[i].IdChanged != 0)
        {
          if (PersonStringQueryEvent != null)
          {
            PersonStringQueryArgs a = new PersonStringQueryArgs(eventList[i].IdChanged);
            PersonStringQueryEvent(this, a);
            item.SubItems.Add(a.PersonString);
          }
          else
            item.SubItems.Add("?");
        }
        else
          item.SubItems.Add("-");
        if (_dbVersion >= 18)
          item.SubItems.Add(eventList[i].ChangeDescription);
        else
          item.SubItems.Add(string.Empty);

        // Flag bit 4 selects image 1 instead of the plain image 0; saving code sets this bit
        // whenever the lock operation is not Beze_Zmen.
        if ((eventList[i].Flags & 4) == 4)
          item.ImageIndex = 1;
        else
          item.ImageIndex = 0;

        // The IDEvent in Tag is the data behind the row; every other method reads events back from
        // these tags.
        item.Tag = eventList[i];
        events[i] = item;
      }

      listView1.Enabled = true;
      listView1.BeginUpdate();
      listView1.Items.Clear();
      listView1.Items.AddRange(events);
      listView1.EndUpdate();

      // Order matters: missing entries and consecutive states are marked on the tagged events
      // first, and RefreshListViewEventsDay then reads those markers to draw the first column.
      CheckMissingEntries();
      CheckConsecutiveStates();
      RefreshListViewEventsDay();

      if (this.tabControl1.SelectedTab == this.tabPageLineReport)
      {
        this.CreateCalendar(false, this._showNight);
        if (this._useFilesForHTML)
        {
          string path = Path.GetTempPath() + "LineReport.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._lineReport);
          f.Close();
          this.webBrowserLineReport.Navigate(path);
        }
        else
          this.webBrowserLineReport.DocumentText = this._lineReport.ToString();
      }

      if (this.tabControl1.SelectedTab == this.tabPage2)
      {
        this.CreateCalendar(false, this._showNight);
        if (this._useFilesForHTML)
        {
          string path = Path.GetTempPath() + "calendar.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._calendar);
          f.Close();
          this.webBrowser1.Navigate(path);
        }
        else
          this.webBrowser1.DocumentText = this._calendar.ToString();
      }

      if (this.tabControl1.SelectedTab == this.tabPage3)
      {
        this.CreateSummary(false);
        if (this._useFilesForHTML)
        {
          string path = Path.GetTempPath() + "summary.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._summary);
          f.Close();
          this.webBrowser2.Navigate(path);
        }
        else
          this.webBrowser2.DocumentText = this._summary.ToString();
      }

      // Shown after rendering, so the list and tabs are already up to date behind the message box.
      if (warning)
        MessageBox.Show(rsEventListContainsWarning, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

      // Overrides whatever checkBox1_CheckedChanged set during the plan fill: when data cannot be
      // edited, both the plan switch and the plan name box are disabled.
      this.checkBox1.Enabled = this._lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data ? false : true;
      this.textBox1.Enabled = this._lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data ? false : true;
    }

    /// <summary>
    /// Returns to the empty state used when no person is selected. _person and _attendancePlan are
    /// nulled before checkBox1 is unchecked, so the CheckedChanged handler neither flags a plan nor
    /// raises a save. _lock, _summary and the print buffers keep their values.
    /// </summary>
    public void Clear()
    {
      _person = null;
      _statuses = null;
      _breakRules = null;
      _generalParams = null;
      _attendancePersonalParams = null;
      _holidayCollection = null;
      calculator = null;
      _lineReport = null;
      _calendar = null;
      _attendancePlan = null;

      listView1.BeginUpdate();
      listView1.Items.Clear();
      listView1.EndUpdate();

      listView2.BeginUpdate();
      listView2.Items.Clear();
      listView2.EndUpdate();

      textBox1.Text = string.Empty;
      checkBox1.Checked = false;

      label3.Text = string.Empty;

      listView1.Enabled = false;
      checkBox1.Enabled = false;
      textBox1.Enabled = false;
      listView2.Enabled = false;

      label1.Enabled = false;
      label2.Enabled = false;
      label3.Enabled = false;

      // All three browsers are emptied through DocumentText even in file mode, so no stale report
      // remains visible.
      webBrowser1.DocumentText = string.Empty;
      webBrowser2.DocumentText = string.Empty;
      webBrowserLineReport.DocumentText = string.Empty;
    }

    /// <summary>
    /// Asks once for all selected rows, using the singular or plural text. For each row it raises
    /// IDEventDeleteEvent before removing that row; removing a row also drops it from
    /// SelectedItems, which is what ends the loop. Without a delete handler or a selection, nothing
    /// happens.
    /// </summary>
    public void DeleteEvent()
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (IDEventDeleteEvent != null)
        if (listView1.SelectedItems.Count > 0)
        {
          string text = rsDeleteEvent;
          if (listView1.SelectedItems.Count > 1)
            text = rsDeleteEvents;
          if (MessageBox.Show(text, DiaText.Dictionary[DiaText.POTVRZENI],
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            while (listView1.SelectedItems.Count > 0)
            {
              IDEventQueryEventArgs a = new IDEventQueryEventArgs(listView1.SelectedItems[0].Tag as IDEvent);
              IDEventDeleteEvent(this, a);
              listView1.Items.Remove(listView1.SelectedItems[0]);
            }
            CheckMissingEntries();
            CheckConsecutiveStates();
            RefreshListViewEventsDay();
          }
        }
    }

    /// <summary>
    /// Edits only the first selected event. History is requested before the dialog opens; when no
    /// history handler is attached, a.History stays null.
    /// </summary>
    public void EditEvent()
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (IDEventEditEvent != null)
        if (listView1.SelectedItems.Count > 0)
        {
          ListViewItem item = listView1.SelectedItems[0];
          IDEvent ev = item.Tag as IDEvent;

          EventHistoryRequestEventArgs a = new EventHistoryRequestEventArgs(ev);
          if (EventHistoryRequest != null)
            EventHistoryRequest(this, a);

          // After the dialog returns true, the row is rebuilt from ev, so the dialog's changes are
          // expected on that same object.
          if (EditIDEventDlg.Edit(ev, _statuses, _dbVersion, a.History))
          {
            // Flag bit 4 is added before the save event so the handler stores it; this method
            // never clears the bit.
            if (_lock.Operation != AttendanceLock.Operations.Beze_Zmen)
              ev.Flags |= 4;

            IDEventQueryEventArgs e = new IDEventQueryEventArgs(ev);
            IDEventEditEvent(this, e);

            IDStatus stat = _statuses.GetItemFromID(ev.IdStatus);
            System.DateTime d = ev.EventDateTime;
            item.SubItems[0].Text = d.Day.ToString() + ".";

            item.UseItemStyleForSubItems = false;
            item.SubItems[1].Text = DateTimeFormatInfo.CurrentInfo.DayNames[(int)ev.EventDateTime.Date.DayOfWeek];
            item.SubItems[2].Text = d.ToLongTimeString();
            if (_holidayCollection.IsHoliday(d.Month, d.Day))
            {
              item.SubItems[0].BackColor = holidayBackground;
              item.SubItems[1].BackColor = holidayBackground;
              item.SubItems[2].BackColor = holidayBackground;
            }
            else if ((int)d.DayOfWeek == 0 || d.DayOfWeek == DayOfWeek.Saturday)
            {
              item.SubItems[0].BackColor = weekendBackground;
              item.SubItems[1].BackColor = weekendBackground;
              item.SubItems[2].BackColor = weekendBackground;
            }
            else
            {
              item.SubItems[0].BackColor = wdBackground;
              item.SubItems[1].BackColor = wdBackground;
              item.SubItems[2].BackColor = wdBackground;
            }
            item.SubItems[3].Text = stat.Name;
            item.SubItems[3].BackColor = ColorTranslator.FromHtml("#" + stat.BackgroundColor);
            item.SubItems[3].ForeColor = ColorTranslator.FromHtml("#" + stat.TextColor);

            if (_dbVersion >= 18)
              item.SubItems[4].Text = ev.EventChangeDateTime.ToString("dd.MM.yyyy HH:mm:ss");
            else
              item.SubItems[4].Text = string.Empty;

            if (ev.IdChanged != 0)
            {
              if (PersonStringQueryEvent != null)
              {
                PersonStringQueryArgs pa = new PersonStringQueryArgs(ev.IdChanged);
                PersonStringQueryEvent(this, pa);
                item.SubItems[5].Text = pa.PersonString;
              }
              else
                item.SubItems[5].Text = "?";
            }
            else
              item.SubItems[5].Text = "-";
            if (_dbVersion >= 18)
              item.SubItems[6].Text = ev.ChangeDescription;
            else
              item.SubItems[6].Text = string.Empty;

            if ((ev.Flags & 4) == 4)
              item.ImageIndex = 1;
            else
              item.ImageIndex = 0;

            // Re-sorting after the time may have changed keeps the row order valid for the
            // consecutive-state check; the row is then scrolled into view.
            listView1.Sort();
            listView1.EnsureVisible(listView1.Items.IndexOf(item));
            CheckMissingEntries();
            CheckConsecutiveStates();
            RefreshListViewEventsDay();
          }
        }
    }

    /// <summary>
    /// Adds an already built event without a dialog; PasteEventsFromClipboard uses it. It raises
    /// IDEventEditEvent directly, then appends and selects the row while keeping earlier
    /// selections, so a paste ends with all pasted rows selected. With IdChanged 0 the changer
    /// column shows "." here.
    /// </summary>
    public void NewEvent(IDEvent idEvent)
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (_lock.Operation != AttendanceLock.Operations.Beze_Zmen)
        idEvent.Flags |= 4;

      IDEventQueryEventArgs a = new IDEventQueryEventArgs(idEvent);
      IDEventEditEvent(this, a);
      System.DateTime d = idEvent.EventDateTime;
      ListViewItem item = new ListViewItem(d.Day.ToString() + ".");
      item.UseItemStyleForSubItems = false;
      item.SubItems.Add(DateTimeFormatInfo.CurrentInfo.DayNames[(int)idEvent.EventDateTime.Date.DayOfWeek]);
      item.SubItems.Add(d.ToLongTimeString());

      if (_holidayCollection.IsHoliday(d.Month, d.Day))
      {
        item.SubItems[0].BackColor = holidayBackground;
        item.SubItems[1].BackColor = holidayBackground;
        item.SubItems[2].BackColor = holidayBackground;
      }
      else if ((int)d.DayOfWeek == 0 || d.DayOfWeek == DayOfWeek.Saturday)
      {
        item.SubItems[0].BackColor = weekendBackground;
        item.SubItems[1].BackColor = weekendBackground;
        item.SubItems[2].BackColor = weekendBackground;
      }
      else
      {
        item.SubItems[0].BackColor = wdBackground;
        item.SubItems[1].BackColor = wdBackground;
        item.SubItems[2].BackColor = wdBackground;
      }
      IDStatus stat = _statuses.GetItemFromID(idEvent.IdStatus);
      item.SubItems.Add(stat.Name);
      item.SubItems[3].BackColor = ColorTranslator.FromHtml("#" + stat.BackgroundColor);
      item.SubItems[3].ForeColor = ColorTranslator.FromHtml("#" + stat.TextColor);

      if (_dbVersion >= 18)
        item.SubItems.Add(idEvent.EventChangeDateTime.ToString("dd.MM.yyyy HH:mm:ss"));
      else
        item.SubItems.Add(string.Empty);

      if (idEvent.IdChanged != 0)
      {
        if (PersonStringQueryEvent != null)
        {
          PersonStringQueryArgs ae = new PersonStringQueryArgs(idEvent.IdChanged);
          PersonStringQueryEvent(this, ae);
          item.SubItems.Add(ae.PersonString);
        }
        else
          item.SubItems.Add("?");
      }
      else
        item.SubItems.Add(".");

      if (_dbVersion >= 18)
        item.SubItems.Add(idEvent.ChangeDescription);
      else
        item.SubItems.Add(string.Empty);

      if ((idEvent.Flags & 4) == 4)
        item.ImageIndex = 1;
      else
        item.ImageIndex = 0;

      item.Tag = idEvent;
      listView1.Items.Add(item);
      listView1.Sort();
      item.Selected = true;
      listView1.EnsureVisible(listView1.Items.IndexOf(item));
      CheckMissingEntries();
      CheckConsecutiveStates();
      RefreshListViewEventsDay();
    }

    /// <summary>
    /// Seeds the new-event dialog from the selected event if there is one. Otherwise it uses the
    /// current time when the viewed month is the current month, or 12:00 on day 1 of the viewed
    /// month; for example, viewing month 3 in any other month seeds day 1 of month 3 at noon.
    /// </summary>
    public void NewEvent()
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (IDEventEditEvent != null)
      {
        IDEvent idEvent = null;
        if (listView1.SelectedItems.Count > 0)
        {
          idEvent = listView1.SelectedItems[0].Tag as IDEvent;
        }
        else
        {
          System.DateTime d = System.DateTime.Now;
          if (_month == d.Month && _year == d.Year)
            idEvent = new IDEvent(System.DateTime.Now, 0, 0, 0, _person.Id, 0, string.Empty, System.DateTime.Now);
          else
            idEvent = new IDEvent(new System.DateTime(_year, _month, 1, 12, 0, 0), 0, 0, 0, _person.Id, 0, string.Empty, System.DateTime.Now);
        }
        // New returns null when the dialog is cancelled; then nothing is saved or added.
        IDEvent ev = EditIDEventDlg.New(idEvent, _statuses, _dbVersion);
        if (ev != null)
        {
          IDEventQueryEventArgs e = new IDEventQueryEventArgs(ev);

          if (_lock.Operation != AttendanceLock.Operations.Beze_Zmen)
            ev.Flags |= 4;

          IDEventEditEvent(this, e);

          System.DateTime d = ev.EventDateTime;
          ListViewItem item = new ListViewItem(d.Day.ToString() + ".");
          item.UseItemStyleForSubItems = false;
          item.SubItems.Add(DateTimeFormatInfo.CurrentInfo.DayNames[(int)ev.EventDateTime.Date.DayOfWeek]);
          item.SubItems.Add(d.ToLongTimeString());

          if (_holidayCollection.IsHoliday(d.Month, d.Day))
          {
            item.SubItems[0].BackColor = holidayBackground;
            item.SubItems[1].BackColor = holidayBackground;
            item.SubItems[2].BackColor = holidayBackground;
          }
          else if ((int)d.DayOfWeek == 0 || d.DayOfWeek == DayOfWeek.Saturday)
          {
            item.SubItems[0].BackColor = weekendBackground;
            item.SubItems[1].BackColor = weekendBackground;
            item.SubItems[2].BackColor = weekendBackground;
          }
          else
          {
            item.SubItems[0].BackColor = wdBackground;
            item.SubItems[1].BackColor = wdBackground;
            item.SubItems[2].BackColor = wdBackground;
          }

          IDStatus stat = _statuses.GetItemFromID(ev.IdStatus);
          item.SubItems.Add(stat.Name);
          item.SubItems[3].BackColor = ColorTranslator.FromHtml("#" + stat.BackgroundColor);
          item.SubItems[3].ForeColor = ColorTranslator.FromHtml("#" + stat.TextColor);

          if (_dbVersion >= 18)
            item.SubItems.Add(ev.EventChangeDateTime.ToString("dd.MM.yyyy HH:mm:ss"));
          else
            item.SubItems.Add(string.Empty);

          if (ev.IdChanged != 0)
          {
            if (PersonStringQueryEvent != null)
            {
              PersonStringQueryArgs a = new PersonStringQueryArgs(ev.IdChanged);
              PersonStringQueryEvent(this, a);
              item.SubItems.Add(a.PersonString);
            }
            else
              item.SubItems.Add("?");
          }
          else
            item.SubItems.Add(".");
          if (_dbVersion >= 18)
            item.SubItems.Add(ev.ChangeDescription);
          else
            item.SubItems.Add(string.Empty);

          if ((ev.Flags & 4) == 4)
            item.ImageIndex = 1;
          else
            item.ImageIndex = 0;

          item.Tag = ev;
          listView1.Items.Add(item);
          listView1.Sort();
          // Clears the previous selection so only the new row ends up selected.
          listView1.SelectedItems.Clear();
          item.Selected = true;
          listView1.EnsureVisible(listView1.Items.IndexOf(item));
          CheckMissingEntries();
          CheckConsecutiveStates();
          RefreshListViewEventsDay();
        }
      }
    }

    public void ShowEvents()
    {
      tabControl1.SelectedTab = tabPage1;
    }
    public void ShowPlan()
    {
      tabControl1.SelectedTab = tabPage4;
    }
    public void ShowCalendar() {
      tabControl1.SelectedTab = tabPage2;
    }
    public void ShowSummary() {
      tabControl1.SelectedTab = tabPage3;
    }
    /// <summary>
    /// Handles Delete, Enter, Ctrl+C, Ctrl+A, Ctrl+V, Insert and F5. Modifiers must equal Control
    /// exactly, so Ctrl+Shift+C does nothing.
    /// </summary>
    private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
        DeleteEvent();
      else if (e.KeyCode == Keys.Return)
        EditEvent();
      else if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
        CopyEventsToClipboard();
      else if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
        SelectAllEvents();
      else if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
        PasteEventsFromClipboard();
      else if (e.KeyCode == Keys.Insert)
        NewEvent();
      else if (e.KeyCode == Keys.F5)
        this.RefreshData();
    }
    /// <summary>
    /// Only raises RefreshRequest; nothing is reloaded here.
    /// </summary>
    private void RefreshData()
    {
      if (RefreshRequest != null)
        RefreshRequest(new RefreshEventArgs(this));
    }
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			this.EditEvent();
		}

    /// <summary>
    /// Renders the newly selected HTML tab the same way SetData and LoadStrings do; the events and
    /// plan tabs need no rendering.
    /// </summary>
    private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (this.tabControl1.SelectedTab == this.tabPageLineReport)
      {
        this.CreateCalendar(false, this._showNight);
        if (this._useFilesForHTML)
        {
          string path = Path.GetTempPath() + "LineReport.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._lineReport);
          f.Close();
          this.webBrowserLineReport.Navigate(path);
        }
        else
          this.webBrowserLineReport.DocumentText = this._lineReport.ToString();
      }
      if (this.tabControl1.SelectedTab == this.tabPage2)
      {
        this.CreateCalendar(false, this._showNight);
        if (this._useFilesForHTML)
        {
          string path = Path.GetTempPath() + "calendar.html";
          StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
          f.Write((object) this._calendar);
          f.Close();
          this.webBrowser1.Navigate(path);
        }
        else
          this.webBrowser1.DocumentText = this._calendar.ToString();
      }
      if (this.tabControl1.SelectedTab != this.tabPage3)
        return;
      this.CreateSummary(false);
      if (this._useFilesForHTML)
      {
        string path = Path.GetTempPath() + "summary.html";
        StreamWriter f = new StreamWriter(path, false, Encoding.Unicode, 1024);
        f.Write((object) this._summary);
        f.Close();
        this.webBrowser2.Navigate(path);
      }
      else
        this.webBrowser2.DocumentText = this._summary.ToString();
    }

    /// <summary>
    /// Builds the calendar HTML and the arrival/departure report from the current list rows through
    /// a new AttendanceCalculator. With print true, the output goes to _prn and _prnLineReport;
    /// otherwise it goes to _calendar and _lineReport, so screen and print copies never overwrite
    /// each other.
    /// </summary>
    public void CreateCalendar(bool print, bool showNight)
    {
      if (_person != null)
      {
        // The checks run first so the events handed to the calculator carry fresh missing-entry
        // and consecutive-state markers.
        CheckMissingEntries();
        CheckConsecutiveStates();
        IDEventList events = new IDEventList();
        foreach (ListViewItem item in listView1.Items)
          events.Add(item.Tag as IDEvent);
        calculator = new AttendanceCalculator(_holidayCollection, _breakRules,
          _statuses, _generalParams, events.Clone() as IDEventList, _month, _year,
            _attendancePersonalParams.Fund, _presahId, _attendancePlan, 
            FNightStartHour, _nightStartMin, FNightStopHour, _nightStopMin, _timeAccounts);

        StringBuilder sb = calculator.CreateCalendarHTML(print, _person, 0, showNight);
        if (print)
          _prn = sb;
        else
          _calendar = sb;

        // LineReport
        StringBuilder lrsb = new StringBuilder();
        // The line report comes back as table rows only; this wraps them in a complete page with
        // LineReport.Css inlined.
        lrsb.AppendLine("<html><head><style type=\"text/css\">" + LineReport.Css + "</style></head><body><table>");
        lrsb.Append(calculator.LineReport.CreateHtmlReport());
        lrsb.AppendLine("</table></body></html>");
        if (print)
          _prnLineReport = lrsb;
        else
          _lineReport = lrsb;
      }
      else
      {
        // Without a person, the print case only sets _prn to null, so a print handler then
        // receives null; the screen case gets empty documents.
        if (print)
          _prn = null;
        else
        {
          _calendar = new System.Text.StringBuilder();
          _lineReport = new System.Text.StringBuilder();
        }
      }
    }
    /// <summary>
    /// Works like CreateCalendar but builds the summary and does not rerun the event checks. With
    /// no person, _summary is reset even when print is requested.
    /// </summary>
    public void CreateSummary(bool print)
    {
      if (_person != null)
      {
        IDEventList events = new IDEventList();
        foreach (ListViewItem item in listView1.Items)
          events.Add(item.Tag as IDEvent);
        calculator = new AttendanceCalculator(_holidayCollection, _breakRules,
          _statuses, _generalParams, events.Clone() as IDEventList, _month, _year,
            _attendancePersonalParams.Fund, _presahId, _attendancePlan, 
            FNightStartHour, _nightStartMin, FNightStopHour, _nightStopMin, _timeAccounts);

        StringBuilder sb = calculator.CreateSummaryHTML(print, _person, 0, _showNight);
        if (print)
          _prn = sb;
        else
          _summary = sb;
      }
      else
        _summary = new System.Text.StringBuilder();
    }

    /// <summary>
    /// Builds one row per day of the month into listView2 only when it is empty. It then mirrors
    /// the plan's flag bit 1 into checkBox1 and its name into textBox1, and recomputes the hours
    /// fund. Plan statuses other than Not_Share and Work leave the plan cell blank.
    /// </summary>
    private void FillAttendancePlan()
    {
      if (_attendancePlan != null)
      {
        int daysCount = System.DateTime.DaysInMonth(_year, _month);
        if (listView2.Items.Count == 0)
        {
          listView2.BeginUpdate();
          for (int i = 0; i < daysCount; i++)
          {
            ListViewItem item = new ListViewItem((i + 1).ToString() + ".");

            System.DateTime d = new System.DateTime(_year, _month, i + 1);
            item.SubItems.Add(DateTimeFormatInfo.CurrentInfo.DayNames[(int)d.DayOfWeek]);
            item.SubItems.Add("");
            switch (_attendancePlan[i])
            {
              case AttendancePlanStatus.Not_Share:
                {
                  item.SubItems[2].Text = rsPlanNone;
                  break;
                }
              case AttendancePlanStatus.Work:
                {
                  item.SubItems[2].Text = rsPlanWork;
                  break;
                }
            }
            if (_holidayCollection.IsHoliday(_month, i + 1))
              item.BackColor = holidayBackground;
            else if ((int)d.DayOfWeek == 0 || d.DayOfWeek == DayOfWeek.Saturday)
              item.BackColor = weekendBackground;
            else
              item.BackColor = wdBackground;
            listView2.Items.Add(item);
          }
          listView2.EndUpdate();
        }
        // Setting Checked raises checkBox1_CheckedChanged when the value changes, and that handler
        // calls back into this method. The list is not empty by then, so only the check box, name
        // and fund are set again.
        checkBox1.Checked = (_attendancePlan.Flags & 1) == 1;
        textBox1.Text = _attendancePlan.Name;
      }
      else
      {
        checkBox1.Checked = false;
        textBox1.Text = string.Empty;
      }
      CountFund();
    }
    /// <summary>
    /// Computes the month's working-hours fund shown in label3, adding Fund divided by 60 for each
    /// counted day. With plan flag bit 1 set, every Work day counts; otherwise every Monday to
    /// Friday that is not a holiday counts. Example: Fund 480 gives 8 per day, so 21 counted days
    /// give 168.
    /// </summary>
    private void CountFund()
    {
      int daysCount = System.DateTime.DaysInMonth(_year, _month);
      double fund = 0.0;
      bool wdCount = true;
      if (_attendancePlan != null && (_attendancePlan.Flags & 1) == 1)
      {
        wdCount = false;
        for (int i = 0; i < daysCount; i++)
          if (_attendancePlan[i] == AttendancePlanStatus.Work)
            fund += _attendancePersonalParams.Fund / 60.0;
      }
      if (wdCount)
      {
        for (int i = 0; i < daysCount; i++)
        {
          System.DateTime d = new System.DateTime(_year, _month, i + 1);
          if ((int)d.DayOfWeek != 0 && d.DayOfWeek != DayOfWeek.Saturday
            && !_holidayCollection.IsHoliday(_month, i + 1))
            fund += _attendancePersonalParams.Fund / 60.0;
        }
      }
      // fund.ToString uses the current culture, so a value such as 7.5 may be shown with a comma
      // as the decimal separator.
      label3.Text = fund.ToString() + " " + rsHours;
    }
    /// <summary>
    /// Turning the plan on creates a plan for this person and month if none exists, or else sets
    /// flag bit 1; turning it off clears that bit. A save is raised only when the plan reports
    /// Changed, and the plan list is refilled when a person is loaded.
    /// </summary>
    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
      textBox1.Enabled = checkBox1.Checked;
      listView2.Enabled = checkBox1.Checked;
      label1.Enabled = checkBox1.Checked;
      label2.Enabled = checkBox1.Checked;
      label3.Enabled = checkBox1.Checked;
      if (checkBox1.Checked)
      {
        if (_attendancePlan == null && _person != null)
        {
          _attendancePlan = new AttendancePlan();
          _attendancePlan.IdPerson = _person.Id;
          _attendancePlan.Month = _month;
          _attendancePlan.Year = _year;
          _attendancePlan.Flags |= 1;
        }
        else if (_attendancePlan != null)
          _attendancePlan.Flags |= 1;
      }
      else
      {
        if (_attendancePlan != null)
          _attendancePlan.Flags &= ~1;
      }
      if (_attendancePlan != null)
        if (_attendancePlan.Changed)
          if (AttendancePlanEditPlan != null)
            AttendancePlanEditPlan(this, new AttendancePlanQueryEventArgs(_attendancePlan));

      if (_person != null)
        FillAttendancePlan();
    }

    /// <summary>
    /// The plan name is taken when the text box loses focus, and a save is raised only if that made
    /// the plan report Changed.
    /// </summary>
    private void textBox1_Leave(object sender, EventArgs e)
    {
      if (_attendancePlan != null)
      {
        _attendancePlan.Name = textBox1.Text;
        if (_attendancePlan.Changed)
          if (AttendancePlanEditPlan != null)
            AttendancePlanEditPlan(this, new AttendancePlanQueryEventArgs(_attendancePlan));
      }
    }
    /// <summary>
    /// Space-key handler: flips each selected day between Work and Not_Share, and any other status
    /// becomes Not_Share. The row index equals the zero-based day because FillAttendancePlan adds
    /// rows in day order.
    /// </summary>
    void ToggleAttendancePlan()
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (_attendancePlan != null)
      {
        foreach (ListViewItem item in listView2.SelectedItems)
        {
          if (_attendancePlan[listView2.Items.IndexOf(item)] == AttendancePlanStatus.Not_Share)
          {
            _attendancePlan[listView2.Items.IndexOf(item)] = AttendancePlanStatus.Work;
            item.SubItems[2].Text = rsPlanWork;
          }
          else
          {
            _attendancePlan[listView2.Items.IndexOf(item)] = AttendancePlanStatus.Not_Share;
            item.SubItems[2].Text = rsPlanNone;
          }
        }
        if (_attendancePlan.Changed)
          if (AttendancePlanEditPlan != null)
            AttendancePlanEditPlan(this, new AttendancePlanQueryEventArgs(_attendancePlan));
      }
      CountFund();
    }
    /// <summary>
    /// Sets every selected day to Not_Share with a blank cell; menuItem2_Click does the same with
    /// Work. Both recompute the fund even when no plan exists.
    /// </summary>
    private void menuItem1_Click(object sender, EventArgs e)
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (_attendancePlan != null)
      {
        foreach (ListViewItem item in listView2.SelectedItems)
        {
          item.SubItems[2].Text = rsPlanNone;
          _attendancePlan[listView2.Items.IndexOf(item)] = AttendancePlanStatus.Not_Share;
        }
        if (_attendancePlan.Changed)
          if (AttendancePlanEditPlan != null)
            AttendancePlanEditPlan(this, new AttendancePlanQueryEventArgs(_attendancePlan));
      }
      CountFund();
    }
    private void menuItem2_Click(object sender, EventArgs e)
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (_attendancePlan != null)
      {
        foreach (ListViewItem item in listView2.SelectedItems)
        {
          item.SubItems[2].Text = rsPlanWork;
          _attendancePlan[listView2.Items.IndexOf(item)] = AttendancePlanStatus.Work;
        }
        if (_attendancePlan.Changed)
          if (AttendancePlanEditPlan != null)
            AttendancePlanEditPlan(this, new AttendancePlanQueryEventArgs(_attendancePlan));
      }
      CountFund();
    }

    private void menuItem3_Click(object sender, EventArgs e)
    {
      NewEvent();
    }

    private void menuItem4_Click(object sender, EventArgs e)
    {
      EditEvent();
    }

    private void menuItem5_Click(object sender, EventArgs e)
    {
      DeleteEvent();
    }

    /// <summary>
    /// Prints the events tab as a table built from listView1. The title uses _person's string form
    /// and the month name from the current culture, so _month must be 1 to 12 for the MonthNames
    /// index.
    /// </summary>
    private void menuItem7_Click(object sender, EventArgs e)
    {
      if (PrintRequest != null)
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(HTMLUtils.DocType401());
        sb.Append(HTMLUtils.Header(_person + " - " + rsEvents + " - "
          + DateTimeFormatInfo.CurrentInfo.MonthNames[this._month - 1] + " " + this._year.ToString(), HTMLUtils.CCSStyle, string.Empty));
        sb.Append(HTMLUtils.toBody());
        sb.Append(HTMLUtils.th1(_person + " - " + rsEventsList));
        sb.Append(HTMLUtils.th2(rsPeriod + DateTimeFormatInfo.CurrentInfo.MonthNames[this._month - 1] + " " + this._year.ToString()));
        sb.Append(HTMLUtils.CreateTable(listView1));
        sb.Append(HTMLUtils.tp(rsPrintDate + System.DateTime.Now.ToLongDateString() + ".", "Poznamka"));
        sb.Append(HTMLUtils.tcBody());
        PrintRequest(this, new PrintRequestEventArgs(sb));
      }
    }

    /// <summary>
    /// F5 asks the host to refresh; Space toggles the selected plan days.
    /// </summary>
    private void listView2_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.F5)
        this.RefreshData();
      if (e.KeyCode == System.Windows.Forms.Keys.Space)
        ToggleAttendancePlan();
    }

    public bool EventsListViewFocused()
    {
      return listView1.Focused;
    }
    /// <summary>
    /// Puts clones of the selected events on the clipboard as an XML string under an
    /// IDEventCollection root. SetDataObject with copy false does not keep the data after the
    /// application exits. The paste side reads the root's first child, which is the list appended
    /// here.
    /// </summary>
    public void CopyEventsToClipboard()
    {
      Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      IDEventList history = new IDEventList();
      foreach (ListViewItem item in listView1.SelectedItems)
        history.Add((item.Tag as IDEvent).Clone());

      XmlDocument xe = new XmlDocument();
      xe.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><IDEventCollection></IDEventCollection>");
      xe.DocumentElement.AppendChild(history.SaveToXml(xe));
      Clipboard.SetDataObject(xe.InnerXml, false);
      Cursor.Current = System.Windows.Forms.Cursors.Default;
    }
    public void SelectAllEvents()
    {
      foreach (ListViewItem item in listView1.Items)
        item.Selected = true;
    }
    /// <summary>
    /// Parses the clipboard text as XML and adds each event as a new one. Id 0 makes the save
    /// handler treat it as new, the person is replaced by the current one, and bit 4 is set or
    /// cleared according to the lock. Any error, including text that is not XML, ends in one error
    /// box, and events added before the error stay in the list.
    /// </summary>
    public void PasteEventsFromClipboard()
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      try
      {
        IDataObject iData = Clipboard.GetDataObject();
        if (iData.GetDataPresent(DataFormats.Text))
        {
          IDEventList history = new IDEventList();
          XmlDocument xd = new XmlDocument();
          xd.LoadXml((string)iData.GetData(DataFormats.Text));
          history.LoadFromXml(xd.DocumentElement.FirstChild);

          Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
          listView1.SelectedItems.Clear();
          foreach (IDEvent ev in history)
          {
            ev.Id = 0;
            ev.Id_Person = _person.Id;
            if (_lock.Operation != AttendanceLock.Operations.Beze_Zmen)
              ev.Flags |= 4;
            else
              ev.Flags &= ~4;
            NewEvent(ev);
          }
          Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        else
          throw new Exception(rsInvalidClipoardDataFormat);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    /// <summary>
    /// Called each time the events menu opens; it parses the whole clipboard and returns true only
    /// if at least one event loads. Every error is swallowed and reported as false.
    /// </summary>
    public bool IDEventsInClipboard()
    {
      bool ret = false;
      try
      {
        IDataObject iData = Clipboard.GetDataObject();
        if (iData.GetDataPresent(DataFormats.Text))
        {
          IDEventList history = new IDEventList();
          XmlDocument xd = new XmlDocument();
          xd.LoadXml((string)iData.GetData(DataFormats.Text));
          history.LoadFromXml(xd.DocumentElement.FirstChild);

          if (history.Count > 0)
            ret = true;
        }
      }
      catch
      { }
      return ret;
    }
    private void menuItem10_Click(object sender, EventArgs e)
    {
      CopyEventsToClipboard();
    }

    private void menuItem9_Click(object sender, EventArgs e)
    {
      PasteEventsFromClipboard();
    }
    /// <summary>
    /// Unlike IDEventsInClipboard, this returns true whenever the plan XML loads, without checking
    /// its content; a null data object gives false.
    /// </summary>
    private bool PlanInClipboard()
    {
      bool ret = false;
      IDataObject iData = Clipboard.GetDataObject();
      if (iData != null && iData.GetDataPresent(DataFormats.Text))
      {
        XmlDocument xd = new XmlDocument();
        try
        {
          AttendancePlan history = new AttendancePlan();
          xd.LoadXml((string)iData.GetData(DataFormats.Text));
          history.LoadFromXml(xd.DocumentElement.FirstChild);
          ret = true;
        }
        catch
        {
        }
      }
      return ret;
    }
    /// <summary>
    /// Zkopiruje plan do schranky.
    /// </summary>
    private void CopyPlanToClipboard()
    {
      Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      try
      {
        // Without a plan the clipboard is left untouched. The root element wraps the plan so that
        // PastePlanFromClipboard can read it back through FirstChild.
        if (_attendancePlan != null)
        {
          XmlDocument xe = new XmlDocument();
          xe.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><AttendancePlan></AttendancePlan>");
          xe.DocumentElement.AppendChild(_attendancePlan.SaveToXml(xe));
          Clipboard.SetDataObject(xe.InnerXml, false);
        }

      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
    }

    /// <summary>
    /// Vloží plán ze schránky do aktuálního dokumentu. 
    /// </summary>
    private void PastePlanFromClipboard()
    {
      if (_lock.Operation == AttendanceLock.Operations.Nelze_Editovat_Data)
      {
        MessageBox.Show(rsAttendanceLocked,
                        DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      AttendancePlan history = new AttendancePlan();
      try
      {
        IDataObject iData = Clipboard.GetDataObject();
        if (iData.GetDataPresent(DataFormats.Text))
        {
          XmlDocument xd = new XmlDocument();
          xd.LoadXml((string)iData.GetData(DataFormats.Text));
          history.LoadFromXml(xd.DocumentElement.FirstChild);
          // The pasted plan is moved to the current month, year and person before it replaces
          // _attendancePlan, so a plan copied from another month or person applies here.
          history.Month = _month;
          history.Year = _year;
          history.IdPerson = _person.Id;

          Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
          _attendancePlan = history;
          // Saved regardless of the Changed flag; the plan list is then cleared and refilled from
          // the new plan.
          if (AttendancePlanEditPlan != null)
            AttendancePlanEditPlan(this, new AttendancePlanQueryEventArgs(history));

          listView2.BeginUpdate();
          listView2.Items.Clear();
          listView2.EndUpdate();
          checkBox1.Enabled = true;
          FillAttendancePlan();
          Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        else
          throw new Exception(rsInvalidClipoardDataFormat);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void menuItem12_Click(object sender, EventArgs e)
    {
      CopyPlanToClipboard();
    }

    private void menuItem13_Click(object sender, EventArgs e)
    {
      PastePlanFromClipboard();
    }

    /// <summary>
    /// Prints the plan list with the plan name. The menu enables this only when a plan exists and
    /// the plan switch is on, which keeps _attendancePlan non-null here.
    /// </summary>
    private void menuItem15_Click(object sender, EventArgs e)
    {
      if (PrintRequest != null)
      {
        StringBuilder sb = new StringBuilder();
        sb.Append(HTMLUtils.DocType401());
        sb.Append(HTMLUtils.Header(_person + " - " + rsPlan + " - "
          + DateTimeFormatInfo.CurrentInfo.MonthNames[this._month - 1] + " " + this._year.ToString(), HTMLUtils.CCSStyle, string.Empty));
        sb.Append(HTMLUtils.toBody());
        sb.Append(HTMLUtils.th1(_person + " - " + rsPlan));
        sb.Append(HTMLUtils.th2(rsPeriod + DateTimeFormatInfo.CurrentInfo.MonthNames[this._month - 1] + " " + this._year.ToString()));
        sb.Append(HTMLUtils.th2(rsCaption + " " + _attendancePlan.Name));
        sb.Append(HTMLUtils.CreateTable(listView2));
        sb.Append(HTMLUtils.tp(rsPrintDate + System.DateTime.Now.ToLongDateString() + ".", "Poznamka"));
        sb.Append(HTMLUtils.tcBody());
        PrintRequest(this, new PrintRequestEventArgs(sb));
      }
    }

    #region Events
    /// <summary>
    /// Filled in by the PersonStringQueryEvent handler; PersonString stays empty if the handler
    /// sets nothing.
    /// </summary>
    public class PersonStringQueryArgs : EventArgs
    {
      public int IDPerson;
      public string PersonString = "";
      public PersonStringQueryArgs(int idPerson)
      {
        IDPerson = idPerson;
      }
    }

    public delegate void PersonStringQueryDelegate(object sender, PersonStringQueryArgs e);
    #endregion

    #region Events
    /// <summary>
    /// Carries the same IDEvent object that sits in the row's Tag, so any change a handler makes to
    /// it appears in later checks and renders.
    /// </summary>
    public class IDEventQueryEventArgs : EventArgs
    {
      public IDEvent Event;
      public IDEventQueryEventArgs(IDEvent idEvent)
      {
        this.Event = idEvent;
      }
    }

    public delegate void IDEventQueryDelegate(object sender, IDEventQueryEventArgs e);
    #endregion
    #region Events
    /// <summary>
    /// Carries the plan object held by the control itself.
    /// </summary>
    public class AttendancePlanQueryEventArgs : EventArgs
    {
      public AttendancePlan Plan;
      public AttendancePlanQueryEventArgs(AttendancePlan plan)
      {
        Plan = plan;
      }
    }

    public delegate void AttendancePlanDelegate(object sender, AttendancePlanQueryEventArgs e);
    #endregion
    #region Events
    /// <summary>
    /// HTML page to print; it can be null when CreateCalendar ran for printing with no person
    /// loaded.
    /// </summary>
    public class PrintRequestEventArgs : EventArgs
    {
      public System.Text.StringBuilder HTMLDocument;
      public PrintRequestEventArgs(System.Text.StringBuilder htmlDocument)
      {
        this.HTMLDocument = htmlDocument;
      }
    }

    public delegate void PrintRequestDelegate(object sender, PrintRequestEventArgs e);
    #endregion

    /// <summary>
    /// History stays null unless the EventHistoryRequest handler fills it; EditEvent passes it to
    /// the edit dialog as it is.
    /// </summary>
    public class EventHistoryRequestEventArgs : EventArgs
    {
      public List<IDEventHistoryItem> History;
      public IDEvent Event;
      public EventHistoryRequestEventArgs(IDEvent ev)
      {
        this.Event = ev;
      }
    }
    public delegate void EventHistoryRequestDelegate(object sender, EventHistoryRequestEventArgs e);
    /// <summary>
    /// Builds a print version of the calendar into _prn and hands it to the host; nothing is built
    /// when no print handler is attached.
    /// </summary>
    private void vytisknoutKalendářToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.PrintRequest != null)
      {
        this.CreateCalendar(true, this._showNight);
        this.PrintRequest(this, new AttendanceControl.PrintRequestEventArgs(this._prn));
      }
    }

    /// <summary>
    /// Sends the print line report, which the same CreateCalendar(true) call builds alongside the
    /// calendar.
    /// </summary>
    private void printLineReportToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.PrintRequest != null)
      {
        this.CreateCalendar(true, this._showNight);
        this.PrintRequest(this, new AttendanceControl.PrintRequestEventArgs(this._prnLineReport));
      }
    }

    /// <summary>
    /// Edit, delete and copy require a selection; paste is enabled by parsing the clipboard each
    /// time the menu opens.
    /// </summary>
    private void contextMenuStrip3_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      this.editEventToolStripMenuItem.Enabled = this.listView1.SelectedItems.Count > 0;
      this.deleteEventToolStripMenuItem.Enabled = this.editEventToolStripMenuItem.Enabled;
      this.copyEventsToClipboardToolStripMenuItem.Enabled = this.editEventToolStripMenuItem.Enabled;
      this.pasteEventsFromClipboardToolStripMenuItem.Enabled = this.IDEventsInClipboard();
    }

    /// <summary>
    /// Plan items require a plan, print additionally requires the plan switch to be on, and paste
    /// depends on PlanInClipboard.
    /// </summary>
    private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      this.volnoToolStripMenuItem.Enabled = this._attendancePlan != null;
      this.praceToolStripMenuItem.Enabled = this.volnoToolStripMenuItem.Enabled;
      this.kopirovatPlanDoSchrankyToolStripMenuItem.Enabled = this.volnoToolStripMenuItem.Enabled;
      this.vlozitPlanZeSchrankyToolStripMenuItem.Enabled = this.PlanInClipboard();
      this.vytisknoutPlanToolStripMenuItem.Enabled = this.volnoToolStripMenuItem.Enabled && this.checkBox1.Checked;
    }

    /// <summary>
    /// Builds a print version of the summary into _prn, replacing any calendar print built earlier.
    /// </summary>
    private void vytisknoutPřehledToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.PrintRequest != null)
      {
        this.CreateSummary(true);
        this.PrintRequest(this, new AttendanceControl.PrintRequestEventArgs(this._prn));
      }
    }

    /// <summary>
    /// Marks an event when its status and the status of its previous or next row both have
    /// CheckConsecutiveStates set. Example with rows A, B, C where only A and B have it: A is
    /// marked through B, B through A, and C is not. The first row is compared only with the next
    /// row, and the last only with the previous one.
    /// </summary>
    private void CheckConsecutiveStates()
    {
      for (int index = 0; index < this.listView1.Items.Count; ++index)
      {
        IDEvent tag = (IDEvent) this.listView1.Items[index].Tag;
        int num = 1;
        // num starts at 1 and is cleared unless the previous row qualifies; the next-row test can
        // set it back, so either neighbour is enough.
        if (index <= 0 || !this._statuses.GetItemFromID(((IDEvent) this.listView1.Items[index - 1].Tag).IdStatus).CheckConsecutiveStates || !this._statuses.GetItemFromID(tag.IdStatus).CheckConsecutiveStates)
          num = 0;
        if (index < this.listView1.Items.Count - 1 && this._statuses.GetItemFromID(((IDEvent) this.listView1.Items[index + 1].Tag).IdStatus).CheckConsecutiveStates && this._statuses.GetItemFromID(tag.IdStatus).CheckConsecutiveStates)
          num = 1;
        tag.ConsecutiveStatesWarning = num != 0;
      }
    }

    /// <summary>
    /// Skipped entirely when the general parameters turn entry checking off; MissingEntry then
    /// keeps whatever value the events already have. The static check receives the tagged events
    /// themselves, in row order.
    /// </summary>
    private void CheckMissingEntries()
    {
      if (this._generalParams.DoNotCheckEntry)
        return;
      IDEventList events = new IDEventList();
      for (int i = 0; i < this.listView1.Items.Count; ++i)
        events.Add((IDEvent) this.listView1.Items[i].Tag);
      AttendanceCalculator.CheckMissingEntries(events, this._statuses);
    }

    /// <summary>
    /// Rewrites the first column of each row as the day number, followed, if any marker is on, by "
    /// ! " and a three-character code: E for missing entry, C for consecutive states, S for the
    /// event's Warning, with a space for each marker that is off. Example: day 5 with E and S gives
    /// "5. ! E S". Marked rows turn light pink; unmarked rows get the list background, which
    /// replaces the day-type colour in that column.
    /// </summary>
    private void RefreshListViewEventsDay()
    {
      for (int index = 0; index < this.listView1.Items.Count; ++index)
      {
        ListViewItem listViewItem = this.listView1.Items[index];
        IDEvent tag = (IDEvent) listViewItem.Tag;
        string str = string.Empty;
        bool flag = false;
        if (tag.MissingEntry)
        {
          str += "E";
          flag = true;
        }
        else
          str += " ";
        if (tag.ConsecutiveStatesWarning)
        {
          flag = true;
          str += "C";
        }
        else
          str += " ";
        if (tag.Warning)
        {
          flag = true;
          str += "S";
        }
        else
          str += " ";
        if (flag)
        {
          string text = " ! " + str;
          listViewItem.SubItems[0].Text = tag.EventDateTime.Day.ToString() + "." + text;
          listViewItem.SubItems[0].BackColor = Color.LightPink;
        }
        else
        {
          listViewItem.SubItems[0].Text = tag.EventDateTime.Day.ToString() + ".";
          listViewItem.SubItems[0].BackColor = this.listView1.BackColor;
        }
      }
    }
  }
}
