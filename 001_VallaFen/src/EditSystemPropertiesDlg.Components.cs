/*
 * Builds the tabbed settings dialog's controls, layout and event wiring.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Utils;

namespace VallaFen
{
    public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable
    {
        /// <summary>
        /// Layout stays suspended until all controls are attached.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditSystemPropertiesDlg));
            CancelBtn = new Button();
            OKBtn = new Button();
            tabPage1 = new TabPage();
            groupBox1 = new GroupBox();
            panel6 = new Panel();
            label28 = new Label();
            label27 = new Label();
            panel4 = new Panel();
            label16 = new Label();
            label15 = new Label();
            textBox3 = new TextBox();
            textBox2 = new TextBox();
            label4 = new Label();
            label3 = new Label();
            groupBox3 = new GroupBox();
            comboBoxReminder = new ComboBox();
            labelBackupReminder = new Label();
            panel9 = new Panel();
            label31 = new Label();
            panel8 = new Panel();
            label12 = new Label();
            panel7 = new Panel();
            label30 = new Label();
            label29 = new Label();
            button4 = new Button();
            label11 = new Label();
            button3 = new Button();
            textBox4 = new TextBox();
            label9 = new Label();
            button1 = new Button();
            label1 = new Label();
            tabPage2 = new TabPage();
            groupBox6 = new GroupBox();
            progressBar1 = new ProgressBar();
            checkBoxDownloadCardBytes = new CheckBox();
            button5 = new Button();
            label26 = new Label();
            pictureBox5 = new PictureBox();
            groupBox5 = new GroupBox();
            label14 = new Label();
            pictureBox4 = new PictureBox();
            checkBox1 = new CheckBox();
            checkBox2 = new CheckBox();
            groupBox2 = new GroupBox();
            label7 = new Label();
            pictureBox3 = new PictureBox();
            textBox7 = new TextBox();
            label10 = new Label();
            tabPage3 = new TabPage();
            panel1 = new Panel();
            panel3 = new Panel();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            contextMenuStrip2 = new ContextMenuStrip(components);
            newModuleToolStripMenuItem = new ToolStripMenuItem();
            propertiesToolStripMenuItem1 = new ToolStripMenuItem();
            deleteToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            printToolStripMenuItem1 = new ToolStripMenuItem();
            label13 = new Label();
            splitter1 = new Splitter();
            panel2 = new Panel();
            listView2 = new ListView();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeaderDV = new ColumnHeader();
            contextMenuStrip1 = new ContextMenuStrip(components);
            aPS400ToolStripMenuItem = new ToolStripMenuItem();
            loadConfigurationFileToolStripMenuItem = new ToolStripMenuItem();
            iPanelToolStripMenuItem = new ToolStripMenuItem();
            aPSMiniPlusToolStripMenuItem = new ToolStripMenuItem();
            newSystemToolStripMenuItem1 = new ToolStripMenuItem();
            zKonfiguraceNServeruToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            propertiesToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            printToolStripMenuItem = new ToolStripMenuItem();
            label5 = new Label();
            tabControl1 = new TabControl();
            tabPage4 = new TabPage();
            groupBoxSiteIdentifier = new GroupBox();
            textBoxSiteID = new TextBox();
            labelSiteId = new Label();
            groupBoxUserFlags = new GroupBox();
            textBoxUserFlag04 = new TextBox();
            labelUserFlag04 = new Label();
            textBoxUserFlag03 = new TextBox();
            labelUserFlag03 = new Label();
            textBoxUserFlag02 = new TextBox();
            labelUserFlag02 = new Label();
            textBoxUserFlag01 = new TextBox();
            labelUserFlag01 = new Label();
            groupBox4 = new GroupBox();
            pictureBox1 = new PictureBox();
            linkLabel1 = new LinkLabel();
            label8 = new Label();
            label2 = new Label();
            tabPage5 = new TabPage();
            splitContainer1 = new SplitContainer();
            listView3 = new ListView();
            columnHeader7 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            contextMenuStrip3 = new ContextMenuStrip(components);
            newToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem2 = new ToolStripMenuItem();
            label17 = new Label();
            panel5 = new Panel();
            cameraPictureBox = new PictureBox();
            cameraShootingModeCheckBox = new CheckBox();
            label18 = new Label();
            cameraShowPasswordCharactersCheckBox = new CheckBox();
            cameraNameTextBox = new TextBox();
            label19 = new Label();
            label25 = new Label();
            cameraRequestTimeoutTextBox = new TextBox();
            label24 = new Label();
            label20 = new Label();
            cameraImageURLTextBox = new TextBox();
            cameraUserPasswordTextBox = new TextBox();
            cameraImageRefreshButton = new Button();
            label21 = new Label();
            cameraUserNameTextBox = new TextBox();
            label23 = new Label();
            label22 = new Label();
            tabPageCardsCount = new TabPage();
            listViewCardsCount = new ListView();
            columnHeaderSystem = new ColumnHeader();
            columnHeaderModule = new ColumnHeader();
            columnHeaderAssignedCards = new ColumnHeader();
            columnHeaderCapacity = new ColumnHeader();
            imageListAssignedCards = new ImageList(components);
            panelCardsCount = new Panel();
            labelDatabaseUpgradeRequired = new Label();
            pictureBoxCardsCount = new PictureBox();
            tabPageEventsArchive = new TabPage();
            panelArchiveStatisticsReadingData = new Panel();
            progressBarArchiveStatisticsReadingData = new ProgressBar();
            labelArchiveReadingStatisticsReadinData = new Label();
            listViewArchiveStatistics = new ListView();
            columnHeaderArchiveStatisticsYear = new ColumnHeader();
            columnHeaderArchiveStatisticsMonth = new ColumnHeader();
            columnHeaderEventsCount = new ColumnHeader();
            columnHeaderImagwsCount = new ColumnHeader();
            panelArchiveDatabaseUpgradeRequired = new Panel();
            label6 = new Label();
            pictureBox2 = new PictureBox();
            timer1 = new Timer(components);
            button2 = new Button();
            timerAPSServerStatus = new Timer(components);
            toolTip1 = new ToolTip(components);
            linkLabelCopyProtocolToClipboard = new LinkLabel();
            backgroundWorker1 = new BackgroundWorker();
            contextMenuStrip4 = new ContextMenuStrip(components);
            deleteEventsImagesToolStripMenuItem = new ToolStripMenuItem();
            deleteImagesToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            refreshToolStripMenuItem = new ToolStripMenuItem();
            tabPage1.SuspendLayout();
            groupBox1.SuspendLayout();
            panel6.SuspendLayout();
            panel4.SuspendLayout();
            groupBox3.SuspendLayout();
            panel9.SuspendLayout();
            panel8.SuspendLayout();
            panel7.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox6.SuspendLayout();
            ((ISupportInitialize)pictureBox5).BeginInit();
            groupBox5.SuspendLayout();
            ((ISupportInitialize)pictureBox4).BeginInit();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)pictureBox3).BeginInit();
            tabPage3.SuspendLayout();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            contextMenuStrip2.SuspendLayout();
            panel2.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage4.SuspendLayout();
            groupBoxSiteIdentifier.SuspendLayout();
            groupBoxUserFlags.SuspendLayout();
            groupBox4.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            tabPage5.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            contextMenuStrip3.SuspendLayout();
            panel5.SuspendLayout();
            ((ISupportInitialize)cameraPictureBox).BeginInit();
            tabPageCardsCount.SuspendLayout();
            panelCardsCount.SuspendLayout();
            ((ISupportInitialize)pictureBoxCardsCount).BeginInit();
            tabPageEventsArchive.SuspendLayout();
            panelArchiveStatisticsReadingData.SuspendLayout();
            panelArchiveDatabaseUpgradeRequired.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            contextMenuStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.FlatStyle = FlatStyle.System;
            CancelBtn.Location = new Point(458, 448);
            CancelBtn.Margin = new Padding(3, 4, 3, 4);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(93, 34);
            CancelBtn.TabIndex = 12;
            CancelBtn.Text = "Storno";
            CancelBtn.Click += new System.EventHandler(CancelBtn_Click);
            // 
            // OKBtn
            // 
            OKBtn.DialogResult = DialogResult.OK;
            OKBtn.FlatStyle = FlatStyle.System;
            OKBtn.Location = new Point(360, 448);
            OKBtn.Margin = new Padding(3, 4, 3, 4);
            OKBtn.Name = "OKBtn";
            OKBtn.Size = new Size(93, 34);
            OKBtn.TabIndex = 11;
            OKBtn.Text = "OK";
            OKBtn.Click += new System.EventHandler(OKBtn_Click);
            OKBtn.KeyDown += new KeyEventHandler(OKBtn_KeyDown);
            // 
            // tabPage1
            // 
            tabPage1.BackColor = Color.FromArgb(244, 247, 252);
            tabPage1.Controls.Add(groupBox1);
            tabPage1.Controls.Add(groupBox3);
            tabPage1.Location = new Point(4, 24);
            tabPage1.Margin = new Padding(3, 4, 3, 4);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new Size(636, 404);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Připojení";
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.Transparent;
            groupBox1.Controls.Add(panel6);
            groupBox1.Controls.Add(label27);
            groupBox1.Controls.Add(panel4);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(textBox3);
            groupBox1.Controls.Add(textBox2);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new Point(9, 10);
            groupBox1.Margin = new Padding(3, 4, 3, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 4, 3, 4);
            groupBox1.Size = new Size(616, 166);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Komunikace se systémy";
            // 
            // panel6
            // 
            panel6.BackColor = SystemColors.ControlDark;
            panel6.Controls.Add(label28);
            panel6.Location = new Point(169, 126);
            panel6.Margin = new Padding(3, 4, 3, 4);
            panel6.Name = "panel6";
            panel6.Padding = new Padding(1);
            panel6.Size = new Size(428, 25);
            panel6.TabIndex = 15;
            // 
            // label28
            // 
            label28.BackColor = SystemColors.Window;
            label28.Dock = DockStyle.Fill;
            label28.Location = new Point(1, 1);
            label28.Name = "label28";
            label28.Size = new Size(426, 23);
            label28.TabIndex = 0;
            label28.Text = "Unknown";
            label28.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label27
            // 
            label27.Location = new Point(14, 124);
            label27.Name = "label27";
            label27.Size = new Size(149, 29);
            label27.TabIndex = 14;
            label27.Text = "Stav serveru:";
            label27.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            panel4.BackColor = SystemColors.ControlDark;
            panel4.Controls.Add(label16);
            panel4.Location = new Point(169, 92);
            panel4.Margin = new Padding(3, 4, 3, 4);
            panel4.Name = "panel4";
            panel4.Padding = new Padding(1);
            panel4.Size = new Size(428, 25);
            panel4.TabIndex = 13;
            // 
            // label16
            // 
            label16.BackColor = SystemColors.Window;
            label16.Dock = DockStyle.Fill;
            label16.Location = new Point(1, 1);
            label16.Name = "label16";
            label16.Size = new Size(426, 23);
            label16.TabIndex = 0;
            label16.Text = "Unknown";
            label16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            label15.Location = new Point(14, 90);
            label15.Name = "label15";
            label15.Size = new Size(149, 29);
            label15.TabIndex = 12;
            label15.Text = "Stav služby:";
            label15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBox3
            // 
            textBox3.Location = new Point(169, 59);
            textBox3.Margin = new Padding(3, 4, 3, 4);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(427, 25);
            textBox3.TabIndex = 4;
            textBox3.Text = "textBox3";
            // 
            // textBox2
            // 
            textBox2.Location = new Point(169, 25);
            textBox2.Margin = new Padding(3, 4, 3, 4);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(427, 25);
            textBox2.TabIndex = 3;
            textBox2.Text = "textBox2";
            textBox2.TextChanged += new System.EventHandler(textBox2_TextChanged);
            // 
            // label4
            // 
            label4.Location = new Point(14, 56);
            label4.Name = "label4";
            label4.Size = new Size(149, 30);
            label4.TabIndex = 1;
            label4.Text = "IP port nServeru:";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.Location = new Point(14, 22);
            label3.Name = "label3";
            label3.Size = new Size(149, 30);
            label3.TabIndex = 0;
            label3.Text = "IP adresa nServeru:";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBox3
            // 
            groupBox3.BackColor = Color.Transparent;
            groupBox3.Controls.Add(comboBoxReminder);
            groupBox3.Controls.Add(labelBackupReminder);
            groupBox3.Controls.Add(panel9);
            groupBox3.Controls.Add(panel8);
            groupBox3.Controls.Add(panel7);
            groupBox3.Controls.Add(label29);
            groupBox3.Controls.Add(button4);
            groupBox3.Controls.Add(label11);
            groupBox3.Controls.Add(button3);
            groupBox3.Controls.Add(textBox4);
            groupBox3.Controls.Add(label9);
            groupBox3.Controls.Add(button1);
            groupBox3.Controls.Add(label1);
            groupBox3.Location = new Point(9, 194);
            groupBox3.Margin = new Padding(3, 4, 3, 4);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new Padding(3, 4, 3, 4);
            groupBox3.Size = new Size(616, 197);
            groupBox3.TabIndex = 6;
            groupBox3.TabStop = false;
            groupBox3.Text = "Databáze";
            // 
            // comboBoxReminder
            // 
            comboBoxReminder.FormattingEnabled = true;
            comboBoxReminder.Location = new Point(168, 156);
            comboBoxReminder.Name = "comboBoxReminder";
            comboBoxReminder.Size = new Size(430, 25);
            comboBoxReminder.TabIndex = 21;
            // 
            // labelBackupReminder
            // 
            labelBackupReminder.AutoSize = true;
            labelBackupReminder.Location = new Point(14, 159);
            labelBackupReminder.Name = "labelBackupReminder";
            labelBackupReminder.Size = new Size(139, 17);
            labelBackupReminder.TabIndex = 20;
            labelBackupReminder.Text = "Připomínka zálohování";
            // 
            // panel9
            // 
            panel9.BackColor = SystemColors.ControlDark;
            panel9.Controls.Add(label31);
            panel9.Location = new Point(168, 21);
            panel9.Margin = new Padding(3, 4, 3, 4);
            panel9.Name = "panel9";
            panel9.Padding = new Padding(1);
            panel9.Size = new Size(316, 25);
            panel9.TabIndex = 19;
            // 
            // label31
            // 
            label31.BackColor = SystemColors.Window;
            label31.Dock = DockStyle.Fill;
            label31.Location = new Point(1, 1);
            label31.Name = "label31";
            label31.Size = new Size(314, 23);
            label31.TabIndex = 0;
            label31.Text = "Unknown";
            label31.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel8
            // 
            panel8.BackColor = SystemColors.ControlDark;
            panel8.Controls.Add(label12);
            panel8.Location = new Point(168, 88);
            panel8.Margin = new Padding(3, 4, 3, 4);
            panel8.Name = "panel8";
            panel8.Padding = new Padding(1);
            panel8.Size = new Size(317, 25);
            panel8.TabIndex = 19;
            // 
            // label12
            // 
            label12.BackColor = SystemColors.Window;
            label12.Dock = DockStyle.Fill;
            label12.Location = new Point(1, 1);
            label12.Name = "label12";
            label12.Size = new Size(315, 23);
            label12.TabIndex = 0;
            label12.Text = "Unknown";
            label12.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel7
            // 
            panel7.BackColor = SystemColors.ControlDark;
            panel7.Controls.Add(label30);
            panel7.Location = new Point(168, 54);
            panel7.Margin = new Padding(3, 4, 3, 4);
            panel7.Name = "panel7";
            panel7.Padding = new Padding(1);
            panel7.Size = new Size(428, 25);
            panel7.TabIndex = 18;
            // 
            // label30
            // 
            label30.BackColor = SystemColors.Window;
            label30.Dock = DockStyle.Fill;
            label30.Location = new Point(1, 1);
            label30.Name = "label30";
            label30.Size = new Size(426, 23);
            label30.TabIndex = 0;
            label30.Text = "Unknown";
            label30.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            label29.Location = new Point(14, 57);
            label29.Name = "label29";
            label29.Size = new Size(149, 21);
            label29.TabIndex = 17;
            label29.Text = "Podrobnosti";
            label29.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button4
            // 
            button4.FlatStyle = FlatStyle.System;
            button4.Location = new Point(495, 86);
            button4.Margin = new Padding(3, 4, 3, 4);
            button4.Name = "button4";
            button4.Size = new Size(103, 30);
            button4.TabIndex = 16;
            button4.Text = "Upgrade";
            button4.Click += new System.EventHandler(button4_Click);
            // 
            // label11
            // 
            label11.Location = new Point(14, 91);
            label11.Name = "label11";
            label11.Size = new Size(149, 21);
            label11.TabIndex = 14;
            label11.Text = "Verze:";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button3
            // 
            button3.FlatStyle = FlatStyle.System;
            button3.Location = new Point(495, 120);
            button3.Margin = new Padding(3, 4, 3, 4);
            button3.Name = "button3";
            button3.Size = new Size(103, 30);
            button3.TabIndex = 13;
            button3.Text = "Zálohovat";
            button3.Click += new System.EventHandler(button3_Click_1);
            // 
            // textBox4
            // 
            textBox4.Location = new Point(168, 124);
            textBox4.Margin = new Padding(3, 4, 3, 4);
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(317, 25);
            textBox4.TabIndex = 12;
            // 
            // label9
            // 
            label9.Location = new Point(14, 125);
            label9.Name = "label9";
            label9.Size = new Size(149, 21);
            label9.TabIndex = 11;
            label9.Text = "Cesta k záložnímu souboru:";
            label9.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            button1.FlatStyle = FlatStyle.System;
            button1.Location = new Point(495, 18);
            button1.Margin = new Padding(3, 4, 3, 4);
            button1.Name = "button1";
            button1.Size = new Size(103, 30);
            button1.TabIndex = 10;
            button1.Text = "Uživatelé...";
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // label1
            // 
            label1.Location = new Point(14, 23);
            label1.Name = "label1";
            label1.Size = new Size(149, 21);
            label1.TabIndex = 5;
            label1.Text = "SQL Server:";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabPage2
            // 
            tabPage2.BackColor = Color.FromArgb(244, 247, 252);
            tabPage2.Controls.Add(groupBox6);
            tabPage2.Controls.Add(groupBox5);
            tabPage2.Controls.Add(groupBox2);
            tabPage2.Location = new Point(4, 24);
            tabPage2.Margin = new Padding(3, 4, 3, 4);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new Size(636, 404);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Identifikace";
            // 
            // groupBox6
            // 
            groupBox6.BackColor = Color.Transparent;
            groupBox6.Controls.Add(progressBar1);
            groupBox6.Controls.Add(checkBoxDownloadCardBytes);
            groupBox6.Controls.Add(button5);
            groupBox6.Controls.Add(label26);
            groupBox6.Controls.Add(pictureBox5);
            groupBox6.Location = new Point(9, 285);
            groupBox6.Margin = new Padding(3, 4, 3, 4);
            groupBox6.Name = "groupBox6";
            groupBox6.Padding = new Padding(3, 4, 3, 4);
            groupBox6.Size = new Size(616, 111);
            groupBox6.TabIndex = 3;
            groupBox6.TabStop = false;
            groupBox6.Text = "Příznaky karet";
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(510, 68);
            progressBar1.Margin = new Padding(3, 4, 3, 4);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(87, 10);
            progressBar1.TabIndex = 14;
            progressBar1.Visible = false;
            // 
            // checkBoxDownloadCardBytes
            // 
            checkBoxDownloadCardBytes.AutoSize = true;
            checkBoxDownloadCardBytes.Location = new Point(14, 82);
            checkBoxDownloadCardBytes.Margin = new Padding(3, 4, 3, 4);
            checkBoxDownloadCardBytes.Name = "checkBoxDownloadCardBytes";
            checkBoxDownloadCardBytes.Size = new Size(212, 21);
            checkBoxDownloadCardBytes.TabIndex = 13;
            checkBoxDownloadCardBytes.Text = "Povolit nahrávání příznaků karet";
            checkBoxDownloadCardBytes.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            button5.Location = new Point(510, 30);
            button5.Margin = new Padding(3, 4, 3, 4);
            button5.Name = "button5";
            button5.Size = new Size(87, 30);
            button5.TabIndex = 12;
            button5.Text = "Nastavit...";
            button5.UseVisualStyleBackColor = true;
            button5.Click += new System.EventHandler(button5_Click);
            // 
            // label26
            // 
            label26.Location = new Point(64, 30);
            label26.Name = "label26";
            label26.Size = new Size(430, 39);
            label26.TabIndex = 11;
            label26.Text = "Automatické nastavení příznaků karty se používá pro vytváření dvojic unikátních kódu pro ověření identity uživatele dvojicí ID.";
            // 
            // pictureBox5
            // 
            pictureBox5.Image = (Image)resources.GetObject("pictureBox5.Image");
            pictureBox5.Location = new Point(14, 30);
            pictureBox5.Margin = new Padding(3, 4, 3, 4);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(37, 42);
            pictureBox5.TabIndex = 10;
            pictureBox5.TabStop = false;
            // 
            // groupBox5
            // 
            groupBox5.BackColor = Color.Transparent;
            groupBox5.Controls.Add(label14);
            groupBox5.Controls.Add(pictureBox4);
            groupBox5.Controls.Add(checkBox1);
            groupBox5.Controls.Add(checkBox2);
            groupBox5.Location = new Point(9, 10);
            groupBox5.Margin = new Padding(3, 4, 3, 4);
            groupBox5.Name = "groupBox5";
            groupBox5.Padding = new Padding(3, 4, 3, 4);
            groupBox5.Size = new Size(616, 142);
            groupBox5.TabIndex = 2;
            groupBox5.TabStop = false;
            groupBox5.Text = "Přenos ID do řídících modulů";
            // 
            // label14
            // 
            label14.BackColor = Color.Transparent;
            label14.Location = new Point(61, 87);
            label14.Name = "label14";
            label14.Size = new Size(546, 42);
            label14.TabIndex = 20;
            label14.Text = "Tyto parametry bezprostředně ovlivňují funkci systému. Jejich změnu provádějte jen tehdy, jste-li si jisti správností zadávaných hodnot.";
            // 
            // pictureBox4
            // 
            pictureBox4.BackColor = Color.Transparent;
            pictureBox4.Image = (Image)resources.GetObject("pictureBox4.Image");
            pictureBox4.Location = new Point(14, 87);
            pictureBox4.Margin = new Padding(3, 4, 3, 4);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(37, 42);
            pictureBox4.TabIndex = 19;
            pictureBox4.TabStop = false;
            // 
            // checkBox1
            // 
            checkBox1.BackColor = Color.FromArgb(252, 252, 254);
            checkBox1.FlatStyle = FlatStyle.System;
            checkBox1.Location = new Point(14, 50);
            checkBox1.Margin = new Padding(3, 4, 3, 4);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(593, 31);
            checkBox1.TabIndex = 18;
            checkBox1.Text = "Používat expiraci platnosti přístupových oprávnění (projevuje se v okamžiku přenosu dat)";
            checkBox1.UseVisualStyleBackColor = false;
            // 
            // checkBox2
            // 
            checkBox2.BackColor = Color.FromArgb(252, 252, 254);
            checkBox2.FlatStyle = FlatStyle.System;
            checkBox2.Location = new Point(14, 22);
            checkBox2.Margin = new Padding(3, 4, 3, 4);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(593, 31);
            checkBox2.TabIndex = 17;
            checkBox2.Text = "Používat inteligentní nahrávání přístupových karet (nutný fw řídících modulů verze min. 159)";
            checkBox2.UseVisualStyleBackColor = false;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = Color.Transparent;
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(pictureBox3);
            groupBox2.Controls.Add(textBox7);
            groupBox2.Controls.Add(label10);
            groupBox2.Location = new Point(9, 160);
            groupBox2.Margin = new Padding(3, 4, 3, 4);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new Padding(3, 4, 3, 4);
            groupBox2.Size = new Size(616, 117);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Omezení délky kódu identifikačních médií";
            // 
            // label7
            // 
            label7.Location = new Point(64, 61);
            label7.Name = "label7";
            label7.Size = new Size(543, 39);
            label7.TabIndex = 11;
            label7.Text = "Vztahuje se k lokální čtečce připojené přímo k pracovní stanici, systémové čtečky neovlivňuje.";
            // 
            // pictureBox3
            // 
            pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            pictureBox3.Location = new Point(11, 60);
            pictureBox3.Margin = new Padding(3, 4, 3, 4);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(37, 42);
            pictureBox3.TabIndex = 10;
            pictureBox3.TabStop = false;
            // 
            // textBox7
            // 
            textBox7.Location = new Point(205, 22);
            textBox7.Margin = new Padding(3, 4, 3, 4);
            textBox7.Name = "textBox7";
            textBox7.Size = new Size(391, 25);
            textBox7.TabIndex = 3;
            textBox7.Text = "64";
            // 
            // label10
            // 
            label10.Location = new Point(11, 22);
            label10.Name = "label10";
            label10.Size = new Size(121, 30);
            label10.TabIndex = 0;
            label10.Text = "Délka kódu [bit]:";
            label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabPage3
            // 
            tabPage3.BackColor = Color.FromArgb(244, 247, 252);
            tabPage3.Controls.Add(panel1);
            tabPage3.Location = new Point(4, 24);
            tabPage3.Margin = new Padding(3, 4, 3, 4);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new Size(636, 404);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "Systémové moduly";
            // 
            // panel1
            // 
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(splitter1);
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(3, 4, 3, 4);
            panel1.Name = "panel1";
            panel1.Size = new Size(636, 404);
            panel1.TabIndex = 9;
            // 
            // panel3
            // 
            panel3.Controls.Add(listView1);
            panel3.Controls.Add(label13);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(229, 0);
            panel3.Margin = new Padding(3, 4, 3, 4);
            panel3.Name = "panel3";
            panel3.Size = new Size(407, 404);
            panel3.TabIndex = 15;
            // 
            // listView1
            // 
            listView1.BorderStyle = BorderStyle.None;
            listView1.Columns.AddRange(new ColumnHeader[] {
                columnHeader1,
                columnHeader2,
                columnHeader3});
            listView1.ContextMenuStrip = contextMenuStrip2;
            listView1.Dock = DockStyle.Fill;
            listView1.FullRowSelect = true;
            listView1.HideSelection = false;
            listView1.Location = new Point(0, 26);
            listView1.Margin = new Padding(3, 4, 3, 4);
            listView1.Name = "listView1";
            listView1.Size = new Size(407, 378);
            listView1.TabIndex = 11;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            listView1.ColumnClick += new ColumnClickEventHandler(listView1_ColumnClick);
            listView1.DoubleClick += new System.EventHandler(listView1_DoubleClick_1);
            listView1.Enter += new System.EventHandler(listView1_Enter_1);
            listView1.KeyDown += new KeyEventHandler(listView1_KeyDown);
            listView1.Leave += new System.EventHandler(listView1_Leave_1);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "HW";
            columnHeader1.Width = 36;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Popis";
            columnHeader2.Width = 242;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Typ";
            columnHeader3.Width = 95;
            // 
            // contextMenuStrip2
            // 
            contextMenuStrip2.Font = new Font("Segoe UI", 9.75f);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
                newModuleToolStripMenuItem,
                propertiesToolStripMenuItem1,
                deleteToolStripMenuItem1,
                toolStripMenuItem3,
                copyToolStripMenuItem,
                pasteToolStripMenuItem,
                toolStripMenuItem4,
                printToolStripMenuItem1});
            contextMenuStrip2.Name = "contextMenuStrip2";
            contextMenuStrip2.Size = new Size(159, 148);
            contextMenuStrip2.Opening += new CancelEventHandler(contextMenuStrip2_Opening);
            // 
            // newModuleToolStripMenuItem
            // 
            newModuleToolStripMenuItem.Image = VallaFen.Properties.Resources._16New;
            newModuleToolStripMenuItem.ImageTransparentColor = Color.Olive;
            newModuleToolStripMenuItem.Name = "newModuleToolStripMenuItem";
            newModuleToolStripMenuItem.ShortcutKeyDisplayString = "Insert";
            newModuleToolStripMenuItem.Size = new Size(158, 22);
            newModuleToolStripMenuItem.Text = "New...";
            newModuleToolStripMenuItem.Click += new System.EventHandler(newModuleToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem1
            // 
            propertiesToolStripMenuItem1.Image = VallaFen.Properties.Resources._16Edit;
            propertiesToolStripMenuItem1.ImageTransparentColor = Color.Olive;
            propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
            propertiesToolStripMenuItem1.ShortcutKeyDisplayString = "Enter";
            propertiesToolStripMenuItem1.Size = new Size(158, 22);
            propertiesToolStripMenuItem1.Text = "Edit...";
            propertiesToolStripMenuItem1.Click += new System.EventHandler(propertiesToolStripMenuItem1_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            deleteToolStripMenuItem1.Image = VallaFen.Properties.Resources._16Delelete;
            deleteToolStripMenuItem1.ImageTransparentColor = Color.Olive;
            deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            deleteToolStripMenuItem1.ShortcutKeyDisplayString = "Delete";
            deleteToolStripMenuItem1.Size = new Size(158, 22);
            deleteToolStripMenuItem1.Text = "Delete";
            deleteToolStripMenuItem1.Click += new System.EventHandler(deleteToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(155, 6);
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Image = VallaFen.Properties.Resources._16Copy;
            copyToolStripMenuItem.ImageTransparentColor = Color.Olive;
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            copyToolStripMenuItem.Size = new Size(158, 22);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += new System.EventHandler(copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Image = VallaFen.Properties.Resources._16Paste;
            pasteToolStripMenuItem.ImageTransparentColor = Color.Olive;
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            pasteToolStripMenuItem.Size = new Size(158, 22);
            pasteToolStripMenuItem.Text = "Paste";
            pasteToolStripMenuItem.Click += new System.EventHandler(pasteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(155, 6);
            // 
            // printToolStripMenuItem1
            // 
            printToolStripMenuItem1.Image = VallaFen.Properties.Resources._16Printer;
            printToolStripMenuItem1.ImageTransparentColor = Color.Olive;
            printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            printToolStripMenuItem1.Size = new Size(158, 22);
            printToolStripMenuItem1.Text = "Print";
            printToolStripMenuItem1.Click += new System.EventHandler(printToolStripMenuItem1_Click);
            // 
            // label13
            // 
            label13.BackColor = Color.SteelBlue;
            label13.Dock = DockStyle.Top;
            label13.Font = new Font("Segoe UI", 9.75f);
            label13.ForeColor = Color.White;
            label13.Location = new Point(0, 0);
            label13.Name = "label13";
            label13.Size = new Size(407, 26);
            label13.TabIndex = 0;
            label13.Text = "Síťové moduly";
            label13.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // splitter1
            // 
            splitter1.BackColor = Color.LightSteelBlue;
            splitter1.Location = new Point(224, 0);
            splitter1.Margin = new Padding(3, 4, 3, 4);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(5, 404);
            splitter1.TabIndex = 14;
            splitter1.TabStop = false;
            // 
            // panel2
            // 
            panel2.Controls.Add(listView2);
            panel2.Controls.Add(label5);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new Point(0, 0);
            panel2.Margin = new Padding(3, 4, 3, 4);
            panel2.Name = "panel2";
            panel2.Size = new Size(224, 404);
            panel2.TabIndex = 13;
            // 
            // listView2
            // 
            listView2.BorderStyle = BorderStyle.None;
            listView2.Columns.AddRange(new ColumnHeader[] {
                columnHeader4,
                columnHeader5,
                columnHeader6,
                columnHeaderDV});
            listView2.ContextMenuStrip = contextMenuStrip1;
            listView2.Dock = DockStyle.Fill;
            listView2.FullRowSelect = true;
            listView2.HideSelection = false;
            listView2.Location = new Point(0, 26);
            listView2.Margin = new Padding(3, 4, 3, 4);
            listView2.Name = "listView2";
            listView2.Size = new Size(224, 378);
            listView2.TabIndex = 12;
            listView2.UseCompatibleStateImageBehavior = false;
            listView2.View = View.Details;
            listView2.ColumnClick += new ColumnClickEventHandler(listView2_ColumnClick);
            listView2.SelectedIndexChanged += new System.EventHandler(listView2_SelectedIndexChanged);
            listView2.DoubleClick += new System.EventHandler(listView2_DoubleClick);
            listView2.Enter += new System.EventHandler(listView2_Enter);
            listView2.KeyDown += new KeyEventHandler(listView2_KeyDown);
            listView2.Leave += new System.EventHandler(listView2_Leave);
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "HW";
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Popis";
            columnHeader5.Width = 75;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Typ";
            // 
            // columnHeaderDV
            // 
            columnHeaderDV.Text = "Dělení správy";
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Font = new Font("Segoe UI", 9.75f);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                aPS400ToolStripMenuItem,
                aPSMiniPlusToolStripMenuItem,
                toolStripMenuItem1,
                propertiesToolStripMenuItem,
                deleteToolStripMenuItem,
                toolStripMenuItem2,
                printToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(168, 126);
            // 
            // aPS400ToolStripMenuItem
            // 
            aPS400ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                loadConfigurationFileToolStripMenuItem,
                iPanelToolStripMenuItem});
            aPS400ToolStripMenuItem.Name = "aPS400ToolStripMenuItem";
            aPS400ToolStripMenuItem.Size = new Size(167, 22);
            aPS400ToolStripMenuItem.Text = "APS 400";
            // 
            // loadConfigurationFileToolStripMenuItem
            // 
            loadConfigurationFileToolStripMenuItem.Image = VallaFen.Properties.Resources._16Open;
            loadConfigurationFileToolStripMenuItem.Name = "loadConfigurationFileToolStripMenuItem";
            loadConfigurationFileToolStripMenuItem.Size = new Size(220, 22);
            loadConfigurationFileToolStripMenuItem.Text = "Load Configuration File...";
            loadConfigurationFileToolStripMenuItem.Click += new System.EventHandler(loadConfigurationFileToolStripMenuItem_Click);
            // 
            // iPanelToolStripMenuItem
            // 
            iPanelToolStripMenuItem.Image = VallaFen.Properties.Resources._16iPanelSave;
            iPanelToolStripMenuItem.Name = "iPanelToolStripMenuItem";
            iPanelToolStripMenuItem.Size = new Size(220, 22);
            iPanelToolStripMenuItem.Text = "iPanel...";
            iPanelToolStripMenuItem.Click += new System.EventHandler(iPanelToolStripMenuItem_Click);
            // 
            // aPSMiniPlusToolStripMenuItem
            // 
            aPSMiniPlusToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                newSystemToolStripMenuItem1,
                zKonfiguraceNServeruToolStripMenuItem});
            aPSMiniPlusToolStripMenuItem.Name = "aPSMiniPlusToolStripMenuItem";
            aPSMiniPlusToolStripMenuItem.Size = new Size(167, 22);
            aPSMiniPlusToolStripMenuItem.Text = "APS mini Plus";
            // 
            // newSystemToolStripMenuItem1
            // 
            newSystemToolStripMenuItem1.Image = VallaFen.Properties.Resources._16New;
            newSystemToolStripMenuItem1.ImageTransparentColor = Color.Olive;
            newSystemToolStripMenuItem1.Name = "newSystemToolStripMenuItem1";
            newSystemToolStripMenuItem1.Size = new Size(219, 22);
            newSystemToolStripMenuItem1.Text = "NewSystem";
            newSystemToolStripMenuItem1.Click += new System.EventHandler(newSystemToolStripMenuItem1_Click);
            // 
            // zKonfiguraceNServeruToolStripMenuItem
            // 
            zKonfiguraceNServeruToolStripMenuItem.Image = VallaFen.Properties.Resources._16Open;
            zKonfiguraceNServeruToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            zKonfiguraceNServeruToolStripMenuItem.ImageTransparentColor = Color.Transparent;
            zKonfiguraceNServeruToolStripMenuItem.Name = "zKonfiguraceNServeruToolStripMenuItem";
            zKonfiguraceNServeruToolStripMenuItem.Size = new Size(219, 22);
            zKonfiguraceNServeruToolStripMenuItem.Text = "Z konfigurace nServeru...";
            zKonfiguraceNServeruToolStripMenuItem.Click += new System.EventHandler(zKonfiguraceNServeruToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(164, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            propertiesToolStripMenuItem.Image = VallaFen.Properties.Resources._16Edit;
            propertiesToolStripMenuItem.ImageTransparentColor = Color.Olive;
            propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            propertiesToolStripMenuItem.ShortcutKeyDisplayString = "Enter";
            propertiesToolStripMenuItem.Size = new Size(167, 22);
            propertiesToolStripMenuItem.Text = "Edit...";
            propertiesToolStripMenuItem.Click += new System.EventHandler(propertiesToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Image = VallaFen.Properties.Resources._16Delelete;
            deleteToolStripMenuItem.ImageTransparentColor = Color.Olive;
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.ShortcutKeyDisplayString = "Delete";
            deleteToolStripMenuItem.Size = new Size(167, 22);
            deleteToolStripMenuItem.Text = "Delete...";
            deleteToolStripMenuItem.Click += new System.EventHandler(deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(164, 6);
            // 
            // printToolStripMenuItem
            // 
            printToolStripMenuItem.Image = VallaFen.Properties.Resources._16Printer;
            printToolStripMenuItem.ImageTransparentColor = Color.Olive;
            printToolStripMenuItem.Name = "printToolStripMenuItem";
            printToolStripMenuItem.Size = new Size(167, 22);
            printToolStripMenuItem.Text = "Print";
            printToolStripMenuItem.Click += new System.EventHandler(printToolStripMenuItem_Click);
            // 
            // label5
            // 
            label5.BackColor = Color.SteelBlue;
            label5.Dock = DockStyle.Top;
            label5.Font = new Font("Segoe UI", 9.75f);
            label5.ForeColor = Color.White;
            label5.Location = new Point(0, 0);
            label5.Name = "label5";
            label5.Size = new Size(224, 26);
            label5.TabIndex = 13;
            label5.Text = "Systémy";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPageCardsCount);
            tabControl1.Controls.Add(tabPageEventsArchive);
            tabControl1.ItemSize = new Size(50, 20);
            tabControl1.Location = new Point(9, 8);
            tabControl1.Margin = new Padding(3, 4, 3, 4);
            tabControl1.Name = "tabControl1";
            tabControl1.Padding = new Point(6, 2);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(644, 432);
            tabControl1.TabIndex = 10;
            tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            tabPage4.BackColor = Color.FromArgb(244, 247, 252);
            tabPage4.Controls.Add(groupBoxSiteIdentifier);
            tabPage4.Controls.Add(groupBoxUserFlags);
            tabPage4.Controls.Add(groupBox4);
            tabPage4.Location = new Point(4, 24);
            tabPage4.Margin = new Padding(3, 4, 3, 4);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(636, 404);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "Software";
            // 
            // groupBoxSiteIdentifier
            // 
            groupBoxSiteIdentifier.Controls.Add(textBoxSiteID);
            groupBoxSiteIdentifier.Controls.Add(labelSiteId);
            groupBoxSiteIdentifier.Location = new Point(9, 206);
            groupBoxSiteIdentifier.Name = "groupBoxSiteIdentifier";
            groupBoxSiteIdentifier.Size = new Size(616, 67);
            groupBoxSiteIdentifier.TabIndex = 2;
            groupBoxSiteIdentifier.TabStop = false;
            groupBoxSiteIdentifier.Text = "Site identifier";
            // 
            // textBoxSiteID
            // 
            textBoxSiteID.Location = new Point(155, 30);
            textBoxSiteID.Name = "textBoxSiteID";
            textBoxSiteID.Size = new Size(449, 25);
            textBoxSiteID.TabIndex = 3;
            // 
            // labelSiteId
            // 
            labelSiteId.AutoSize = true;
            labelSiteId.Location = new Point(11, 33);
            labelSiteId.Name = "labelSiteId";
            labelSiteId.Size = new Size(84, 17);
            labelSiteId.TabIndex = 2;
            labelSiteId.Text = "Site identifier";
            // 
            // groupBoxUserFlags
            // 
            groupBoxUserFlags.Controls.Add(textBoxUserFlag04);
            groupBoxUserFlags.Controls.Add(labelUserFlag04);
            groupBoxUserFlags.Controls.Add(textBoxUserFlag03);
            groupBoxUserFlags.Controls.Add(labelUserFlag03);
            groupBoxUserFlags.Controls.Add(textBoxUserFlag02);
            groupBoxUserFlags.Controls.Add(labelUserFlag02);
            groupBoxUserFlags.Controls.Add(textBoxUserFlag01);
            groupBoxUserFlags.Controls.Add(labelUserFlag01);
            groupBoxUserFlags.Location = new Point(9, 111);
            groupBoxUserFlags.Name = "groupBoxUserFlags";
            groupBoxUserFlags.Size = new Size(616, 89);
            groupBoxUserFlags.TabIndex = 1;
            groupBoxUserFlags.TabStop = false;
            groupBoxUserFlags.Text = "User flags";
            // 
            // textBoxUserFlag04
            // 
            textBoxUserFlag04.Location = new Point(460, 52);
            textBoxUserFlag04.Name = "textBoxUserFlag04";
            textBoxUserFlag04.Size = new Size(144, 25);
            textBoxUserFlag04.TabIndex = 7;
            // 
            // labelUserFlag04
            // 
            labelUserFlag04.AutoSize = true;
            labelUserFlag04.Location = new Point(316, 56);
            labelUserFlag04.Name = "labelUserFlag04";
            labelUserFlag04.Size = new Size(80, 17);
            labelUserFlag04.TabIndex = 6;
            labelUserFlag04.Text = "User flag #4";
            // 
            // textBoxUserFlag03
            // 
            textBoxUserFlag03.Location = new Point(460, 21);
            textBoxUserFlag03.Name = "textBoxUserFlag03";
            textBoxUserFlag03.Size = new Size(144, 25);
            textBoxUserFlag03.TabIndex = 5;
            // 
            // labelUserFlag03
            // 
            labelUserFlag03.AutoSize = true;
            labelUserFlag03.Location = new Point(316, 25);
            labelUserFlag03.Name = "labelUserFlag03";
            labelUserFlag03.Size = new Size(80, 17);
            labelUserFlag03.TabIndex = 4;
            labelUserFlag03.Text = "User flag #3";
            // 
            // textBoxUserFlag02
            // 
            textBoxUserFlag02.Location = new Point(155, 52);
            textBoxUserFlag02.Name = "textBoxUserFlag02";
            textBoxUserFlag02.Size = new Size(144, 25);
            textBoxUserFlag02.TabIndex = 3;
            // 
            // labelUserFlag02
            // 
            labelUserFlag02.AutoSize = true;
            labelUserFlag02.Location = new Point(11, 56);
            labelUserFlag02.Name = "labelUserFlag02";
            labelUserFlag02.Size = new Size(80, 17);
            labelUserFlag02.TabIndex = 2;
            labelUserFlag02.Text = "User flag #2";
            // 
            // textBoxUserFlag01
            // 
            textBoxUserFlag01.Location = new Point(155, 21);
            textBoxUserFlag01.Name = "textBoxUserFlag01";
            textBoxUserFlag01.Size = new Size(144, 25);
            textBoxUserFlag01.TabIndex = 1;
            // 
            // labelUserFlag01
            // 
            labelUserFlag01.AutoSize = true;
            labelUserFlag01.Location = new Point(11, 25);
            labelUserFlag01.Name = "labelUserFlag01";
            labelUserFlag01.Size = new Size(80, 17);
            labelUserFlag01.TabIndex = 0;
            labelUserFlag01.Text = "User flag #1";
            // 
            // groupBox4
            // 
            groupBox4.BackColor = Color.Transparent;
            groupBox4.Controls.Add(pictureBox1);
            groupBox4.Controls.Add(linkLabel1);
            groupBox4.Controls.Add(label8);
            groupBox4.Controls.Add(label2);
            groupBox4.Location = new Point(9, 10);
            groupBox4.Margin = new Padding(3, 4, 3, 4);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new Padding(3, 4, 3, 4);
            groupBox4.Size = new Size(616, 94);
            groupBox4.TabIndex = 0;
            groupBox4.TabStop = false;
            groupBox4.Text = "Verze";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = VallaFen.Properties.Resources.EthernetPlug_36;
            pictureBox1.Location = new Point(568, 48);
            pictureBox1.Margin = new Padding(3, 4, 3, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(36, 36);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // linkLabel1
            // 
            linkLabel1.LinkArea = new LinkArea(8, 24);
            linkLabel1.Location = new Point(11, 56);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(513, 21);
            linkLabel1.TabIndex = 2;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Zjistit dostupnost novější verze (vyžaduje připojení na Internet).";
            linkLabel1.UseCompatibleTextRendering = true;
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
            // 
            // label8
            // 
            label8.Location = new Point(159, 26);
            label8.Name = "label8";
            label8.Size = new Size(383, 21);
            label8.TabIndex = 1;
            label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.Location = new Point(11, 26);
            label2.Name = "label2";
            label2.Size = new Size(131, 21);
            label2.TabIndex = 0;
            label2.Text = "Aktuální sestavení:";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabPage5
            // 
            tabPage5.BackColor = Color.FromArgb(244, 247, 252);
            tabPage5.Controls.Add(splitContainer1);
            tabPage5.Location = new Point(4, 24);
            tabPage5.Margin = new Padding(3, 4, 3, 4);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(636, 404);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "IP kamery";
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = Color.LightSteelBlue;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Margin = new Padding(0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.BackColor = Color.FromArgb(244, 247, 252);
            splitContainer1.Panel1.Controls.Add(listView3);
            splitContainer1.Panel1.Controls.Add(label17);
            splitContainer1.Panel2.BackColor = Color.FromArgb(244, 247, 252);
            splitContainer1.Panel2.Controls.Add(panel5);
            splitContainer1.Panel2.Controls.Add(cameraShootingModeCheckBox);
            splitContainer1.Panel2.Controls.Add(label18);
            splitContainer1.Panel2.Controls.Add(cameraShowPasswordCharactersCheckBox);
            splitContainer1.Panel2.Controls.Add(cameraNameTextBox);
            splitContainer1.Panel2.Controls.Add(label19);
            splitContainer1.Panel2.Controls.Add(label25);
            splitContainer1.Panel2.Controls.Add(cameraRequestTimeoutTextBox);
            splitContainer1.Panel2.Controls.Add(label24);
            splitContainer1.Panel2.Controls.Add(label20);
            splitContainer1.Panel2.Controls.Add(cameraImageURLTextBox);
            splitContainer1.Panel2.Controls.Add(cameraUserPasswordTextBox);
            splitContainer1.Panel2.Controls.Add(cameraImageRefreshButton);
            splitContainer1.Panel2.Controls.Add(label21);
            splitContainer1.Panel2.Controls.Add(cameraUserNameTextBox);
            splitContainer1.Panel2.Controls.Add(label23);
            splitContainer1.Panel2.Controls.Add(label22);
            splitContainer1.Panel2.Enabled = false;
            splitContainer1.Size = new Size(636, 404);
            splitContainer1.SplitterDistance = 210;
            splitContainer1.SplitterWidth = 5;
            splitContainer1.TabIndex = 0;
            // 
            // listView3
            // 
            listView3.BorderStyle = BorderStyle.None;
            listView3.Columns.AddRange(new ColumnHeader[] {
                columnHeader7,
                columnHeader8});
            listView3.ContextMenuStrip = contextMenuStrip3;
            listView3.Dock = DockStyle.Fill;
            listView3.FullRowSelect = true;
            listView3.HideSelection = false;
            listView3.Location = new Point(0, 26);
            listView3.Margin = new Padding(3, 4, 3, 4);
            listView3.Name = "listView3";
            listView3.Size = new Size(210, 378);
            listView3.TabIndex = 14;
            listView3.UseCompatibleStateImageBehavior = false;
            listView3.View = View.Details;
            listView3.ColumnClick += new ColumnClickEventHandler(listView3_ColumnClick);
            listView3.SelectedIndexChanged += new System.EventHandler(listView3_SelectedIndexChanged);
            listView3.KeyDown += new KeyEventHandler(listView3_KeyDown);
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "Název";
            // 
            // columnHeader8
            // 
            columnHeader8.Text = "URL obrázku";
            columnHeader8.Width = 109;
            // 
            // contextMenuStrip3
            // 
            contextMenuStrip3.Font = new Font("Segoe UI", 9.75f);
            contextMenuStrip3.Items.AddRange(new ToolStripItem[] {
                newToolStripMenuItem,
                deleteToolStripMenuItem2});
            contextMenuStrip3.Name = "contextMenuStrip3";
            contextMenuStrip3.Size = new Size(209, 48);
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.ImageTransparentColor = Color.Olive;
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.ShortcutKeyDisplayString = "Insert";
            newToolStripMenuItem.Size = new Size(208, 22);
            newToolStripMenuItem.Text = "Nová IP kamera";
            newToolStripMenuItem.Click += new System.EventHandler(newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem2
            // 
            deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            deleteToolStripMenuItem2.ShortcutKeyDisplayString = "Delete";
            deleteToolStripMenuItem2.Size = new Size(208, 22);
            deleteToolStripMenuItem2.Text = "Smazat...";
            deleteToolStripMenuItem2.Click += new System.EventHandler(deleteToolStripMenuItem2_Click);
            // 
            // label17
            // 
            label17.BackColor = Color.SteelBlue;
            label17.Dock = DockStyle.Top;
            label17.Font = new Font("Segoe UI", 9.75f);
            label17.ForeColor = Color.White;
            label17.Location = new Point(0, 0);
            label17.Name = "label17";
            label17.Size = new Size(210, 26);
            label17.TabIndex = 15;
            label17.Text = "Kamery";
            label17.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            panel5.BackColor = Color.Gray;
            panel5.Controls.Add(cameraPictureBox);
            panel5.Location = new Point(120, 214);
            panel5.Margin = new Padding(3, 4, 3, 4);
            panel5.Name = "panel5";
            panel5.Padding = new Padding(1);
            panel5.Size = new Size(282, 176);
            panel5.TabIndex = 35;
            // 
            // cameraPictureBox
            // 
            cameraPictureBox.BackColor = SystemColors.Window;
            cameraPictureBox.Dock = DockStyle.Fill;
            cameraPictureBox.Location = new Point(1, 1);
            cameraPictureBox.Margin = new Padding(3, 4, 3, 4);
            cameraPictureBox.Name = "cameraPictureBox";
            cameraPictureBox.Size = new Size(280, 174);
            cameraPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            cameraPictureBox.TabIndex = 25;
            cameraPictureBox.TabStop = false;
            // 
            // cameraShootingModeCheckBox
            // 
            cameraShootingModeCheckBox.AutoSize = true;
            cameraShootingModeCheckBox.Location = new Point(265, 174);
            cameraShootingModeCheckBox.Margin = new Padding(3, 4, 3, 4);
            cameraShootingModeCheckBox.Name = "cameraShootingModeCheckBox";
            cameraShootingModeCheckBox.Size = new Size(130, 21);
            cameraShootingModeCheckBox.TabIndex = 34;
            cameraShootingModeCheckBox.Text = "Continuous mode";
            cameraShootingModeCheckBox.UseVisualStyleBackColor = true;
            cameraShootingModeCheckBox.CheckedChanged += new System.EventHandler(cameraShootingModeCheckBox_CheckedChanged);
            // 
            // label18
            // 
            label18.BackColor = Color.SteelBlue;
            label18.Dock = DockStyle.Top;
            label18.Font = new Font("Segoe UI", 9.75f);
            label18.ForeColor = Color.White;
            label18.Location = new Point(0, 0);
            label18.Name = "label18";
            label18.Size = new Size(421, 26);
            label18.TabIndex = 16;
            label18.Text = "Konfigurace";
            label18.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cameraShowPasswordCharactersCheckBox
            // 
            cameraShowPasswordCharactersCheckBox.AutoSize = true;
            cameraShowPasswordCharactersCheckBox.Location = new Point(265, 140);
            cameraShowPasswordCharactersCheckBox.Margin = new Padding(3, 4, 3, 4);
            cameraShowPasswordCharactersCheckBox.Name = "cameraShowPasswordCharactersCheckBox";
            cameraShowPasswordCharactersCheckBox.Size = new Size(122, 21);
            cameraShowPasswordCharactersCheckBox.TabIndex = 33;
            cameraShowPasswordCharactersCheckBox.Text = "Show characters";
            cameraShowPasswordCharactersCheckBox.UseVisualStyleBackColor = true;
            cameraShowPasswordCharactersCheckBox.CheckedChanged += new System.EventHandler(cameraShowPasswordCharactersCheckBox_CheckedChanged);
            // 
            // cameraNameTextBox
            // 
            cameraNameTextBox.Location = new Point(120, 34);
            cameraNameTextBox.Margin = new Padding(3, 4, 3, 4);
            cameraNameTextBox.Name = "cameraNameTextBox";
            cameraNameTextBox.Size = new Size(282, 25);
            cameraNameTextBox.TabIndex = 20;
            cameraNameTextBox.TextChanged += new System.EventHandler(cameraNameTextBox_TextChanged);
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(225, 175);
            label19.Name = "label19";
            label19.Size = new Size(33, 17);
            label19.TabIndex = 32;
            label19.Text = "[ms]";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(6, 39);
            label25.Name = "label25";
            label25.Size = new Size(46, 17);
            label25.TabIndex = 19;
            label25.Text = "Name:";
            // 
            // cameraRequestTimeoutTextBox
            // 
            cameraRequestTimeoutTextBox.Location = new Point(120, 171);
            cameraRequestTimeoutTextBox.Margin = new Padding(3, 4, 3, 4);
            cameraRequestTimeoutTextBox.Name = "cameraRequestTimeoutTextBox";
            cameraRequestTimeoutTextBox.Size = new Size(95, 25);
            cameraRequestTimeoutTextBox.TabIndex = 30;
            cameraRequestTimeoutTextBox.TextChanged += new System.EventHandler(cameraRequestTimeoutTextBox_TextChanged);
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(6, 73);
            label24.Name = "label24";
            label24.Size = new Size(74, 17);
            label24.TabIndex = 21;
            label24.Text = "Image URL:";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(6, 175);
            label20.Name = "label20";
            label20.Size = new Size(106, 17);
            label20.TabIndex = 29;
            label20.Text = "Request timeout:";
            // 
            // cameraImageURLTextBox
            // 
            cameraImageURLTextBox.Location = new Point(120, 68);
            cameraImageURLTextBox.Margin = new Padding(3, 4, 3, 4);
            cameraImageURLTextBox.Name = "cameraImageURLTextBox";
            cameraImageURLTextBox.Size = new Size(243, 25);
            cameraImageURLTextBox.TabIndex = 22;
            cameraImageURLTextBox.TextChanged += new System.EventHandler(cameraImageURLTextBox_TextChanged);
            // 
            // cameraUserPasswordTextBox
            // 
            cameraUserPasswordTextBox.Location = new Point(120, 136);
            cameraUserPasswordTextBox.Margin = new Padding(3, 4, 3, 4);
            cameraUserPasswordTextBox.Name = "cameraUserPasswordTextBox";
            cameraUserPasswordTextBox.Size = new Size(135, 25);
            cameraUserPasswordTextBox.TabIndex = 28;
            cameraUserPasswordTextBox.TextChanged += new System.EventHandler(cameraUserPasswordTextBox_TextChanged);
            // 
            // cameraImageRefreshButton
            // 
            cameraImageRefreshButton.Image = (Image)resources.GetObject("cameraImageRefreshButton.Image");
            cameraImageRefreshButton.Location = new Point(371, 67);
            cameraImageRefreshButton.Margin = new Padding(3, 4, 3, 4);
            cameraImageRefreshButton.Name = "cameraImageRefreshButton";
            cameraImageRefreshButton.Size = new Size(31, 26);
            cameraImageRefreshButton.TabIndex = 23;
            cameraImageRefreshButton.UseVisualStyleBackColor = true;
            cameraImageRefreshButton.Click += new System.EventHandler(cameraImageRefreshButton_Click);
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(6, 140);
            label21.Name = "label21";
            label21.Size = new Size(67, 17);
            label21.TabIndex = 27;
            label21.Text = "Password:";
            // 
            // cameraUserNameTextBox
            // 
            cameraUserNameTextBox.Location = new Point(120, 102);
            cameraUserNameTextBox.Margin = new Padding(3, 4, 3, 4);
            cameraUserNameTextBox.Name = "cameraUserNameTextBox";
            cameraUserNameTextBox.Size = new Size(135, 25);
            cameraUserNameTextBox.TabIndex = 26;
            cameraUserNameTextBox.TextChanged += new System.EventHandler(cameraUserNameTextBox_TextChanged);
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(6, 213);
            label23.Name = "label23";
            label23.Size = new Size(55, 17);
            label23.TabIndex = 31;
            label23.Text = "Preview:";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(6, 107);
            label22.Name = "label22";
            label22.Size = new Size(74, 17);
            label22.TabIndex = 24;
            label22.Text = "User name:";
            // 
            // tabPageCardsCount
            // 
            tabPageCardsCount.BackColor = Color.FromArgb(244, 247, 252);
            tabPageCardsCount.Controls.Add(listViewCardsCount);
            tabPageCardsCount.Controls.Add(panelCardsCount);
            tabPageCardsCount.Location = new Point(4, 24);
            tabPageCardsCount.Name = "tabPageCardsCount";
            tabPageCardsCount.Padding = new Padding(3);
            tabPageCardsCount.Size = new Size(636, 404);
            tabPageCardsCount.TabIndex = 5;
            tabPageCardsCount.Text = "Počty karet";
            // 
            // listViewCardsCount
            // 
            listViewCardsCount.BorderStyle = BorderStyle.None;
            listViewCardsCount.Columns.AddRange(new ColumnHeader[] {
                columnHeaderSystem,
                columnHeaderModule,
                columnHeaderAssignedCards,
                columnHeaderCapacity});
            listViewCardsCount.Dock = DockStyle.Fill;
            listViewCardsCount.FullRowSelect = true;
            listViewCardsCount.Location = new Point(3, 29);
            listViewCardsCount.Name = "listViewCardsCount";
            listViewCardsCount.Size = new Size(630, 372);
            listViewCardsCount.SmallImageList = imageListAssignedCards;
            listViewCardsCount.TabIndex = 0;
            listViewCardsCount.UseCompatibleStateImageBehavior = false;
            listViewCardsCount.View = View.Details;
            // 
            // columnHeaderSystem
            // 
            columnHeaderSystem.Text = "System";
            columnHeaderSystem.Width = 195;
            // 
            // columnHeaderModule
            // 
            columnHeaderModule.Text = "Module";
            columnHeaderModule.Width = 228;
            // 
            // columnHeaderAssignedCards
            // 
            columnHeaderAssignedCards.Text = "Assigned";
            columnHeaderAssignedCards.Width = 90;
            // 
            // columnHeaderCapacity
            // 
            columnHeaderCapacity.Text = "Capacity";
            columnHeaderCapacity.Width = 90;
            // 
            // imageListAssignedCards
            // 
            imageListAssignedCards.ImageStream = (ImageListStreamer)resources.GetObject("imageListAssignedCards.ImageStream");
            imageListAssignedCards.TransparentColor = Color.Transparent;
            imageListAssignedCards.Images.SetKeyName(0, "OK_16.png");
            imageListAssignedCards.Images.SetKeyName(1, "GT_Alarm_16.png");
            imageListAssignedCards.Images.SetKeyName(2, "EV_Help_16.png");
            // 
            // panelCardsCount
            // 
            panelCardsCount.BackColor = Color.SteelBlue;
            panelCardsCount.Controls.Add(labelDatabaseUpgradeRequired);
            panelCardsCount.Controls.Add(pictureBoxCardsCount);
            panelCardsCount.Dock = DockStyle.Top;
            panelCardsCount.Location = new Point(3, 3);
            panelCardsCount.Name = "panelCardsCount";
            panelCardsCount.Size = new Size(630, 26);
            panelCardsCount.TabIndex = 1;
            // 
            // labelDatabaseUpgradeRequired
            // 
            labelDatabaseUpgradeRequired.BackColor = Color.SteelBlue;
            labelDatabaseUpgradeRequired.Dock = DockStyle.Top;
            labelDatabaseUpgradeRequired.Font = new Font("Segoe UI", 9.75f);
            labelDatabaseUpgradeRequired.ForeColor = Color.White;
            labelDatabaseUpgradeRequired.Location = new Point(34, 0);
            labelDatabaseUpgradeRequired.Name = "labelDatabaseUpgradeRequired";
            labelDatabaseUpgradeRequired.Size = new Size(596, 26);
            labelDatabaseUpgradeRequired.TabIndex = 14;
            labelDatabaseUpgradeRequired.Text = "Database upgrade required";
            labelDatabaseUpgradeRequired.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBoxCardsCount
            // 
            pictureBoxCardsCount.Dock = DockStyle.Left;
            pictureBoxCardsCount.Image = VallaFen.Properties.Resources.GT_Warning_24;
            pictureBoxCardsCount.Location = new Point(0, 0);
            pictureBoxCardsCount.Name = "pictureBoxCardsCount";
            pictureBoxCardsCount.Size = new Size(34, 26);
            pictureBoxCardsCount.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxCardsCount.TabIndex = 0;
            pictureBoxCardsCount.TabStop = false;
            // 
            // tabPageEventsArchive
            // 
            tabPageEventsArchive.Controls.Add(panelArchiveStatisticsReadingData);
            tabPageEventsArchive.Controls.Add(listViewArchiveStatistics);
            tabPageEventsArchive.Controls.Add(panelArchiveDatabaseUpgradeRequired);
            tabPageEventsArchive.Location = new Point(4, 24);
            tabPageEventsArchive.Name = "tabPageEventsArchive";
            tabPageEventsArchive.Padding = new Padding(3);
            tabPageEventsArchive.Size = new Size(636, 404);
            tabPageEventsArchive.TabIndex = 6;
            tabPageEventsArchive.Text = "Archiv událostí";
            tabPageEventsArchive.UseVisualStyleBackColor = true;
            // 
            // panelArchiveStatisticsReadingData
            // 
            panelArchiveStatisticsReadingData.Controls.Add(progressBarArchiveStatisticsReadingData);
            panelArchiveStatisticsReadingData.Controls.Add(labelArchiveReadingStatisticsReadinData);
            panelArchiveStatisticsReadingData.Location = new Point(105, 58);
            panelArchiveStatisticsReadingData.Name = "panelArchiveStatisticsReadingData";
            panelArchiveStatisticsReadingData.Size = new Size(300, 59);
            panelArchiveStatisticsReadingData.TabIndex = 4;
            // 
            // progressBarArchiveStatisticsReadingData
            // 
            progressBarArchiveStatisticsReadingData.Dock = DockStyle.Top;
            progressBarArchiveStatisticsReadingData.Location = new Point(0, 25);
            progressBarArchiveStatisticsReadingData.Name = "progressBarArchiveStatisticsReadingData";
            progressBarArchiveStatisticsReadingData.Size = new Size(300, 23);
            progressBarArchiveStatisticsReadingData.Style = ProgressBarStyle.Marquee;
            progressBarArchiveStatisticsReadingData.TabIndex = 1;
            // 
            // labelArchiveReadingStatisticsReadinData
            // 
            labelArchiveReadingStatisticsReadinData.Dock = DockStyle.Top;
            labelArchiveReadingStatisticsReadinData.Location = new Point(0, 0);
            labelArchiveReadingStatisticsReadinData.Name = "labelArchiveReadingStatisticsReadinData";
            labelArchiveReadingStatisticsReadinData.Size = new Size(300, 25);
            labelArchiveReadingStatisticsReadinData.TabIndex = 0;
            labelArchiveReadingStatisticsReadinData.Text = "Reading data...";
            labelArchiveReadingStatisticsReadinData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // listViewArchiveStatistics
            // 
            listViewArchiveStatistics.BorderStyle = BorderStyle.None;
            listViewArchiveStatistics.Columns.AddRange(new ColumnHeader[] {
                columnHeaderArchiveStatisticsYear,
                columnHeaderArchiveStatisticsMonth,
                columnHeaderEventsCount,
                columnHeaderImagwsCount});
            listViewArchiveStatistics.ContextMenuStrip = contextMenuStrip4;
            listViewArchiveStatistics.Dock = DockStyle.Fill;
            listViewArchiveStatistics.FullRowSelect = true;
            listViewArchiveStatistics.Location = new Point(3, 29);
            listViewArchiveStatistics.Name = "listViewArchiveStatistics";
            listViewArchiveStatistics.Size = new Size(630, 372);
            listViewArchiveStatistics.SmallImageList = imageListAssignedCards;
            listViewArchiveStatistics.TabIndex = 2;
            listViewArchiveStatistics.UseCompatibleStateImageBehavior = false;
            listViewArchiveStatistics.View = View.Details;
            // 
            // columnHeaderArchiveStatisticsYear
            // 
            columnHeaderArchiveStatisticsYear.Text = "System";
            columnHeaderArchiveStatisticsYear.Width = 195;
            // 
            // columnHeaderArchiveStatisticsMonth
            // 
            columnHeaderArchiveStatisticsMonth.Text = "Module";
            columnHeaderArchiveStatisticsMonth.Width = 228;
            // 
            // columnHeaderEventsCount
            // 
            columnHeaderEventsCount.Text = "Assigned";
            columnHeaderEventsCount.Width = 90;
            // 
            // columnHeaderImagwsCount
            // 
            columnHeaderImagwsCount.Text = "Capacity";
            columnHeaderImagwsCount.Width = 90;
            // 
            // panelArchiveDatabaseUpgradeRequired
            // 
            panelArchiveDatabaseUpgradeRequired.BackColor = Color.SteelBlue;
            panelArchiveDatabaseUpgradeRequired.Controls.Add(label6);
            panelArchiveDatabaseUpgradeRequired.Controls.Add(pictureBox2);
            panelArchiveDatabaseUpgradeRequired.Dock = DockStyle.Top;
            panelArchiveDatabaseUpgradeRequired.Location = new Point(3, 3);
            panelArchiveDatabaseUpgradeRequired.Name = "panelArchiveDatabaseUpgradeRequired";
            panelArchiveDatabaseUpgradeRequired.Size = new Size(630, 26);
            panelArchiveDatabaseUpgradeRequired.TabIndex = 3;
            // 
            // label6
            // 
            label6.BackColor = Color.SteelBlue;
            label6.Dock = DockStyle.Top;
            label6.Font = new Font("Segoe UI", 9.75f);
            label6.ForeColor = Color.White;
            label6.Location = new Point(34, 0);
            label6.Name = "label6";
            label6.Size = new Size(596, 26);
            label6.TabIndex = 14;
            label6.Text = "Database upgrade required";
            label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = DockStyle.Left;
            pictureBox2.Image = VallaFen.Properties.Resources.GT_Warning_24;
            pictureBox2.Location = new Point(0, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(34, 26);
            pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            // 
            // timer1
            // 
            timer1.Interval = 250;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            // 
            // button2
            // 
            button2.FlatStyle = FlatStyle.System;
            button2.Location = new Point(559, 448);
            button2.Margin = new Padding(3, 4, 3, 4);
            button2.Name = "button2";
            button2.Size = new Size(93, 34);
            button2.TabIndex = 13;
            button2.Text = "Nápověda";
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // timerAPSServerStatus
            // 
            timerAPSServerStatus.Enabled = true;
            timerAPSServerStatus.Interval = 500;
            timerAPSServerStatus.Tick += new System.EventHandler(timerAPSServerStatus_Tick);
            // 
            // toolTip1
            // 
            toolTip1.IsBalloon = true;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            // 
            // linkLabelCopyProtocolToClipboard
            // 
            linkLabelCopyProtocolToClipboard.ActiveLinkColor = Color.FromArgb(81, 119, 169);
            linkLabelCopyProtocolToClipboard.AutoSize = true;
            linkLabelCopyProtocolToClipboard.LinkColor = Color.FromArgb(53, 79, 112);
            linkLabelCopyProtocolToClipboard.Location = new Point(10, 457);
            linkLabelCopyProtocolToClipboard.Name = "linkLabelCopyProtocolToClipboard";
            linkLabelCopyProtocolToClipboard.Size = new Size(198, 17);
            linkLabelCopyProtocolToClipboard.TabIndex = 14;
            linkLabelCopyProtocolToClipboard.TabStop = true;
            linkLabelCopyProtocolToClipboard.Text = "Zkopírovat protokol do schránky";
            linkLabelCopyProtocolToClipboard.VisitedLinkColor = Color.FromArgb(53, 79, 112);
            linkLabelCopyProtocolToClipboard.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelCopyProtocolToClipboard_LinkClicked);
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // 
            // contextMenuStrip4
            // 
            contextMenuStrip4.Font = new Font("Segoe UI", 9.75f);
            contextMenuStrip4.Items.AddRange(new ToolStripItem[] {
                deleteImagesToolStripMenuItem,
                deleteEventsImagesToolStripMenuItem,
                toolStripMenuItem5,
                refreshToolStripMenuItem});
            contextMenuStrip4.Name = "contextMenuStrip4";
            contextMenuStrip4.Size = new Size(224, 98);
            // 
            // deleteEventsImagesToolStripMenuItem
            // 
            deleteEventsImagesToolStripMenuItem.Name = "deleteEventsImagesToolStripMenuItem";
            deleteEventsImagesToolStripMenuItem.Size = new Size(223, 22);
            deleteEventsImagesToolStripMenuItem.Text = "Delete events && images...";
            deleteEventsImagesToolStripMenuItem.Click += new System.EventHandler(deleteEventsImagesToolStripMenuItem_Click);
            // 
            // deleteImagesToolStripMenuItem
            // 
            deleteImagesToolStripMenuItem.Name = "deleteImagesToolStripMenuItem";
            deleteImagesToolStripMenuItem.Size = new Size(223, 22);
            deleteImagesToolStripMenuItem.Text = "Delete images...";
            deleteImagesToolStripMenuItem.Click += new System.EventHandler(deleteImagesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(220, 6);
            // 
            // refreshToolStripMenuItem
            // 
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.ShortcutKeys = Keys.F5;
            refreshToolStripMenuItem.Size = new Size(223, 22);
            refreshToolStripMenuItem.Text = "Refresh";
            refreshToolStripMenuItem.Click += new System.EventHandler(refreshToolStripMenuItem_Click);
            // 
            // EditSystemPropertiesDlg
            // 
            AcceptButton = OKBtn;
            this.AutoScaleDimensions = new SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(215, 228, 242);
            CancelButton = CancelBtn;
            this.ClientSize = new Size(664, 490);
            this.Controls.Add(linkLabelCopyProtocolToClipboard);
            this.Controls.Add(button2);
            this.Controls.Add(CancelBtn);
            this.Controls.Add(OKBtn);
            this.Controls.Add(tabControl1);
            this.Font = new Font("Segoe UI", 9.75f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "EditSystemPropertiesDlg";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Konfigurace systému";
            Closing += new CancelEventHandler(EditSystemPropertiesDlg_Closing);
            FormClosing += new FormClosingEventHandler(EditSystemPropertiesDlg_FormClosing);
            Load += new System.EventHandler(EditSystemPropertiesDlg_Load);
            Shown += new System.EventHandler(EditSystemPropertiesDlg_Shown);
            tabPage1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel6.ResumeLayout(false);
            panel4.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            panel9.ResumeLayout(false);
            panel8.ResumeLayout(false);
            panel7.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ((ISupportInitialize)pictureBox5).EndInit();
            groupBox5.ResumeLayout(false);
            ((ISupportInitialize)pictureBox4).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)pictureBox3).EndInit();
            tabPage3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            contextMenuStrip2.ResumeLayout(false);
            panel2.ResumeLayout(false);
            contextMenuStrip1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            groupBoxSiteIdentifier.ResumeLayout(false);
            groupBoxSiteIdentifier.PerformLayout();
            groupBoxUserFlags.ResumeLayout(false);
            groupBoxUserFlags.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            tabPage5.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            contextMenuStrip3.ResumeLayout(false);
            panel5.ResumeLayout(false);
            ((ISupportInitialize)cameraPictureBox).EndInit();
            tabPageCardsCount.ResumeLayout(false);
            panelCardsCount.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxCardsCount).EndInit();
            tabPageEventsArchive.ResumeLayout(false);
            panelArchiveStatisticsReadingData.ResumeLayout(false);
            panelArchiveDatabaseUpgradeRequired.ResumeLayout(false);
            ((ISupportInitialize)pictureBox2).EndInit();
            contextMenuStrip4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
