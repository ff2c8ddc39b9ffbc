namespace VallaFen.Dialogs
{
    partial class ExportDialog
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTranslate = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelRecordsCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.listViewColumns = new System.Windows.Forms.ListView();
            this.columnHeaderCulmns = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUncheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panelColumnsHeader = new System.Windows.Forms.Panel();
            this.labelColumnsHeader = new System.Windows.Forms.Label();
            this.panelSettingContainer = new System.Windows.Forms.Panel();
            this.groupBoxEncoding = new System.Windows.Forms.GroupBox();
            this.comboBoxEncodings = new System.Windows.Forms.ComboBox();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.radioButtonUnicode = new System.Windows.Forms.RadioButton();
            this.radioButtonSystemDefault = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBoxFieldSeparators = new System.Windows.Forms.GroupBox();
            this.checkBoxEncloseDataWithQuotes = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonTab = new System.Windows.Forms.RadioButton();
            this.radioButtonComma = new System.Windows.Forms.RadioButton();
            this.radioButtonSemicolon = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBoxHeader = new System.Windows.Forms.GroupBox();
            this.checkBoxFirstLineContainsHeader = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelSettingsHeader = new System.Windows.Forms.Panel();
            this.labelSetting = new System.Windows.Forms.Label();
            this.dataGridViewData = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copySelectionToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelNoEventsFound = new System.Windows.Forms.Panel();
            this.labelSelectionDiffersFormCheckedColumns = new System.Windows.Forms.Label();
            this.buttonReadData = new System.Windows.Forms.Button();
            this.pictureBoxInformation = new System.Windows.Forms.PictureBox();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.panelColumnsHeader.SuspendLayout();
            this.panelSettingContainer.SuspendLayout();
            this.groupBoxEncoding.SuspendLayout();
            this.groupBoxFieldSeparators.SuspendLayout();
            this.groupBoxHeader.SuspendLayout();
            this.panelSettingsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panelNoEventsFound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExport,
            this.toolStripButtonSave,
            this.toolStripButtonTranslate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(715, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.Image = global::VallaFen.Dialogs.Properties.Resources.PM_SipkaVpravo_16;
            this.toolStripButtonExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonExport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Size = new System.Drawing.Size(97, 22);
            this.toolStripButtonExport.Text = "Read data...";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Image = global::VallaFen.Dialogs.Properties.Resources.disk_16;
            this.toolStripButtonSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(64, 22);
            this.toolStripButtonSave.Text = "Save...";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonTranslate
            // 
            this.toolStripButtonTranslate.Image = global::VallaFen.Dialogs.Properties.Resources.GT_Language_16;
            this.toolStripButtonTranslate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonTranslate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonTranslate.Name = "toolStripButtonTranslate";
            this.toolStripButtonTranslate.Size = new System.Drawing.Size(89, 22);
            this.toolStripButtonTranslate.Text = "Translate...";
            this.toolStripButtonTranslate.Click += new System.EventHandler(this.toolStripButtonTranslate_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1,
            this.toolStripStatusLabelRecordsCount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 552);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(715, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(629, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripProgressBar1.Visible = false;
            // 
            // toolStripStatusLabelRecordsCount
            // 
            this.toolStripStatusLabelRecordsCount.Name = "toolStripStatusLabelRecordsCount";
            this.toolStripStatusLabelRecordsCount.Size = new System.Drawing.Size(69, 17);
            this.toolStripStatusLabelRecordsCount.Text = "21 záznamů";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewData);
            this.splitContainer1.Panel2.Controls.Add(this.panelNoEventsFound);
            this.splitContainer1.Size = new System.Drawing.Size(715, 527);
            this.splitContainer1.SplitterDistance = 259;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.splitContainer2.Panel1.Controls.Add(this.listViewColumns);
            this.splitContainer2.Panel1.Controls.Add(this.panelColumnsHeader);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.splitContainer2.Panel2.Controls.Add(this.panelSettingContainer);
            this.splitContainer2.Panel2.Controls.Add(this.panelSettingsHeader);
            this.splitContainer2.Size = new System.Drawing.Size(259, 527);
            this.splitContainer2.SplitterDistance = 196;
            this.splitContainer2.TabIndex = 0;
            // 
            // listViewColumns
            // 
            this.listViewColumns.CheckBoxes = true;
            this.listViewColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCulmns});
            this.listViewColumns.ContextMenuStrip = this.contextMenuStrip2;
            this.listViewColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewColumns.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewColumns.Location = new System.Drawing.Point(0, 27);
            this.listViewColumns.Name = "listViewColumns";
            this.listViewColumns.Size = new System.Drawing.Size(259, 169);
            this.listViewColumns.TabIndex = 1;
            this.listViewColumns.UseCompatibleStateImageBehavior = false;
            this.listViewColumns.View = System.Windows.Forms.View.Details;
            this.listViewColumns.ClientSizeChanged += new System.EventHandler(this.listViewColumns_ClientSizeChanged);
            this.listViewColumns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewColumns_KeyDown);
            // 
            // columnHeaderCulmns
            // 
            this.columnHeaderCulmns.Text = "Sloupce";
            this.columnHeaderCulmns.Width = 177;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCheckAll,
            this.toolStripMenuItemUncheckAll});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(136, 48);
            // 
            // toolStripMenuItemCheckAll
            // 
            this.toolStripMenuItemCheckAll.Name = "toolStripMenuItemCheckAll";
            this.toolStripMenuItemCheckAll.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemCheckAll.Text = "Check all";
            this.toolStripMenuItemCheckAll.Click += new System.EventHandler(this.toolStripMenuItemCheckAll_Click);
            // 
            // toolStripMenuItemUncheckAll
            // 
            this.toolStripMenuItemUncheckAll.Name = "toolStripMenuItemUncheckAll";
            this.toolStripMenuItemUncheckAll.Size = new System.Drawing.Size(135, 22);
            this.toolStripMenuItemUncheckAll.Text = "Uncheck all";
            this.toolStripMenuItemUncheckAll.Click += new System.EventHandler(this.toolStripMenuItemUncheckAll_Click);
            // 
            // panelColumnsHeader
            // 
            this.panelColumnsHeader.BackColor = System.Drawing.Color.SteelBlue;
            this.panelColumnsHeader.Controls.Add(this.labelColumnsHeader);
            this.panelColumnsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelColumnsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.panelColumnsHeader.ForeColor = System.Drawing.Color.White;
            this.panelColumnsHeader.Location = new System.Drawing.Point(0, 0);
            this.panelColumnsHeader.Name = "panelColumnsHeader";
            this.panelColumnsHeader.Padding = new System.Windows.Forms.Padding(2);
            this.panelColumnsHeader.Size = new System.Drawing.Size(259, 27);
            this.panelColumnsHeader.TabIndex = 0;
            // 
            // labelColumnsHeader
            // 
            this.labelColumnsHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelColumnsHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelColumnsHeader.Location = new System.Drawing.Point(2, 2);
            this.labelColumnsHeader.Name = "labelColumnsHeader";
            this.labelColumnsHeader.Size = new System.Drawing.Size(255, 23);
            this.labelColumnsHeader.TabIndex = 0;
            this.labelColumnsHeader.Text = "Columns";
            this.labelColumnsHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSettingContainer
            // 
            this.panelSettingContainer.AutoScroll = true;
            this.panelSettingContainer.Controls.Add(this.groupBoxEncoding);
            this.panelSettingContainer.Controls.Add(this.panel5);
            this.panelSettingContainer.Controls.Add(this.groupBoxFieldSeparators);
            this.panelSettingContainer.Controls.Add(this.panel4);
            this.panelSettingContainer.Controls.Add(this.groupBoxHeader);
            this.panelSettingContainer.Controls.Add(this.panel3);
            this.panelSettingContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSettingContainer.Location = new System.Drawing.Point(0, 27);
            this.panelSettingContainer.Name = "panelSettingContainer";
            this.panelSettingContainer.Size = new System.Drawing.Size(259, 300);
            this.panelSettingContainer.TabIndex = 14;
            // 
            // groupBoxEncoding
            // 
            this.groupBoxEncoding.AutoSize = true;
            this.groupBoxEncoding.Controls.Add(this.comboBoxEncodings);
            this.groupBoxEncoding.Controls.Add(this.radioButtonOther);
            this.groupBoxEncoding.Controls.Add(this.radioButtonUnicode);
            this.groupBoxEncoding.Controls.Add(this.radioButtonSystemDefault);
            this.groupBoxEncoding.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEncoding.Location = new System.Drawing.Point(0, 211);
            this.groupBoxEncoding.Name = "groupBoxEncoding";
            this.groupBoxEncoding.Padding = new System.Windows.Forms.Padding(9, 5, 9, 5);
            this.groupBoxEncoding.Size = new System.Drawing.Size(242, 122);
            this.groupBoxEncoding.TabIndex = 13;
            this.groupBoxEncoding.TabStop = false;
            this.groupBoxEncoding.Text = "Encoding";
            // 
            // comboBoxEncodings
            // 
            this.comboBoxEncodings.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxEncodings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncodings.FormattingEnabled = true;
            this.comboBoxEncodings.Location = new System.Drawing.Point(9, 92);
            this.comboBoxEncodings.Name = "comboBoxEncodings";
            this.comboBoxEncodings.Size = new System.Drawing.Size(224, 25);
            this.comboBoxEncodings.TabIndex = 8;
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonOther.Location = new System.Drawing.Point(9, 69);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.Size = new System.Drawing.Size(224, 23);
            this.radioButtonOther.TabIndex = 11;
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Text = "Other:";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonSystemDefault_CheckedChanged);
            // 
            // radioButtonUnicode
            // 
            this.radioButtonUnicode.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonUnicode.Location = new System.Drawing.Point(9, 46);
            this.radioButtonUnicode.Name = "radioButtonUnicode";
            this.radioButtonUnicode.Size = new System.Drawing.Size(224, 23);
            this.radioButtonUnicode.TabIndex = 10;
            this.radioButtonUnicode.TabStop = true;
            this.radioButtonUnicode.Text = "Unicode";
            this.radioButtonUnicode.UseVisualStyleBackColor = true;
            this.radioButtonUnicode.CheckedChanged += new System.EventHandler(this.radioButtonSystemDefault_CheckedChanged);
            // 
            // radioButtonSystemDefault
            // 
            this.radioButtonSystemDefault.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSystemDefault.Location = new System.Drawing.Point(9, 23);
            this.radioButtonSystemDefault.Name = "radioButtonSystemDefault";
            this.radioButtonSystemDefault.Size = new System.Drawing.Size(224, 23);
            this.radioButtonSystemDefault.TabIndex = 9;
            this.radioButtonSystemDefault.TabStop = true;
            this.radioButtonSystemDefault.Text = "System Default";
            this.radioButtonSystemDefault.UseVisualStyleBackColor = true;
            this.radioButtonSystemDefault.CheckedChanged += new System.EventHandler(this.radioButtonSystemDefault_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 208);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(242, 3);
            this.panel5.TabIndex = 14;
            // 
            // groupBoxFieldSeparators
            // 
            this.groupBoxFieldSeparators.AutoSize = true;
            this.groupBoxFieldSeparators.Controls.Add(this.checkBoxEncloseDataWithQuotes);
            this.groupBoxFieldSeparators.Controls.Add(this.panel1);
            this.groupBoxFieldSeparators.Controls.Add(this.radioButtonTab);
            this.groupBoxFieldSeparators.Controls.Add(this.radioButtonComma);
            this.groupBoxFieldSeparators.Controls.Add(this.radioButtonSemicolon);
            this.groupBoxFieldSeparators.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFieldSeparators.Location = new System.Drawing.Point(0, 57);
            this.groupBoxFieldSeparators.Name = "groupBoxFieldSeparators";
            this.groupBoxFieldSeparators.Padding = new System.Windows.Forms.Padding(9, 5, 9, 5);
            this.groupBoxFieldSeparators.Size = new System.Drawing.Size(242, 151);
            this.groupBoxFieldSeparators.TabIndex = 12;
            this.groupBoxFieldSeparators.TabStop = false;
            this.groupBoxFieldSeparators.Text = "Field Separators";
            // 
            // checkBoxEncloseDataWithQuotes
            // 
            this.checkBoxEncloseDataWithQuotes.Checked = true;
            this.checkBoxEncloseDataWithQuotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEncloseDataWithQuotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxEncloseDataWithQuotes.Location = new System.Drawing.Point(9, 100);
            this.checkBoxEncloseDataWithQuotes.Name = "checkBoxEncloseDataWithQuotes";
            this.checkBoxEncloseDataWithQuotes.Size = new System.Drawing.Size(224, 46);
            this.checkBoxEncloseDataWithQuotes.TabIndex = 10;
            this.checkBoxEncloseDataWithQuotes.Text = "Strings containing seperator enclosed by quotes";
            this.checkBoxEncloseDataWithQuotes.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(9, 92);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 8);
            this.panel1.TabIndex = 9;
            // 
            // radioButtonTab
            // 
            this.radioButtonTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonTab.Location = new System.Drawing.Point(9, 69);
            this.radioButtonTab.Name = "radioButtonTab";
            this.radioButtonTab.Size = new System.Drawing.Size(224, 23);
            this.radioButtonTab.TabIndex = 8;
            this.radioButtonTab.TabStop = true;
            this.radioButtonTab.Text = "Tab";
            this.radioButtonTab.UseVisualStyleBackColor = true;
            // 
            // radioButtonComma
            // 
            this.radioButtonComma.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonComma.Location = new System.Drawing.Point(9, 46);
            this.radioButtonComma.Name = "radioButtonComma";
            this.radioButtonComma.Size = new System.Drawing.Size(224, 23);
            this.radioButtonComma.TabIndex = 7;
            this.radioButtonComma.TabStop = true;
            this.radioButtonComma.Text = "Comma";
            this.radioButtonComma.UseVisualStyleBackColor = true;
            // 
            // radioButtonSemicolon
            // 
            this.radioButtonSemicolon.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSemicolon.Location = new System.Drawing.Point(9, 23);
            this.radioButtonSemicolon.Name = "radioButtonSemicolon";
            this.radioButtonSemicolon.Size = new System.Drawing.Size(224, 23);
            this.radioButtonSemicolon.TabIndex = 6;
            this.radioButtonSemicolon.TabStop = true;
            this.radioButtonSemicolon.Text = "Semicolon";
            this.radioButtonSemicolon.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 54);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(242, 3);
            this.panel4.TabIndex = 13;
            // 
            // groupBoxHeader
            // 
            this.groupBoxHeader.AutoSize = true;
            this.groupBoxHeader.Controls.Add(this.checkBoxFirstLineContainsHeader);
            this.groupBoxHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxHeader.Location = new System.Drawing.Point(0, 3);
            this.groupBoxHeader.Name = "groupBoxHeader";
            this.groupBoxHeader.Padding = new System.Windows.Forms.Padding(9, 5, 9, 5);
            this.groupBoxHeader.Size = new System.Drawing.Size(242, 51);
            this.groupBoxHeader.TabIndex = 11;
            this.groupBoxHeader.TabStop = false;
            this.groupBoxHeader.Text = "Header";
            // 
            // checkBoxFirstLineContainsHeader
            // 
            this.checkBoxFirstLineContainsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxFirstLineContainsHeader.Location = new System.Drawing.Point(9, 23);
            this.checkBoxFirstLineContainsHeader.Name = "checkBoxFirstLineContainsHeader";
            this.checkBoxFirstLineContainsHeader.Size = new System.Drawing.Size(224, 23);
            this.checkBoxFirstLineContainsHeader.TabIndex = 3;
            this.checkBoxFirstLineContainsHeader.Text = "First line contains header";
            this.checkBoxFirstLineContainsHeader.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(242, 3);
            this.panel3.TabIndex = 12;
            // 
            // panelSettingsHeader
            // 
            this.panelSettingsHeader.BackColor = System.Drawing.Color.SteelBlue;
            this.panelSettingsHeader.Controls.Add(this.labelSetting);
            this.panelSettingsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettingsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.panelSettingsHeader.ForeColor = System.Drawing.Color.White;
            this.panelSettingsHeader.Location = new System.Drawing.Point(0, 0);
            this.panelSettingsHeader.Name = "panelSettingsHeader";
            this.panelSettingsHeader.Padding = new System.Windows.Forms.Padding(2);
            this.panelSettingsHeader.Size = new System.Drawing.Size(259, 27);
            this.panelSettingsHeader.TabIndex = 1;
            // 
            // labelSetting
            // 
            this.labelSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSetting.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelSetting.Location = new System.Drawing.Point(2, 2);
            this.labelSetting.Name = "labelSetting";
            this.labelSetting.Size = new System.Drawing.Size(255, 23);
            this.labelSetting.TabIndex = 1;
            this.labelSetting.Text = "Setting";
            this.labelSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridViewData
            // 
            this.dataGridViewData.AllowUserToAddRows = false;
            this.dataGridViewData.AllowUserToDeleteRows = false;
            this.dataGridViewData.AllowUserToResizeColumns = false;
            this.dataGridViewData.AllowUserToResizeRows = false;
            this.dataGridViewData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewData.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.dataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewData.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewData.Location = new System.Drawing.Point(0, 32);
            this.dataGridViewData.Name = "dataGridViewData";
            this.dataGridViewData.ReadOnly = true;
            this.dataGridViewData.RowHeadersVisible = false;
            this.dataGridViewData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewData.Size = new System.Drawing.Size(452, 495);
            this.dataGridViewData.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectionToClipboardToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(220, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // copySelectionToClipboardToolStripMenuItem
            // 
            this.copySelectionToClipboardToolStripMenuItem.Name = "copySelectionToClipboardToolStripMenuItem";
            this.copySelectionToClipboardToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.copySelectionToClipboardToolStripMenuItem.Text = "Copy selection to clipboard";
            this.copySelectionToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copySelectionToClipboardToolStripMenuItem_Click);
            // 
            // panelNoEventsFound
            // 
            this.panelNoEventsFound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(166)))));
            this.panelNoEventsFound.Controls.Add(this.labelSelectionDiffersFormCheckedColumns);
            this.panelNoEventsFound.Controls.Add(this.buttonReadData);
            this.panelNoEventsFound.Controls.Add(this.pictureBoxInformation);
            this.panelNoEventsFound.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNoEventsFound.Location = new System.Drawing.Point(0, 0);
            this.panelNoEventsFound.Name = "panelNoEventsFound";
            this.panelNoEventsFound.Padding = new System.Windows.Forms.Padding(1, 1, 5, 1);
            this.panelNoEventsFound.Size = new System.Drawing.Size(452, 32);
            this.panelNoEventsFound.TabIndex = 13;
            this.panelNoEventsFound.Visible = false;
            // 
            // labelSelectionDiffersFormCheckedColumns
            // 
            this.labelSelectionDiffersFormCheckedColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSelectionDiffersFormCheckedColumns.Location = new System.Drawing.Point(38, 1);
            this.labelSelectionDiffersFormCheckedColumns.Name = "labelSelectionDiffersFormCheckedColumns";
            this.labelSelectionDiffersFormCheckedColumns.Size = new System.Drawing.Size(310, 30);
            this.labelSelectionDiffersFormCheckedColumns.TabIndex = 1;
            this.labelSelectionDiffersFormCheckedColumns.Text = "Displayed data is different from the selected columns.";
            this.labelSelectionDiffersFormCheckedColumns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonReadData
            // 
            this.buttonReadData.BackColor = System.Drawing.SystemColors.Control;
            this.buttonReadData.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonReadData.Image = global::VallaFen.Dialogs.Properties.Resources.arrow_refresh_24;
            this.buttonReadData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonReadData.Location = new System.Drawing.Point(348, 1);
            this.buttonReadData.Name = "buttonReadData";
            this.buttonReadData.Padding = new System.Windows.Forms.Padding(2, 0, 5, 0);
            this.buttonReadData.Size = new System.Drawing.Size(99, 30);
            this.buttonReadData.TabIndex = 2;
            this.buttonReadData.Text = "Refresh";
            this.buttonReadData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonReadData.UseVisualStyleBackColor = false;
            this.buttonReadData.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // pictureBoxInformation
            // 
            this.pictureBoxInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxInformation.Image = global::VallaFen.Dialogs.Properties.Resources.information_24;
            this.pictureBoxInformation.Location = new System.Drawing.Point(1, 1);
            this.pictureBoxInformation.Name = "pictureBoxInformation";
            this.pictureBoxInformation.Size = new System.Drawing.Size(37, 30);
            this.pictureBoxInformation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxInformation.TabIndex = 0;
            this.pictureBoxInformation.TabStop = false;
            // 
            // ExportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(715, 574);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDialog";
            this.ShowInTaskbar = false;
            this.Text = "ExportDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDialog_FormClosing);
            this.Load += new System.EventHandler(this.ExportDialog_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.panelColumnsHeader.ResumeLayout(false);
            this.panelSettingContainer.ResumeLayout(false);
            this.panelSettingContainer.PerformLayout();
            this.groupBoxEncoding.ResumeLayout(false);
            this.groupBoxFieldSeparators.ResumeLayout(false);
            this.groupBoxHeader.ResumeLayout(false);
            this.panelSettingsHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelNoEventsFound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInformation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListView listViewColumns;
        private System.Windows.Forms.ColumnHeader columnHeaderCulmns;
        private System.Windows.Forms.Panel panelColumnsHeader;
        private System.Windows.Forms.DataGridView dataGridViewData;
        private System.Windows.Forms.ToolStripButton toolStripButtonExport;
        private System.Windows.Forms.GroupBox groupBoxEncoding;
        private System.Windows.Forms.ComboBox comboBoxEncodings;
        private System.Windows.Forms.RadioButton radioButtonOther;
        private System.Windows.Forms.RadioButton radioButtonUnicode;
        private System.Windows.Forms.RadioButton radioButtonSystemDefault;
        private System.Windows.Forms.GroupBox groupBoxFieldSeparators;
        private System.Windows.Forms.RadioButton radioButtonTab;
        private System.Windows.Forms.RadioButton radioButtonComma;
        private System.Windows.Forms.RadioButton radioButtonSemicolon;
        private System.Windows.Forms.GroupBox groupBoxHeader;
        private System.Windows.Forms.CheckBox checkBoxFirstLineContainsHeader;
        private System.Windows.Forms.Panel panelSettingsHeader;
        private System.Windows.Forms.Panel panelSettingContainer;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelRecordsCount;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.Label labelColumnsHeader;
        private System.Windows.Forms.Label labelSetting;
        private System.Windows.Forms.ToolStripButton toolStripButtonTranslate;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copySelectionToClipboardToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCheckAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUncheckAll;
        private System.Windows.Forms.Panel panelNoEventsFound;
        private System.Windows.Forms.Label labelSelectionDiffersFormCheckedColumns;
        private System.Windows.Forms.PictureBox pictureBoxInformation;
        private System.Windows.Forms.Button buttonReadData;
        private System.Windows.Forms.CheckBox checkBoxEncloseDataWithQuotes;
        private System.Windows.Forms.Panel panel1;
    }
}
