namespace SolvaTia
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderFamily = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPersonalNumber = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWorkplace = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFund = new System.Windows.Forms.ColumnHeader();
            this.attendanceControl1 = new SolvaTia.AttendanceControl();
            this.imageListFolders = new System.Windows.Forms.ImageList(this.components);
            this.imageListPersons = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMonthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.changeSQLServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personalCardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPersonalCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setFundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.copyPlanToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pastePlanFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.findPersonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attendanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.eventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.tiskToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyvybranéToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyvšeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevybranéToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevšeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvybranéToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.sougrnvšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem40 = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vybranéOsobníListyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.osobníListyVAktuálníSložceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCalendarForSelectedPersonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCalendarForAllPersonsInCurrentFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvybranéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvybranéToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvšeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledAZjednodušenýKalendářvšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLineReportDivider = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uložitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOverviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOverViewAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCalendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCalendarsAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem42 = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attendanceConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.environmentConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instalovatRozšířeníToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.translateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attendanceControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attendanceCoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standardDialogTextsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uživatelskáPříručkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.aPS400OnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editovatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nastavitUvazekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.kopirovatPlanPraceDoSchrankyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vlozitPlanPraceZeSchrankyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.zámekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zamknoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odemknoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.najítToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.tiskToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyvybranéToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyvšeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevybranéToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevšeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvzbranéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvšeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem39 = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.uložitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyvšeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.printCalendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevšeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem41 = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.newStripButton = new System.Windows.Forms.ToolStripButton();
            this.editStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.findStripButton = new System.Windows.Forms.ToolStripButton();
            this.refreshStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.printSummarySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSummaryAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCalendarsSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCalendarsAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvybranéToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvšeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvybranéToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnvšeToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPresenceLine = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.přehledyvybranéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.přehledyvšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevybranéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendářevšeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem43 = new System.Windows.Forms.ToolStripSeparator();
            this.přítomnostvybranéToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.přítomnostvšeToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.translateStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(792, 502);
            this.toolStripContainer1.ContentPanel.Load += new System.EventHandler(this.toolStripContainer1_ContentPanel_Load);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(792, 573);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.personalCardsToolStripMenuItem,
                this.attendanceToolStripMenuItem,
                this.exportToolStripMenuItem,
                this.configurationToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.newStripButton,
                this.editStripButton,
                this.deleteStripButton,
                this.toolStripSeparator1,
                this.findStripButton,
                this.refreshStripButton,
                this.toolStripSeparator2,
                this.toolStripSplitButton2,
                this.toolStripSplitButton1,
                this.toolStripSeparator3,
                this.translateStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabel1,
                this.toolStripStatusLabel2,
                this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(792, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(120, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(150, 16);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(792, 502);
            this.splitContainer1.SplitterDistance = 170;
            this.splitContainer1.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenuStrip = this.contextMenuStrip2;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageListFolders;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(170, 502);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.listView1);
            this.splitContainer2.Panel2.Controls.Add(this.attendanceControl1);
            this.splitContainer2.Size = new System.Drawing.Size(618, 502);
            this.splitContainer2.SplitterDistance = 190;
            this.splitContainer2.TabIndex = 0;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeaderFamily,
                this.columnHeaderName,
                this.columnHeaderTitle,
                this.columnHeaderPersonalNumber,
                this.columnHeaderWorkplace,
                this.columnHeaderFund});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(190, 502);
            this.listView1.SmallImageList = this.imageListPersons;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // columnHeaderFamily
            // 
            this.columnHeaderFamily.Text = "Příjmení";
            this.columnHeaderFamily.Width = 90;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Jméno";
            this.columnHeaderName.Width = 70;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "Titul";
            this.columnHeaderTitle.Width = 40;
            // 
            // columnHeaderPersonalNumber
            // 
            this.columnHeaderPersonalNumber.Text = "Osobní číslo";
            this.columnHeaderPersonalNumber.Width = 70;
            // 
            // columnHeaderWorkplace
            // 
            this.columnHeaderWorkplace.Text = "Pracoviště";
            this.columnHeaderWorkplace.Width = 70;
            // 
            // columnHeaderFund
            // 
            this.columnHeaderFund.Text = "Úvazek";
            this.columnHeaderFund.Width = 50;
            // 
            // attendanceControl1
            // 
            this.attendanceControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attendanceControl1.Location = new System.Drawing.Point(0, 0);
            this.attendanceControl1.Name = "attendanceControl1";
            this.attendanceControl1.Size = new System.Drawing.Size(424, 502);
            this.attendanceControl1.TabIndex = 0;
            this.attendanceControl1.PersonStringQueryEvent += new SolvaTia.AttendanceControl.PersonStringQueryDelegate(this.attendanceControl1_PersonStringQueryEvent);
            this.attendanceControl1.IDEventDeleteEvent += new SolvaTia.AttendanceControl.IDEventQueryDelegate(this.attendanceControl1_IDEventDeleteEvent);
            this.attendanceControl1.IDEventEditEvent += new SolvaTia.AttendanceControl.IDEventQueryDelegate(this.attendanceControl1_IDEventEditEvent);
            this.attendanceControl1.AttendancePlanEditPlan += new SolvaTia.AttendanceControl.AttendancePlanDelegate(this.attendanceControl1_AttendancePlanEditPlan);
            this.attendanceControl1.PrintRequest += new SolvaTia.AttendanceControl.PrintRequestDelegate(this.attendanceControl1_PrintRequest);
            this.attendanceControl1.RefreshRequest += new System.ComponentModel.RefreshEventHandler(this.attendanceControl1_RefreshRequest);
            this.attendanceControl1.EventHistoryRequest += new SolvaTia.AttendanceControl.EventHistoryRequestDelegate(this.attendanceControl1_EventHistoryRequest);
            // 
            // imageListFolders
            // 
            this.imageListFolders.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListFolders.ImageSize = new System.Drawing.Size(12, 12);
            this.imageListFolders.Images.Add(global::SolvaTia.Properties.Resources._12_klíč_zelený);
            this.imageListFolders.Images.Add(global::SolvaTia.Properties.Resources._12_klíč_červený);
            this.imageListFolders.Images.Add(global::SolvaTia.Properties.Resources._12_klíč_žlutý);
            // 
            // imageListPersons
            // 
            this.imageListPersons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListPersons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListPersons.Images.Add(global::SolvaTia.Properties.Resources.lock_16);
            this.imageListPersons.Images.Add(global::SolvaTia.Properties.Resources.lock_open_16);
            this.imageListPersons.Images.Add(global::SolvaTia.Properties.Resources.lock_closed_16);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.editovatToolStripMenuItem,
                this.nastavitUvazekToolStripMenuItem,
                this.toolStripMenuItem10,
                this.kopirovatPlanPraceDoSchrankyToolStripMenuItem,
                this.vlozitPlanPraceZeSchrankyToolStripMenuItem,
                this.toolStripMenuItem11,
                this.zámekToolStripMenuItem,
                this.toolStripMenuItem12,
                this.najítToolStripMenuItem,
                this.toolStripMenuItem13,
                this.tiskToolStripMenuItem1,
                this.uložitToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(250, 220);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.přehledyToolStripMenuItem,
                this.přehledyvšeToolStripMenuItem2,
                this.printCalendarToolStripMenuItem,
                this.kalendářevšeToolStripMenuItem2,
                this.toolStripMenuItem41,
                this.přítomnostvybranéToolStripMenuItem4,
                this.přítomnostvšeToolStripMenuItem4});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(250, 120);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.selectMonthToolStripMenuItem,
                this.toolStripMenuItem1,
                this.changeSQLServerToolStripMenuItem,
                this.toolStripMenuItem2,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&Soubor";
            // 
            // selectMonthToolStripMenuItem
            // 
            this.selectMonthToolStripMenuItem.Name = "selectMonthToolStripMenuItem";
            this.selectMonthToolStripMenuItem.Text = "Vybrat &měsíc...";
            this.selectMonthToolStripMenuItem.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // changeSQLServerToolStripMenuItem
            // 
            this.changeSQLServerToolStripMenuItem.Name = "changeSQLServerToolStripMenuItem";
            this.changeSQLServerToolStripMenuItem.Text = "Změnit &SQL server...";
            this.changeSQLServerToolStripMenuItem.Click += new System.EventHandler(this.changeSQLServerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "&Konec";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // personalCardsToolStripMenuItem
            // 
            this.personalCardsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.editPersonalCardToolStripMenuItem,
                this.setFundToolStripMenuItem,
                this.toolStripMenuItem3,
                this.copyPlanToClipboardToolStripMenuItem,
                this.pastePlanFromClipboardToolStripMenuItem,
                this.toolStripMenuItem4,
                this.findPersonToolStripMenuItem});
            this.personalCardsToolStripMenuItem.Name = "personalCardsToolStripMenuItem";
            this.personalCardsToolStripMenuItem.Text = "&Osobní karty";
            this.personalCardsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.personalCardsToolStripMenuItem_DropDownOpening);
            // 
            // editPersonalCardToolStripMenuItem
            // 
            this.editPersonalCardToolStripMenuItem.Name = "editPersonalCardToolStripMenuItem";
            this.editPersonalCardToolStripMenuItem.Text = "&Editovat...";
            this.editPersonalCardToolStripMenuItem.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // setFundToolStripMenuItem
            // 
            this.setFundToolStripMenuItem.Name = "setFundToolStripMenuItem";
            this.setFundToolStripMenuItem.Text = "Nastavit &úvazek...";
            this.setFundToolStripMenuItem.Click += new System.EventHandler(this.menuItem14_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // copyPlanToClipboardToolStripMenuItem
            // 
            this.copyPlanToClipboardToolStripMenuItem.Name = "copyPlanToClipboardToolStripMenuItem";
            this.copyPlanToClipboardToolStripMenuItem.Text = "&Kopírovat plán práce do schránky";
            this.copyPlanToClipboardToolStripMenuItem.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // pastePlanFromClipboardToolStripMenuItem
            // 
            this.pastePlanFromClipboardToolStripMenuItem.Name = "pastePlanFromClipboardToolStripMenuItem";
            this.pastePlanFromClipboardToolStripMenuItem.Text = "&Vložit plán práce ze schránky";
            this.pastePlanFromClipboardToolStripMenuItem.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // findPersonToolStripMenuItem
            // 
            this.findPersonToolStripMenuItem.Name = "findPersonToolStripMenuItem";
            this.findPersonToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.findPersonToolStripMenuItem.Text = "&Najít...";
            this.findPersonToolStripMenuItem.Click += new System.EventHandler(this.menuItem16_Click);
            // 
            // attendanceToolStripMenuItem
            // 
            this.attendanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.newEventToolStripMenuItem,
                this.editEventToolStripMenuItem,
                this.deleteEventToolStripMenuItem,
                this.toolStripMenuItem5,
                this.refreshToolStripMenuItem,
                this.toolStripMenuItem6,
                this.eventsToolStripMenuItem,
                this.planToolStripMenuItem,
                this.calendarToolStripMenuItem,
                this.summaryToolStripMenuItem,
                this.toolStripMenuItem7,
                this.tiskToolStripMenuItem2});
            this.attendanceToolStripMenuItem.Name = "attendanceToolStripMenuItem";
            this.attendanceToolStripMenuItem.Text = "&Docházka";
            this.attendanceToolStripMenuItem.DropDownOpening += new System.EventHandler(this.attendanceToolStripMenuItem_DropDownOpening);
            // 
            // newEventToolStripMenuItem
            // 
            this.newEventToolStripMenuItem.Name = "newEventToolStripMenuItem";
            this.newEventToolStripMenuItem.Text = "&Nová událost...";
            this.newEventToolStripMenuItem.Click += new System.EventHandler(this.menuItem18_Click);
            // 
            // editEventToolStripMenuItem
            // 
            this.editEventToolStripMenuItem.Name = "editEventToolStripMenuItem";
            this.editEventToolStripMenuItem.Text = "&Editovat událost...";
            this.editEventToolStripMenuItem.Click += new System.EventHandler(this.menuItem19_Click);
            // 
            // deleteEventToolStripMenuItem
            // 
            this.deleteEventToolStripMenuItem.Name = "deleteEventToolStripMenuItem";
            this.deleteEventToolStripMenuItem.Text = "&Smazat událost";
            this.deleteEventToolStripMenuItem.Click += new System.EventHandler(this.menuItem21_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F5));
            this.refreshToolStripMenuItem.Text = "&Obnovit";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.menuItem36_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // eventsToolStripMenuItem
            // 
            this.eventsToolStripMenuItem.Name = "eventsToolStripMenuItem";
            this.eventsToolStripMenuItem.Text = "&Události";
            this.eventsToolStripMenuItem.Click += new System.EventHandler(this.menuItem25_Click);
            // 
            // planToolStripMenuItem
            // 
            this.planToolStripMenuItem.Name = "planToolStripMenuItem";
            this.planToolStripMenuItem.Text = "&Plán práce";
            this.planToolStripMenuItem.Click += new System.EventHandler(this.menuItem26_Click);
            // 
            // calendarToolStripMenuItem
            // 
            this.calendarToolStripMenuItem.Name = "calendarToolStripMenuItem";
            this.calendarToolStripMenuItem.Text = "&Kalendář";
            this.calendarToolStripMenuItem.Click += new System.EventHandler(this.menuItem28_Click);
            // 
            // summaryToolStripMenuItem
            // 
            this.summaryToolStripMenuItem.Name = "summaryToolStripMenuItem";
            this.summaryToolStripMenuItem.Text = "Pře&hled";
            this.summaryToolStripMenuItem.Click += new System.EventHandler(this.menuItem29_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // tiskToolStripMenuItem2
            // 
            this.tiskToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.přehledyvybranéToolStripMenuItem2,
                this.přehledyvšeToolStripMenuItem3,
                this.kalendářevybranéToolStripMenuItem2,
                this.kalendářevšeToolStripMenuItem3,
                this.souhrnvybranéToolStripMenuItem4,
                this.sougrnvšeToolStripMenuItem,
                this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem,
                this.toolStripMenuItem40,
                this.přítomnostvybranéToolStripMenuItem3,
                this.přítomnostvšeToolStripMenuItem3});
            this.tiskToolStripMenuItem2.Name = "tiskToolStripMenuItem2";
            this.tiskToolStripMenuItem2.Text = "&Tisk";
            // 
            // přehledyvybranéToolStripMenuItem2
            // 
            this.přehledyvybranéToolStripMenuItem2.Name = "přehledyvybranéToolStripMenuItem2";
            this.přehledyvybranéToolStripMenuItem2.Text = "Osobní listy (vybrané)";
            this.přehledyvybranéToolStripMenuItem2.Click += new System.EventHandler(this.přehledyvybranéToolStripMenuItem2_Click);
            // 
            // přehledyvšeToolStripMenuItem3
            // 
            this.přehledyvšeToolStripMenuItem3.Name = "přehledyvšeToolStripMenuItem3";
            this.přehledyvšeToolStripMenuItem3.Text = "Osobní listy (vše)";
            this.přehledyvšeToolStripMenuItem3.Click += new System.EventHandler(this.přehledyvšeToolStripMenuItem3_Click);
            // 
            // kalendářevybranéToolStripMenuItem2
            // 
            this.kalendářevybranéToolStripMenuItem2.Name = "kalendářevybranéToolStripMenuItem2";
            this.kalendářevybranéToolStripMenuItem2.Text = "Kalendáře (vybrané)";
            this.kalendářevybranéToolStripMenuItem2.Click += new System.EventHandler(this.kalendářevybranéToolStripMenuItem2_Click);
            // 
            // kalendářevšeToolStripMenuItem3
            // 
            this.kalendářevšeToolStripMenuItem3.Name = "kalendářevšeToolStripMenuItem3";
            this.kalendářevšeToolStripMenuItem3.Text = "Kalendáře (vše)";
            this.kalendářevšeToolStripMenuItem3.Click += new System.EventHandler(this.kalendářevšeToolStripMenuItem3_Click);
            // 
            // souhrnvybranéToolStripMenuItem4
            // 
            this.souhrnvybranéToolStripMenuItem4.Name = "souhrnvybranéToolStripMenuItem4";
            this.souhrnvybranéToolStripMenuItem4.Text = "Souhrn (vybrané)";
            this.souhrnvybranéToolStripMenuItem4.Click += new System.EventHandler(this.souhrnvybranéToolStripMenuItem4_Click);
            // 
            // sougrnvšeToolStripMenuItem
            // 
            this.sougrnvšeToolStripMenuItem.Name = "sougrnvšeToolStripMenuItem";
            this.sougrnvšeToolStripMenuItem.Text = "Souhrn (vše)";
            this.sougrnvšeToolStripMenuItem.Click += new System.EventHandler(this.sougrnvšeToolStripMenuItem_Click);
            // 
            // souhrnAZjednodušenýKalendářvšeToolStripMenuItem
            // 
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem.Name = "souhrnAZjednodušenýKalendářvšeToolStripMenuItem";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem.Text = "Souhrn a zjednodušený kalendář (vše)";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem40
            // 
            this.toolStripMenuItem40.Name = "toolStripMenuItem40";
            // 
            // přítomnostvybranéToolStripMenuItem3
            // 
            this.přítomnostvybranéToolStripMenuItem3.Name = "přítomnostvybranéToolStripMenuItem3";
            this.přítomnostvybranéToolStripMenuItem3.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem3
            // 
            this.přítomnostvšeToolStripMenuItem3.Name = "přítomnostvšeToolStripMenuItem3";
            this.přítomnostvšeToolStripMenuItem3.Text = "Přítomnost (vše)";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tiskToolStripMenuItem,
                this.uložitToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "&Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // tiskToolStripMenuItem
            // 
            this.tiskToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.vybranéOsobníListyToolStripMenuItem,
                this.osobníListyVAktuálníSložceToolStripMenuItem,
                this.printCalendarForSelectedPersonsToolStripMenuItem,
                this.printCalendarForAllPersonsInCurrentFolderToolStripMenuItem,
                this.souhrnvybranéToolStripMenuItem,
                this.souhrnvšeToolStripMenuItem,
                this.souhrnvybranéToolStripMenuItem2,
                this.souhrnvšeToolStripMenuItem2,
                this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem,
                this.přehledAZjednodušenýKalendářvšeToolStripMenuItem,
                this.toolStripMenuItemLineReportDivider,
                this.přítomnostvybranéToolStripMenuItem,
                this.přítomnostvšeToolStripMenuItem});
            this.tiskToolStripMenuItem.Name = "tiskToolStripMenuItem";
            this.tiskToolStripMenuItem.Text = "&Tisk";
            // 
            // vybranéOsobníListyToolStripMenuItem
            // 
            this.vybranéOsobníListyToolStripMenuItem.Name = "vybranéOsobníListyToolStripMenuItem";
            this.vybranéOsobníListyToolStripMenuItem.Text = "Osobní listy (vybrané)";
            this.vybranéOsobníListyToolStripMenuItem.Click += new System.EventHandler(this.vybranéOsobníListyToolStripMenuItem_Click);
            // 
            // osobníListyVAktuálníSložceToolStripMenuItem
            // 
            this.osobníListyVAktuálníSložceToolStripMenuItem.Name = "osobníListyVAktuálníSložceToolStripMenuItem";
            this.osobníListyVAktuálníSložceToolStripMenuItem.Text = "Osobní listy (vše)";
            this.osobníListyVAktuálníSložceToolStripMenuItem.Click += new System.EventHandler(this.osobníListyVAktuálníSložceToolStripMenuItem_Click);
            // 
            // printCalendarForSelectedPersonsToolStripMenuItem
            // 
            this.printCalendarForSelectedPersonsToolStripMenuItem.Name = "printCalendarForSelectedPersonsToolStripMenuItem";
            this.printCalendarForSelectedPersonsToolStripMenuItem.Text = "Kalendáře (vybrané)";
            this.printCalendarForSelectedPersonsToolStripMenuItem.Click += new System.EventHandler(this.printCalendarForSelectedPersonsToolStripMenuItem_Click);
            // 
            // printCalendarForAllPersonsInCurrentFolderToolStripMenuItem
            // 
            this.printCalendarForAllPersonsInCurrentFolderToolStripMenuItem.Name = "printCalendarForAllPersonsInCurrentFolderToolStripMenuItem";
            this.printCalendarForAllPersonsInCurrentFolderToolStripMenuItem.Text = "Kalendáře (vše)";
            this.printCalendarForAllPersonsInCurrentFolderToolStripMenuItem.Click += new System.EventHandler(this.printCalendarForAllPersonsInCurrentFolderToolStripMenuItem_Click);
            // 
            // souhrnvybranéToolStripMenuItem
            // 
            this.souhrnvybranéToolStripMenuItem.Name = "souhrnvybranéToolStripMenuItem";
            this.souhrnvybranéToolStripMenuItem.Text = "Souhrn (vybrané)";
            this.souhrnvybranéToolStripMenuItem.Click += new System.EventHandler(this.souhrnvybranéToolStripMenuItem_Click);
            // 
            // souhrnvšeToolStripMenuItem
            // 
            this.souhrnvšeToolStripMenuItem.Name = "souhrnvšeToolStripMenuItem";
            this.souhrnvšeToolStripMenuItem.Text = "Souhrn (vše)";
            this.souhrnvšeToolStripMenuItem.Click += new System.EventHandler(this.souhrnvšeToolStripMenuItem_Click);
            // 
            // souhrnvybranéToolStripMenuItem2
            // 
            this.souhrnvybranéToolStripMenuItem2.Name = "souhrnvybranéToolStripMenuItem2";
            this.souhrnvybranéToolStripMenuItem2.Text = "Náhled souhrnu (vybrané)";
            this.souhrnvybranéToolStripMenuItem2.Click += new System.EventHandler(this.souhrnvybranéToolStripMenuItem2_Click);
            // 
            // souhrnvšeToolStripMenuItem2
            // 
            this.souhrnvšeToolStripMenuItem2.Name = "souhrnvšeToolStripMenuItem2";
            this.souhrnvšeToolStripMenuItem2.Text = "Náhled souhrnu (vše)";
            this.souhrnvšeToolStripMenuItem2.Click += new System.EventHandler(this.souhrnvšeToolStripMenuItem2_Click);
            // 
            // souhrnAZjednodušenýKalendářvybranéToolStripMenuItem
            // 
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem.Name = "souhrnAZjednodušenýKalendářvybranéToolStripMenuItem";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem.Text = "Souhrn a zjednodušený kalendář (vybrané)";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem_Click);
            // 
            // přehledAZjednodušenýKalendářvšeToolStripMenuItem
            // 
            this.přehledAZjednodušenýKalendářvšeToolStripMenuItem.Name = "přehledAZjednodušenýKalendářvšeToolStripMenuItem";
            this.přehledAZjednodušenýKalendářvšeToolStripMenuItem.Text = "Souhrn a zjednodušený kalendář (vše)";
            this.přehledAZjednodušenýKalendářvšeToolStripMenuItem.Click += new System.EventHandler(this.přehledAZjednodušenýKalendářvšeToolStripMenuItem_Click);
            // 
            // toolStripMenuItemLineReportDivider
            // 
            this.toolStripMenuItemLineReportDivider.Name = "toolStripMenuItemLineReportDivider";
            // 
            // přítomnostvybranéToolStripMenuItem
            // 
            this.přítomnostvybranéToolStripMenuItem.Name = "přítomnostvybranéToolStripMenuItem";
            this.přítomnostvybranéToolStripMenuItem.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem
            // 
            this.přítomnostvšeToolStripMenuItem.Name = "přítomnostvšeToolStripMenuItem";
            this.přítomnostvšeToolStripMenuItem.Text = "Přítomnost (vše)";
            // 
            // uložitToolStripMenuItem
            // 
            this.uložitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.saveOverviewToolStripMenuItem,
                this.saveOverViewAllToolStripMenuItem,
                this.saveCalendarToolStripMenuItem,
                this.saveCalendarsAllToolStripMenuItem,
                this.toolStripMenuItem42,
                this.přítomnostvybranéToolStripMenuItem5,
                this.přítomnostvšeToolStripMenuItem5});
            this.uložitToolStripMenuItem.Name = "uložitToolStripMenuItem";
            this.uložitToolStripMenuItem.Text = "&Uložit do HTML";
            // 
            // saveOverviewToolStripMenuItem
            // 
            this.saveOverviewToolStripMenuItem.Name = "saveOverviewToolStripMenuItem";
            this.saveOverviewToolStripMenuItem.Text = "Přehledy (vybrané)";
            this.saveOverviewToolStripMenuItem.Click += new System.EventHandler(this.saveOverviewToolStripMenuItem_Click);
            // 
            // saveOverViewAllToolStripMenuItem
            // 
            this.saveOverViewAllToolStripMenuItem.Name = "saveOverViewAllToolStripMenuItem";
            this.saveOverViewAllToolStripMenuItem.Text = "Přehledy (vše)";
            this.saveOverViewAllToolStripMenuItem.Click += new System.EventHandler(this.saveOverViewAllToolStripMenuItem_Click);
            // 
            // saveCalendarToolStripMenuItem
            // 
            this.saveCalendarToolStripMenuItem.Name = "saveCalendarToolStripMenuItem";
            this.saveCalendarToolStripMenuItem.Text = "Kalendáře (vybrané)";
            this.saveCalendarToolStripMenuItem.Click += new System.EventHandler(this.saveCalendarToolStripMenuItem_Click);
            // 
            // saveCalendarsAllToolStripMenuItem
            // 
            this.saveCalendarsAllToolStripMenuItem.Name = "saveCalendarsAllToolStripMenuItem";
            this.saveCalendarsAllToolStripMenuItem.Text = "Kalendáře (vše)";
            this.saveCalendarsAllToolStripMenuItem.Click += new System.EventHandler(this.saveCalendarsAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem42
            // 
            this.toolStripMenuItem42.Name = "toolStripMenuItem42";
            // 
            // přítomnostvybranéToolStripMenuItem5
            // 
            this.přítomnostvybranéToolStripMenuItem5.Name = "přítomnostvybranéToolStripMenuItem5";
            this.přítomnostvybranéToolStripMenuItem5.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem5
            // 
            this.přítomnostvšeToolStripMenuItem5.Name = "přítomnostvšeToolStripMenuItem5";
            this.přítomnostvšeToolStripMenuItem5.Text = "Přítomnost (vše)";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.attendanceConfigurationToolStripMenuItem,
                this.environmentConfigurationToolStripMenuItem,
                this.instalovatRozšířeníToolStripMenuItem,
                this.toolStripMenuItem8,
                this.translateToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Text = "&Konfigurace";
            this.configurationToolStripMenuItem.DropDownOpening += new System.EventHandler(this.configurationToolStripMenuItem_DropDownOpening);
            // 
            // attendanceConfigurationToolStripMenuItem
            // 
            this.attendanceConfigurationToolStripMenuItem.Name = "attendanceConfigurationToolStripMenuItem";
            this.attendanceConfigurationToolStripMenuItem.Text = "Konfigurace &docházky...";
            this.attendanceConfigurationToolStripMenuItem.Click += new System.EventHandler(this.menuItem12_Click);
            // 
            // environmentConfigurationToolStripMenuItem
            // 
            this.environmentConfigurationToolStripMenuItem.Name = "environmentConfigurationToolStripMenuItem";
            this.environmentConfigurationToolStripMenuItem.Text = "Nastavení &prostředí...";
            this.environmentConfigurationToolStripMenuItem.Click += new System.EventHandler(this.environmentConfigurationToolStripMenuItem_Click);
            // 
            // instalovatRozšířeníToolStripMenuItem
            // 
            this.instalovatRozšířeníToolStripMenuItem.Name = "instalovatRozšířeníToolStripMenuItem";
            this.instalovatRozšířeníToolStripMenuItem.Text = "&Instalovat rozšíření...";
            this.instalovatRozšířeníToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // translateToolStripMenuItem
            // 
            this.translateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mainWindowToolStripMenuItem,
                this.attendanceControlToolStripMenuItem,
                this.attendanceCoreToolStripMenuItem,
                this.standardDialogTextsToolStripMenuItem,
                this.helpFileToolStripMenuItem});
            this.translateToolStripMenuItem.Name = "translateToolStripMenuItem";
            this.translateToolStripMenuItem.Text = "Pře&klad";
            // 
            // mainWindowToolStripMenuItem
            // 
            this.mainWindowToolStripMenuItem.Name = "mainWindowToolStripMenuItem";
            this.mainWindowToolStripMenuItem.Text = "Hlavní okno";
            this.mainWindowToolStripMenuItem.Click += new System.EventHandler(this.mainWindowToolStripMenuItem_Click);
            // 
            // attendanceControlToolStripMenuItem
            // 
            this.attendanceControlToolStripMenuItem.Name = "attendanceControlToolStripMenuItem";
            this.attendanceControlToolStripMenuItem.Text = "Docházka";
            this.attendanceControlToolStripMenuItem.Click += new System.EventHandler(this.attendanceControlToolStripMenuItem_Click);
            // 
            // attendanceCoreToolStripMenuItem
            // 
            this.attendanceCoreToolStripMenuItem.Name = "attendanceCoreToolStripMenuItem";
            this.attendanceCoreToolStripMenuItem.Text = "Výpočet docházky";
            this.attendanceCoreToolStripMenuItem.Click += new System.EventHandler(this.attendanceCoreToolStripMenuItem_Click);
            // 
            // standardDialogTextsToolStripMenuItem
            // 
            this.standardDialogTextsToolStripMenuItem.Name = "standardDialogTextsToolStripMenuItem";
            this.standardDialogTextsToolStripMenuItem.Text = "Standardní texty dialogů";
            this.standardDialogTextsToolStripMenuItem.Click += new System.EventHandler(this.standardDialogTextsToolStripMenuItem_Click);
            // 
            // helpFileToolStripMenuItem
            // 
            this.helpFileToolStripMenuItem.Name = "helpFileToolStripMenuItem";
            this.helpFileToolStripMenuItem.Text = "Soubor nápovědy";
            this.helpFileToolStripMenuItem.Click += new System.EventHandler(this.helpFileToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.uživatelskáPříručkaToolStripMenuItem,
                this.downloadManualToolStripMenuItem,
                this.toolStripMenuItem9,
                this.aPS400OnlineToolStripMenuItem,
                this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Nápověda";
            // 
            // uživatelskáPříručkaToolStripMenuItem
            // 
            this.uživatelskáPříručkaToolStripMenuItem.Name = "uživatelskáPříručkaToolStripMenuItem";
            this.uživatelskáPříručkaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F1));
            this.uživatelskáPříručkaToolStripMenuItem.Text = "&Uživatelská příručka";
            this.uživatelskáPříručkaToolStripMenuItem.Click += new System.EventHandler(this.uživatelskáPříručkaToolStripMenuItem_Click);
            // 
            // downloadManualToolStripMenuItem
            // 
            this.downloadManualToolStripMenuItem.Name = "downloadManualToolStripMenuItem";
            this.downloadManualToolStripMenuItem.Text = "&Stáhnout uživatelskou příručku";
            this.downloadManualToolStripMenuItem.Click += new System.EventHandler(this.downloadManualToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // 
            // aPS400OnlineToolStripMenuItem
            // 
            this.aPS400OnlineToolStripMenuItem.Name = "aPS400OnlineToolStripMenuItem";
            this.aPS400OnlineToolStripMenuItem.Text = "APS 400 &online";
            this.aPS400OnlineToolStripMenuItem.Click += new System.EventHandler(this.aPS400OnlineToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&O aplikaci...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // editovatToolStripMenuItem
            // 
            this.editovatToolStripMenuItem.Name = "editovatToolStripMenuItem";
            this.editovatToolStripMenuItem.Text = "&Editovat...";
            this.editovatToolStripMenuItem.Click += new System.EventHandler(this.menuItem22_Click);
            // 
            // nastavitUvazekToolStripMenuItem
            // 
            this.nastavitUvazekToolStripMenuItem.Name = "nastavitUvazekToolStripMenuItem";
            this.nastavitUvazekToolStripMenuItem.Text = "Nastavit &úvazek...";
            this.nastavitUvazekToolStripMenuItem.Click += new System.EventHandler(this.menuItem35_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            // 
            // kopirovatPlanPraceDoSchrankyToolStripMenuItem
            // 
            this.kopirovatPlanPraceDoSchrankyToolStripMenuItem.Name = "kopirovatPlanPraceDoSchrankyToolStripMenuItem";
            this.kopirovatPlanPraceDoSchrankyToolStripMenuItem.Text = "&Kopírovat plán práce do schránky";
            this.kopirovatPlanPraceDoSchrankyToolStripMenuItem.Click += new System.EventHandler(this.menuItem32_Click);
            // 
            // vlozitPlanPraceZeSchrankyToolStripMenuItem
            // 
            this.vlozitPlanPraceZeSchrankyToolStripMenuItem.Name = "vlozitPlanPraceZeSchrankyToolStripMenuItem";
            this.vlozitPlanPraceZeSchrankyToolStripMenuItem.Text = "&Vložit plán práce ze schránky";
            this.vlozitPlanPraceZeSchrankyToolStripMenuItem.Click += new System.EventHandler(this.menuItem33_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            // 
            // zámekToolStripMenuItem
            // 
            this.zámekToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.zamknoutToolStripMenuItem,
                this.odemknoutToolStripMenuItem});
            this.zámekToolStripMenuItem.Name = "zámekToolStripMenuItem";
            this.zámekToolStripMenuItem.Text = "&Zámek";
            // 
            // zamknoutToolStripMenuItem
            // 
            this.zamknoutToolStripMenuItem.Name = "zamknoutToolStripMenuItem";
            this.zamknoutToolStripMenuItem.Text = "&Zamknout";
            this.zamknoutToolStripMenuItem.Click += new System.EventHandler(this.zamknoutToolStripMenuItem_Click);
            // 
            // odemknoutToolStripMenuItem
            // 
            this.odemknoutToolStripMenuItem.Name = "odemknoutToolStripMenuItem";
            this.odemknoutToolStripMenuItem.Text = "&Odemknout";
            this.odemknoutToolStripMenuItem.Click += new System.EventHandler(this.odemknoutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            // 
            // najítToolStripMenuItem
            // 
            this.najítToolStripMenuItem.Name = "najítToolStripMenuItem";
            this.najítToolStripMenuItem.Text = "&Najít...";
            this.najítToolStripMenuItem.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            // 
            // tiskToolStripMenuItem1
            // 
            this.tiskToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.přehledyvybranéToolStripMenuItem1,
                this.přehledyvšeToolStripMenuItem1,
                this.kalendářevybranéToolStripMenuItem1,
                this.kalendářevšeToolStripMenuItem1,
                this.souhrnvzbranéToolStripMenuItem,
                this.souhrnvšeToolStripMenuItem3,
                this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4,
                this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem4,
                this.toolStripMenuItem39,
                this.přítomnostvybranéToolStripMenuItem2,
                this.přítomnostvšeToolStripMenuItem2});
            this.tiskToolStripMenuItem1.Name = "tiskToolStripMenuItem1";
            this.tiskToolStripMenuItem1.Text = "&Tisk";
            // 
            // přehledyvybranéToolStripMenuItem1
            // 
            this.přehledyvybranéToolStripMenuItem1.Name = "přehledyvybranéToolStripMenuItem1";
            this.přehledyvybranéToolStripMenuItem1.Text = "Osobní listy (vybrané)";
            this.přehledyvybranéToolStripMenuItem1.Click += new System.EventHandler(this.přehledyvybranéToolStripMenuItem1_Click);
            // 
            // přehledyvšeToolStripMenuItem1
            // 
            this.přehledyvšeToolStripMenuItem1.Name = "přehledyvšeToolStripMenuItem1";
            this.přehledyvšeToolStripMenuItem1.Text = "Osobní listy (vše)";
            this.přehledyvšeToolStripMenuItem1.Click += new System.EventHandler(this.přehledyvšeToolStripMenuItem1_Click);
            // 
            // kalendářevybranéToolStripMenuItem1
            // 
            this.kalendářevybranéToolStripMenuItem1.Name = "kalendářevybranéToolStripMenuItem1";
            this.kalendářevybranéToolStripMenuItem1.Text = "Kalendáře (vybrané)";
            this.kalendářevybranéToolStripMenuItem1.Click += new System.EventHandler(this.kalendářevybranéToolStripMenuItem1_Click);
            // 
            // kalendářevšeToolStripMenuItem1
            // 
            this.kalendářevšeToolStripMenuItem1.Name = "kalendářevšeToolStripMenuItem1";
            this.kalendářevšeToolStripMenuItem1.Text = "Kalendáře (vše)";
            this.kalendářevšeToolStripMenuItem1.Click += new System.EventHandler(this.kalendářevšeToolStripMenuItem1_Click);
            // 
            // souhrnvzbranéToolStripMenuItem
            // 
            this.souhrnvzbranéToolStripMenuItem.Name = "souhrnvzbranéToolStripMenuItem";
            this.souhrnvzbranéToolStripMenuItem.Text = "Souhrn (vybrané)";
            this.souhrnvzbranéToolStripMenuItem.Click += new System.EventHandler(this.souhrnvzbranéToolStripMenuItem_Click);
            // 
            // souhrnvšeToolStripMenuItem3
            // 
            this.souhrnvšeToolStripMenuItem3.Name = "souhrnvšeToolStripMenuItem3";
            this.souhrnvšeToolStripMenuItem3.Text = "Souhrn (vše)";
            this.souhrnvšeToolStripMenuItem3.Click += new System.EventHandler(this.souhrnvšeToolStripMenuItem3_Click);
            // 
            // souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4
            // 
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4.Name = "souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4.Text = "Souhrn a zjednodušený kalendář (vybrané)";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4_Click);
            // 
            // souhrnAZjednodušenýKalendářvšeToolStripMenuItem4
            // 
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem4.Name = "souhrnAZjednodušenýKalendářvšeToolStripMenuItem4";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem4.Text = "Souhrn a zjednodušený kalendář (vše)";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem4.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem4_Click);
            // 
            // toolStripMenuItem39
            // 
            this.toolStripMenuItem39.Name = "toolStripMenuItem39";
            // 
            // přítomnostvybranéToolStripMenuItem2
            // 
            this.přítomnostvybranéToolStripMenuItem2.Name = "přítomnostvybranéToolStripMenuItem2";
            this.přítomnostvybranéToolStripMenuItem2.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem2
            // 
            this.přítomnostvšeToolStripMenuItem2.Name = "přítomnostvšeToolStripMenuItem2";
            this.přítomnostvšeToolStripMenuItem2.Text = "Přítomnost (vše)";
            // 
            // uložitToolStripMenuItem1
            // 
            this.uložitToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3,
                this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem3});
            this.uložitToolStripMenuItem1.Name = "uložitToolStripMenuItem1";
            this.uložitToolStripMenuItem1.Text = "&Uložit do HTML";
            // 
            // souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3
            // 
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3.Name = "souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3.Text = "Souhrn a zjednodušený kalendář (vybrané)";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3_Click);
            // 
            // souhrnAZjednodušenýKalendářvšeToolStripMenuItem3
            // 
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem3.Name = "souhrnAZjednodušenýKalendářvšeToolStripMenuItem3";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem3.Text = "Souhrn a zjednodušený kalendář (vše)";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem3.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem3_Click);
            // 
            // přehledyToolStripMenuItem
            // 
            this.přehledyToolStripMenuItem.Name = "přehledyToolStripMenuItem";
            this.přehledyToolStripMenuItem.Text = "Osobní listy (vybrané)";
            this.přehledyToolStripMenuItem.Click += new System.EventHandler(this.přehledyToolStripMenuItem_Click);
            // 
            // přehledyvšeToolStripMenuItem2
            // 
            this.přehledyvšeToolStripMenuItem2.Name = "přehledyvšeToolStripMenuItem2";
            this.přehledyvšeToolStripMenuItem2.Text = "Osobní listy (vše)";
            this.přehledyvšeToolStripMenuItem2.Click += new System.EventHandler(this.přehledyvšeToolStripMenuItem2_Click);
            // 
            // printCalendarToolStripMenuItem
            // 
            this.printCalendarToolStripMenuItem.Name = "printCalendarToolStripMenuItem";
            this.printCalendarToolStripMenuItem.Text = "Kalendáře (vybrané)";
            this.printCalendarToolStripMenuItem.Click += new System.EventHandler(this.printCalendarToolStripMenuItem_Click);
            // 
            // kalendářevšeToolStripMenuItem2
            // 
            this.kalendářevšeToolStripMenuItem2.Name = "kalendářevšeToolStripMenuItem2";
            this.kalendářevšeToolStripMenuItem2.Text = "Kalendáře (vše)";
            this.kalendářevšeToolStripMenuItem2.Click += new System.EventHandler(this.kalendářevšeToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem41
            // 
            this.toolStripMenuItem41.Name = "toolStripMenuItem41";
            // 
            // přítomnostvybranéToolStripMenuItem4
            // 
            this.přítomnostvybranéToolStripMenuItem4.Name = "přítomnostvybranéToolStripMenuItem4";
            this.přítomnostvybranéToolStripMenuItem4.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem4
            // 
            this.přítomnostvšeToolStripMenuItem4.Name = "přítomnostvšeToolStripMenuItem4";
            this.přítomnostvšeToolStripMenuItem4.Text = "Přítomnost (vše)";
            // 
            // newStripButton
            // 
            this.newStripButton.Image = global::SolvaTia.Properties.Resources.item_add_16;
            this.newStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newStripButton.Name = "newStripButton";
            this.newStripButton.Text = "Nový";
            this.newStripButton.Click += new System.EventHandler(this.newStripButton_Click);
            // 
            // editStripButton
            // 
            this.editStripButton.Image = global::SolvaTia.Properties.Resources.item_edit_16;
            this.editStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editStripButton.Name = "editStripButton";
            this.editStripButton.Text = "Editovat";
            this.editStripButton.Click += new System.EventHandler(this.editStripButton_Click);
            // 
            // deleteStripButton
            // 
            this.deleteStripButton.Image = global::SolvaTia.Properties.Resources.item_delete_16;
            this.deleteStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteStripButton.Name = "deleteStripButton";
            this.deleteStripButton.Text = "Smazat";
            this.deleteStripButton.Click += new System.EventHandler(this.deleteStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // findStripButton
            // 
            this.findStripButton.Image = global::SolvaTia.Properties.Resources.page_find_16;
            this.findStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findStripButton.Name = "findStripButton";
            this.findStripButton.Text = "Najít";
            this.findStripButton.Click += new System.EventHandler(this.findStripButton_Click);
            // 
            // refreshStripButton
            // 
            this.refreshStripButton.Image = global::SolvaTia.Properties.Resources.refresh_16;
            this.refreshStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshStripButton.Name = "refreshStripButton";
            this.refreshStripButton.Text = "Obnovit";
            this.refreshStripButton.Click += new System.EventHandler(this.refreshStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.printSummarySelectedToolStripMenuItem,
                this.printSummaryAllToolStripMenuItem,
                this.printCalendarsSelectedToolStripMenuItem,
                this.printCalendarsAllToolStripMenuItem,
                this.souhrnvybranéToolStripMenuItem1,
                this.souhrnvšeToolStripMenuItem1,
                this.souhrnvybranéToolStripMenuItem3,
                this.souhrnvšeToolStripMenuItem4,
                this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1,
                this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem1,
                this.toolStripMenuItemPresenceLine,
                this.přítomnostvybranéToolStripMenuItem1,
                this.přítomnostvšeToolStripMenuItem1});
            this.toolStripSplitButton2.Image = global::SolvaTia.Properties.Resources.printer_16;
            this.toolStripSplitButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            this.toolStripSplitButton2.Text = "Tisk";
            // 
            // printSummarySelectedToolStripMenuItem
            // 
            this.printSummarySelectedToolStripMenuItem.Name = "printSummarySelectedToolStripMenuItem";
            this.printSummarySelectedToolStripMenuItem.Text = "Osobní listy (vybrané)";
            this.printSummarySelectedToolStripMenuItem.Click += new System.EventHandler(this.printSummarySelectedToolStripMenuItem_Click);
            // 
            // printSummaryAllToolStripMenuItem
            // 
            this.printSummaryAllToolStripMenuItem.Name = "printSummaryAllToolStripMenuItem";
            this.printSummaryAllToolStripMenuItem.Text = "Osobní listy (vše)";
            this.printSummaryAllToolStripMenuItem.Click += new System.EventHandler(this.printSummaryAllToolStripMenuItem_Click);
            // 
            // printCalendarsSelectedToolStripMenuItem
            // 
            this.printCalendarsSelectedToolStripMenuItem.Name = "printCalendarsSelectedToolStripMenuItem";
            this.printCalendarsSelectedToolStripMenuItem.Text = "Kalendáře (vybrané)";
            this.printCalendarsSelectedToolStripMenuItem.Click += new System.EventHandler(this.printCalendarsSelectedToolStripMenuItem_Click);
            // 
            // printCalendarsAllToolStripMenuItem
            // 
            this.printCalendarsAllToolStripMenuItem.Name = "printCalendarsAllToolStripMenuItem";
            this.printCalendarsAllToolStripMenuItem.Text = "Kalendáře (vše)";
            this.printCalendarsAllToolStripMenuItem.Click += new System.EventHandler(this.printCalendarsAllToolStripMenuItem_Click);
            // 
            // souhrnvybranéToolStripMenuItem1
            // 
            this.souhrnvybranéToolStripMenuItem1.Name = "souhrnvybranéToolStripMenuItem1";
            this.souhrnvybranéToolStripMenuItem1.Text = "Souhrn (vybrané)";
            this.souhrnvybranéToolStripMenuItem1.Click += new System.EventHandler(this.souhrnvybranéToolStripMenuItem1_Click);
            // 
            // souhrnvšeToolStripMenuItem1
            // 
            this.souhrnvšeToolStripMenuItem1.Name = "souhrnvšeToolStripMenuItem1";
            this.souhrnvšeToolStripMenuItem1.Text = "Souhrn (vše)";
            this.souhrnvšeToolStripMenuItem1.Click += new System.EventHandler(this.souhrnvšeToolStripMenuItem1_Click);
            // 
            // souhrnvybranéToolStripMenuItem3
            // 
            this.souhrnvybranéToolStripMenuItem3.Name = "souhrnvybranéToolStripMenuItem3";
            this.souhrnvybranéToolStripMenuItem3.Text = "Náhled souhrnu (vybrané)";
            this.souhrnvybranéToolStripMenuItem3.Click += new System.EventHandler(this.souhrnvybranéToolStripMenuItem3_Click);
            // 
            // souhrnvšeToolStripMenuItem4
            // 
            this.souhrnvšeToolStripMenuItem4.Name = "souhrnvšeToolStripMenuItem4";
            this.souhrnvšeToolStripMenuItem4.Text = "Náhled souhrnu (vše)";
            this.souhrnvšeToolStripMenuItem4.Click += new System.EventHandler(this.souhrnvšeToolStripMenuItem4_Click);
            // 
            // souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1
            // 
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1.Name = "souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1.Text = "Souhrn a zjednodušený kalendář (vybrané)";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1_Click);
            // 
            // souhrnAZjednodušenýKalendářvšeToolStripMenuItem1
            // 
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem1.Name = "souhrnAZjednodušenýKalendářvšeToolStripMenuItem1";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem1.Text = "Souhrn a zjednodušený kalendář (vše)";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem1.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem1_Click);
            // 
            // toolStripMenuItemPresenceLine
            // 
            this.toolStripMenuItemPresenceLine.Name = "toolStripMenuItemPresenceLine";
            // 
            // přítomnostvybranéToolStripMenuItem1
            // 
            this.přítomnostvybranéToolStripMenuItem1.Name = "přítomnostvybranéToolStripMenuItem1";
            this.přítomnostvybranéToolStripMenuItem1.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem1
            // 
            this.přítomnostvšeToolStripMenuItem1.Name = "přítomnostvšeToolStripMenuItem1";
            this.přítomnostvšeToolStripMenuItem1.Text = "Přítomnost (vše)";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.přehledyvybranéToolStripMenuItem,
                this.přehledyvšeToolStripMenuItem,
                this.kalendářevybranéToolStripMenuItem,
                this.kalendářevšeToolStripMenuItem,
                this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2,
                this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem2,
                this.toolStripMenuItem43,
                this.přítomnostvybranéToolStripMenuItem6,
                this.přítomnostvšeToolStripMenuItem6});
            this.toolStripSplitButton1.Image = global::SolvaTia.Properties.Resources.disk_16;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Text = "Uložit";
            // 
            // přehledyvybranéToolStripMenuItem
            // 
            this.přehledyvybranéToolStripMenuItem.Name = "přehledyvybranéToolStripMenuItem";
            this.přehledyvybranéToolStripMenuItem.Text = "Přehledy (vybrané)";
            this.přehledyvybranéToolStripMenuItem.Click += new System.EventHandler(this.přehledyvybranéToolStripMenuItem_Click);
            // 
            // přehledyvšeToolStripMenuItem
            // 
            this.přehledyvšeToolStripMenuItem.Name = "přehledyvšeToolStripMenuItem";
            this.přehledyvšeToolStripMenuItem.Text = "Přehledy (vše)";
            this.přehledyvšeToolStripMenuItem.Click += new System.EventHandler(this.přehledyvšeToolStripMenuItem_Click);
            // 
            // kalendářevybranéToolStripMenuItem
            // 
            this.kalendářevybranéToolStripMenuItem.Name = "kalendářevybranéToolStripMenuItem";
            this.kalendářevybranéToolStripMenuItem.Text = "Kalendáře (vybrané)";
            this.kalendářevybranéToolStripMenuItem.Click += new System.EventHandler(this.kalendářevybranéToolStripMenuItem_Click);
            // 
            // kalendářevšeToolStripMenuItem
            // 
            this.kalendářevšeToolStripMenuItem.Name = "kalendářevšeToolStripMenuItem";
            this.kalendářevšeToolStripMenuItem.Text = "Kalendáře (vše)";
            this.kalendářevšeToolStripMenuItem.Click += new System.EventHandler(this.kalendářevšeToolStripMenuItem_Click);
            // 
            // souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2
            // 
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2.Name = "souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2.Text = "Souhrn a zjednodušený kalendář (vybrané)";
            this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2_Click);
            // 
            // souhrnAZjednodušenýKalendářvšeToolStripMenuItem2
            // 
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem2.Name = "souhrnAZjednodušenýKalendářvšeToolStripMenuItem2";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem2.Text = "Souhrn a zjednodušený kalendář (vše)";
            this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem2.Click += new System.EventHandler(this.souhrnAZjednodušenýKalendářvšeToolStripMenuItem2_Click);
            // 
            // toolStripMenuItem43
            // 
            this.toolStripMenuItem43.Name = "toolStripMenuItem43";
            // 
            // přítomnostvybranéToolStripMenuItem6
            // 
            this.přítomnostvybranéToolStripMenuItem6.Name = "přítomnostvybranéToolStripMenuItem6";
            this.přítomnostvybranéToolStripMenuItem6.Text = "Přítomnost (vybrané)";
            // 
            // přítomnostvšeToolStripMenuItem6
            // 
            this.přítomnostvšeToolStripMenuItem6.Name = "přítomnostvšeToolStripMenuItem6";
            this.přítomnostvšeToolStripMenuItem6.Text = "Přítomnost (vše)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // translateStripButton
            // 
            this.translateStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.translateStripButton.Name = "translateStripButton";
            this.translateStripButton.Text = "Přeložit";
            this.translateStripButton.Click += new System.EventHandler(this.menuItem62_Click);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "APS T&A";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderFamily;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderTitle;
        private System.Windows.Forms.ColumnHeader columnHeaderPersonalNumber;
        private System.Windows.Forms.ColumnHeader columnHeaderWorkplace;
        private System.Windows.Forms.ColumnHeader columnHeaderFund;
        private SolvaTia.AttendanceControl attendanceControl1;
        private System.Windows.Forms.ImageList imageListFolders;
        private System.Windows.Forms.ImageList imageListPersons;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMonthToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem changeSQLServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personalCardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPersonalCardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setFundToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem copyPlanToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pastePlanFromClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem findPersonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attendanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem eventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem summaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem tiskToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem přehledyvybranéToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem přehledyvšeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem kalendářevybranéToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem kalendářevšeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem souhrnvybranéToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem sougrnvšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem40;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vybranéOsobníListyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem osobníListyVAktuálníSložceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printCalendarForSelectedPersonsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printCalendarForAllPersonsInCurrentFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnvybranéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnvšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnvybranéToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem souhrnvšeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvybranéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem přehledAZjednodušenýKalendářvšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItemLineReportDivider;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uložitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveOverviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveOverViewAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCalendarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCalendarsAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem42;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attendanceConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem environmentConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instalovatRozšířeníToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem translateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mainWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attendanceControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attendanceCoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem standardDialogTextsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uživatelskáPříručkaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem aPS400OnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editovatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nastavitUvazekToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem kopirovatPlanPraceDoSchrankyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vlozitPlanPraceZeSchrankyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem zámekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zamknoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odemknoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem najítToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tiskToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem přehledyvybranéToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem přehledyvšeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem kalendářevybranéToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem kalendářevšeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem souhrnvzbranéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnvšeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvšeToolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem39;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem uložitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvšeToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem přehledyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem přehledyvšeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem printCalendarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kalendářevšeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem41;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem4;
        private System.Windows.Forms.ToolStripButton newStripButton;
        private System.Windows.Forms.ToolStripButton editStripButton;
        private System.Windows.Forms.ToolStripButton deleteStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton findStripButton;
        private System.Windows.Forms.ToolStripButton refreshStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.ToolStripMenuItem printSummarySelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printSummaryAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printCalendarsSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printCalendarsAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnvybranéToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem souhrnvšeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem souhrnvybranéToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem souhrnvšeToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvšeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItemPresenceLine;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem přehledyvybranéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem přehledyvšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kalendářevybranéToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kalendářevšeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem souhrnAZjednodušenýKalendářvšeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem43;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvybranéToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem přítomnostvšeToolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton translateStripButton;
    }
}
