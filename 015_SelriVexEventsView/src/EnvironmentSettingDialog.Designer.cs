namespace SelriVex.EventsView
{
    partial class EnvironmentSettingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnvironmentSettingDialog));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.radioButtonBottom = new System.Windows.Forms.RadioButton();
            this.radioButtonTop = new System.Windows.Forms.RadioButton();
            this.numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.labelEventsSortOrder = new System.Windows.Forms.Label();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.numericUpDownEventsTableLinesCount = new System.Windows.Forms.NumericUpDown();
            this.labelLinesCount = new System.Windows.Forms.Label();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageEnvironment = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonDefaultFontSize = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.buttonDefaultEventsCount = new System.Windows.Forms.Button();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tabPageMicroreader = new System.Windows.Forms.TabPage();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.labelReadCard = new System.Windows.Forms.Label();
            this.checkBoxMicroreaderTest = new System.Windows.Forms.CheckBox();
            this.buttonDefaultIDMicroserverIPPort = new System.Windows.Forms.Button();
            this.textBoxIDMicroserverIPPort = new System.Windows.Forms.TextBox();
            this.buttonDefaultIDMicroserverIPAddress = new System.Windows.Forms.Button();
            this.labelIDMicroserverIPPort = new System.Windows.Forms.Label();
            this.textBoxIDMicroserverIPAddress = new System.Windows.Forms.TextBox();
            this.labelIDMicroserverIPAddress = new System.Windows.Forms.Label();
            this.checkBoxUseMicroreader = new System.Windows.Forms.CheckBox();
            this.pictureBoxMicroreader = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventsTableLinesCount)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageEnvironment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tabPageMicroreader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicroreader)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.buttonHelp);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(8, 207);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(442, 43);
            this.panelBottom.TabIndex = 2;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(272, 8);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(94, 33);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(76, 7);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 33);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(174, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 33);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // radioButtonBottom
            // 
            this.radioButtonBottom.AutoSize = true;
            this.radioButtonBottom.Location = new System.Drawing.Point(342, 138);
            this.radioButtonBottom.Name = "radioButtonBottom";
            this.radioButtonBottom.Size = new System.Drawing.Size(65, 19);
            this.radioButtonBottom.TabIndex = 9;
            this.radioButtonBottom.Text = "Bottom";
            this.radioButtonBottom.UseVisualStyleBackColor = true;
            // 
            // radioButtonTop
            // 
            this.radioButtonTop.AutoSize = true;
            this.radioButtonTop.Checked = true;
            this.radioButtonTop.Location = new System.Drawing.Point(251, 138);
            this.radioButtonTop.Name = "radioButtonTop";
            this.radioButtonTop.Size = new System.Drawing.Size(46, 19);
            this.radioButtonTop.TabIndex = 8;
            this.radioButtonTop.TabStop = true;
            this.radioButtonTop.Text = "Top";
            this.radioButtonTop.UseVisualStyleBackColor = true;
            // 
            // numericUpDownFontSize
            // 
            this.numericUpDownFontSize.DecimalPlaces = 2;
            this.numericUpDownFontSize.Location = new System.Drawing.Point(251, 94);
            this.numericUpDownFontSize.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownFontSize.Name = "numericUpDownFontSize";
            this.numericUpDownFontSize.Size = new System.Drawing.Size(141, 23);
            this.numericUpDownFontSize.TabIndex = 5;
            this.numericUpDownFontSize.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelEventsSortOrder
            // 
            this.labelEventsSortOrder.AutoSize = true;
            this.labelEventsSortOrder.Location = new System.Drawing.Point(48, 140);
            this.labelEventsSortOrder.Name = "labelEventsSortOrder";
            this.labelEventsSortOrder.Size = new System.Drawing.Size(124, 15);
            this.labelEventsSortOrder.TabIndex = 7;
            this.labelEventsSortOrder.Text = "Display new events on";
            // 
            // labelFontSize
            // 
            this.labelFontSize.AutoSize = true;
            this.labelFontSize.Location = new System.Drawing.Point(48, 98);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(117, 15);
            this.labelFontSize.TabIndex = 4;
            this.labelFontSize.Text = "Events table font size";
            // 
            // numericUpDownEventsTableLinesCount
            // 
            this.numericUpDownEventsTableLinesCount.Location = new System.Drawing.Point(251, 53);
            this.numericUpDownEventsTableLinesCount.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownEventsTableLinesCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownEventsTableLinesCount.Name = "numericUpDownEventsTableLinesCount";
            this.numericUpDownEventsTableLinesCount.Size = new System.Drawing.Size(141, 23);
            this.numericUpDownEventsTableLinesCount.TabIndex = 2;
            this.numericUpDownEventsTableLinesCount.Value = new decimal(new int[] { 250, 0, 0, 0 });
            // 
            // labelLinesCount
            // 
            this.labelLinesCount.AutoSize = true;
            this.labelLinesCount.Location = new System.Drawing.Point(48, 57);
            this.labelLinesCount.Name = "labelLinesCount";
            this.labelLinesCount.Size = new System.Drawing.Size(147, 15);
            this.labelLinesCount.TabIndex = 1;
            this.labelLinesCount.Text = "Lines count in events table";
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(48, 17);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(59, 15);
            this.labelLanguage.TabIndex = 0;
            this.labelLanguage.Text = "Language";
            // 
            // comboBoxLanguages
            // 
            this.comboBoxLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguages.FormattingEnabled = true;
            this.comboBoxLanguages.Location = new System.Drawing.Point(251, 13);
            this.comboBoxLanguages.Name = "comboBoxLanguages";
            this.comboBoxLanguages.Size = new System.Drawing.Size(173, 23);
            this.comboBoxLanguages.TabIndex = 0;
            this.comboBoxLanguages.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguages_SelectedIndexChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageEnvironment);
            this.tabControl1.Controls.Add(this.tabPageMicroreader);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(442, 199);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPageEnvironment
            // 
            this.tabPageEnvironment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.tabPageEnvironment.Controls.Add(this.radioButtonBottom);
            this.tabPageEnvironment.Controls.Add(this.pictureBox1);
            this.tabPageEnvironment.Controls.Add(this.buttonDefaultFontSize);
            this.tabPageEnvironment.Controls.Add(this.comboBoxLanguages);
            this.tabPageEnvironment.Controls.Add(this.radioButtonTop);
            this.tabPageEnvironment.Controls.Add(this.labelLanguage);
            this.tabPageEnvironment.Controls.Add(this.numericUpDownFontSize);
            this.tabPageEnvironment.Controls.Add(this.pictureBox2);
            this.tabPageEnvironment.Controls.Add(this.labelEventsSortOrder);
            this.tabPageEnvironment.Controls.Add(this.labelLinesCount);
            this.tabPageEnvironment.Controls.Add(this.labelFontSize);
            this.tabPageEnvironment.Controls.Add(this.numericUpDownEventsTableLinesCount);
            this.tabPageEnvironment.Controls.Add(this.pictureBox3);
            this.tabPageEnvironment.Controls.Add(this.buttonDefaultEventsCount);
            this.tabPageEnvironment.Controls.Add(this.pictureBox4);
            this.tabPageEnvironment.Location = new System.Drawing.Point(4, 24);
            this.tabPageEnvironment.Name = "tabPageEnvironment";
            this.tabPageEnvironment.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnvironment.Size = new System.Drawing.Size(434, 171);
            this.tabPageEnvironment.TabIndex = 0;
            this.tabPageEnvironment.Text = "Environment";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 36);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // buttonDefaultFontSize
            // 
            this.buttonDefaultFontSize.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefaultFontSize.Image")));
            this.buttonDefaultFontSize.Location = new System.Drawing.Point(394, 93);
            this.buttonDefaultFontSize.Name = "buttonDefaultFontSize";
            this.buttonDefaultFontSize.Size = new System.Drawing.Size(30, 24);
            this.buttonDefaultFontSize.TabIndex = 6;
            this.buttonDefaultFontSize.UseVisualStyleBackColor = true;
            this.buttonDefaultFontSize.Click += new System.EventHandler(this.buttonDefaultFontSize_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(6, 46);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(36, 36);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(6, 129);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(36, 36);
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            // 
            // buttonDefaultEventsCount
            // 
            this.buttonDefaultEventsCount.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefaultEventsCount.Image")));
            this.buttonDefaultEventsCount.Location = new System.Drawing.Point(394, 52);
            this.buttonDefaultEventsCount.Name = "buttonDefaultEventsCount";
            this.buttonDefaultEventsCount.Size = new System.Drawing.Size(30, 24);
            this.buttonDefaultEventsCount.TabIndex = 3;
            this.buttonDefaultEventsCount.UseVisualStyleBackColor = true;
            this.buttonDefaultEventsCount.Click += new System.EventHandler(this.buttonDefaultEventsCount_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(6, 87);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(36, 36);
            this.pictureBox4.TabIndex = 15;
            this.pictureBox4.TabStop = false;
            // 
            // tabPageMicroreader
            // 
            this.tabPageMicroreader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.tabPageMicroreader.Controls.Add(this.pictureBox5);
            this.tabPageMicroreader.Controls.Add(this.pictureBox6);
            this.tabPageMicroreader.Controls.Add(this.labelReadCard);
            this.tabPageMicroreader.Controls.Add(this.checkBoxMicroreaderTest);
            this.tabPageMicroreader.Controls.Add(this.buttonDefaultIDMicroserverIPPort);
            this.tabPageMicroreader.Controls.Add(this.textBoxIDMicroserverIPPort);
            this.tabPageMicroreader.Controls.Add(this.buttonDefaultIDMicroserverIPAddress);
            this.tabPageMicroreader.Controls.Add(this.labelIDMicroserverIPPort);
            this.tabPageMicroreader.Controls.Add(this.textBoxIDMicroserverIPAddress);
            this.tabPageMicroreader.Controls.Add(this.labelIDMicroserverIPAddress);
            this.tabPageMicroreader.Controls.Add(this.checkBoxUseMicroreader);
            this.tabPageMicroreader.Controls.Add(this.pictureBoxMicroreader);
            this.tabPageMicroreader.Location = new System.Drawing.Point(4, 24);
            this.tabPageMicroreader.Name = "tabPageMicroreader";
            this.tabPageMicroreader.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMicroreader.Size = new System.Drawing.Size(434, 171);
            this.tabPageMicroreader.TabIndex = 1;
            this.tabPageMicroreader.Text = "Microreader";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::SelriVex.EventsView.Properties.Resources.GT_Alarm_16;
            this.pictureBox5.Location = new System.Drawing.Point(29, 95);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 19;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::SelriVex.EventsView.Properties.Resources.Card_Known_16;
            this.pictureBox6.Location = new System.Drawing.Point(67, 117);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 18;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Visible = false;
            // 
            // labelReadCard
            // 
            this.labelReadCard.AutoSize = true;
            this.labelReadCard.Location = new System.Drawing.Point(89, 117);
            this.labelReadCard.Name = "labelReadCard";
            this.labelReadCard.Size = new System.Drawing.Size(12, 15);
            this.labelReadCard.TabIndex = 17;
            this.labelReadCard.Text = "-";
            // 
            // checkBoxMicroreaderTest
            // 
            this.checkBoxMicroreaderTest.AutoSize = true;
            this.checkBoxMicroreaderTest.Location = new System.Drawing.Point(51, 95);
            this.checkBoxMicroreaderTest.Name = "checkBoxMicroreaderTest";
            this.checkBoxMicroreaderTest.Size = new System.Drawing.Size(48, 19);
            this.checkBoxMicroreaderTest.TabIndex = 16;
            this.checkBoxMicroreaderTest.Text = "Test";
            this.checkBoxMicroreaderTest.UseVisualStyleBackColor = true;
            this.checkBoxMicroreaderTest.CheckedChanged += new System.EventHandler(this.checkBoxMicroreaderTest_CheckedChanged);
            // 
            // buttonDefaultIDMicroserverIPPort
            // 
            this.buttonDefaultIDMicroserverIPPort.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefaultIDMicroserverIPPort.Image")));
            this.buttonDefaultIDMicroserverIPPort.Location = new System.Drawing.Point(395, 61);
            this.buttonDefaultIDMicroserverIPPort.Name = "buttonDefaultIDMicroserverIPPort";
            this.buttonDefaultIDMicroserverIPPort.Size = new System.Drawing.Size(30, 24);
            this.buttonDefaultIDMicroserverIPPort.TabIndex = 8;
            this.buttonDefaultIDMicroserverIPPort.UseVisualStyleBackColor = true;
            this.buttonDefaultIDMicroserverIPPort.Click += new System.EventHandler(this.buttonDefaultIDMicroserverIPPort_Click);
            // 
            // textBoxIDMicroserverIPPort
            // 
            this.textBoxIDMicroserverIPPort.Location = new System.Drawing.Point(226, 62);
            this.textBoxIDMicroserverIPPort.Name = "textBoxIDMicroserverIPPort";
            this.textBoxIDMicroserverIPPort.Size = new System.Drawing.Size(163, 23);
            this.textBoxIDMicroserverIPPort.TabIndex = 7;
            this.textBoxIDMicroserverIPPort.Text = "10777";
            this.textBoxIDMicroserverIPPort.TextChanged += new System.EventHandler(this.textBoxIDMicroserverIPPort_TextChanged);
            // 
            // buttonDefaultIDMicroserverIPAddress
            // 
            this.buttonDefaultIDMicroserverIPAddress.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefaultIDMicroserverIPAddress.Image")));
            this.buttonDefaultIDMicroserverIPAddress.Location = new System.Drawing.Point(395, 32);
            this.buttonDefaultIDMicroserverIPAddress.Name = "buttonDefaultIDMicroserverIPAddress";
            this.buttonDefaultIDMicroserverIPAddress.Size = new System.Drawing.Size(30, 24);
            this.buttonDefaultIDMicroserverIPAddress.TabIndex = 6;
            this.buttonDefaultIDMicroserverIPAddress.UseVisualStyleBackColor = true;
            this.buttonDefaultIDMicroserverIPAddress.Click += new System.EventHandler(this.buttonDefaultIDMicroserverIPAddress_Click);
            // 
            // labelIDMicroserverIPPort
            // 
            this.labelIDMicroserverIPPort.AutoSize = true;
            this.labelIDMicroserverIPPort.Location = new System.Drawing.Point(48, 65);
            this.labelIDMicroserverIPPort.Name = "labelIDMicroserverIPPort";
            this.labelIDMicroserverIPPort.Size = new System.Drawing.Size(124, 15);
            this.labelIDMicroserverIPPort.TabIndex = 5;
            this.labelIDMicroserverIPPort.Text = "ID Microserver IP port:";
            // 
            // textBoxIDMicroserverIPAddress
            // 
            this.textBoxIDMicroserverIPAddress.Location = new System.Drawing.Point(226, 33);
            this.textBoxIDMicroserverIPAddress.Name = "textBoxIDMicroserverIPAddress";
            this.textBoxIDMicroserverIPAddress.Size = new System.Drawing.Size(163, 23);
            this.textBoxIDMicroserverIPAddress.TabIndex = 4;
            this.textBoxIDMicroserverIPAddress.Text = "127.0.0.1";
            this.textBoxIDMicroserverIPAddress.TextChanged += new System.EventHandler(this.textBoxIDMicroserverIPAddress_TextChanged);
            // 
            // labelIDMicroserverIPAddress
            // 
            this.labelIDMicroserverIPAddress.AutoSize = true;
            this.labelIDMicroserverIPAddress.Location = new System.Drawing.Point(48, 37);
            this.labelIDMicroserverIPAddress.Name = "labelIDMicroserverIPAddress";
            this.labelIDMicroserverIPAddress.Size = new System.Drawing.Size(142, 15);
            this.labelIDMicroserverIPAddress.TabIndex = 3;
            this.labelIDMicroserverIPAddress.Text = "ID Microserver IP address:";
            // 
            // checkBoxUseMicroreader
            // 
            this.checkBoxUseMicroreader.AutoSize = true;
            this.checkBoxUseMicroreader.Location = new System.Drawing.Point(6, 12);
            this.checkBoxUseMicroreader.Name = "checkBoxUseMicroreader";
            this.checkBoxUseMicroreader.Size = new System.Drawing.Size(112, 19);
            this.checkBoxUseMicroreader.TabIndex = 2;
            this.checkBoxUseMicroreader.Text = "Use microreader";
            this.checkBoxUseMicroreader.UseVisualStyleBackColor = true;
            this.checkBoxUseMicroreader.CheckedChanged += new System.EventHandler(this.checkBoxUseMicroreader_CheckedChanged);
            // 
            // pictureBoxMicroreader
            // 
            this.pictureBoxMicroreader.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMicroreader.Image")));
            this.pictureBoxMicroreader.Location = new System.Drawing.Point(6, 37);
            this.pictureBoxMicroreader.Name = "pictureBoxMicroreader";
            this.pictureBoxMicroreader.Size = new System.Drawing.Size(36, 36);
            this.pictureBoxMicroreader.TabIndex = 1;
            this.pictureBoxMicroreader.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 2500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EnvironmentSettingDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(458, 258);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentSettingDialog";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Environment setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnvironmentSettingDialog_FormClosing);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEventsTableLinesCount)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageEnvironment.ResumeLayout(false);
            this.tabPageEnvironment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tabPageMicroreader.ResumeLayout(false);
            this.tabPageMicroreader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicroreader)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonDefaultEventsCount;
        private System.Windows.Forms.NumericUpDown numericUpDownEventsTableLinesCount;
        private System.Windows.Forms.Label labelLinesCount;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguages;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDefaultFontSize;
        private System.Windows.Forms.NumericUpDown numericUpDownFontSize;
        private System.Windows.Forms.Label labelFontSize;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.RadioButton radioButtonBottom;
        private System.Windows.Forms.RadioButton radioButtonTop;
        private System.Windows.Forms.Label labelEventsSortOrder;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageEnvironment;
        private System.Windows.Forms.TabPage tabPageMicroreader;
        private System.Windows.Forms.PictureBox pictureBoxMicroreader;
        private System.Windows.Forms.CheckBox checkBoxUseMicroreader;
        private System.Windows.Forms.Label labelIDMicroserverIPAddress;
        private System.Windows.Forms.TextBox textBoxIDMicroserverIPAddress;
        private System.Windows.Forms.Label labelIDMicroserverIPPort;
        private System.Windows.Forms.Button buttonDefaultIDMicroserverIPAddress;
        private System.Windows.Forms.TextBox textBoxIDMicroserverIPPort;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label labelReadCard;
        private System.Windows.Forms.CheckBox checkBoxMicroreaderTest;
        private System.Windows.Forms.Button buttonDefaultIDMicroserverIPPort;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox5;
    }
}
