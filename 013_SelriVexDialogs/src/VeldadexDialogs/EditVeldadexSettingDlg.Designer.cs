namespace SelriVex.Dialogs.VeldadexDialogs
{
	partial class EditVeldadexSettingDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditVeldadexSettingDlg));
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelControlButtons = new System.Windows.Forms.Panel();
			this.panelControlButtonsRight = new System.Windows.Forms.Panel();
			this.panelMainContent = new System.Windows.Forms.Panel();
			this.tabControlVeldadexSetting = new System.Windows.Forms.TabControl();
			this.tabPageVeldadexBuildings = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dataGridViewBuildings = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AreasCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.buttonAddBuilding = new System.Windows.Forms.Button();
			this.buttonRefreshBuilding = new System.Windows.Forms.Button();
			this.buttonEditBuilding = new System.Windows.Forms.Button();
			this.buttonRemoveBuilding = new System.Windows.Forms.Button();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxSelectedBuilding = new System.Windows.Forms.ComboBox();
			this.panelAllRulesContainer = new System.Windows.Forms.Panel();
			this.dataGridViewRules = new System.Windows.Forms.DataGridView();
			this.panelButtonsContainer = new System.Windows.Forms.Panel();
			this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
			this.buttonNewRule = new System.Windows.Forms.Button();
			this.buttonEditRule = new System.Windows.Forms.Button();
			this.buttonDeleteRule = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.numericUpDownMaximalRequestDelay = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SourceAreaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Destination = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Direction = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelControlButtons.SuspendLayout();
			this.panelControlButtonsRight.SuspendLayout();
			this.panelMainContent.SuspendLayout();
			this.tabControlVeldadexSetting.SuspendLayout();
			this.tabPageVeldadexBuildings.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewBuildings)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panelAllRulesContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRules)).BeginInit();
			this.panelButtonsContainer.SuspendLayout();
			this.panelBottomButtonsContainer.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximalRequestDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(235, 3);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(94, 37);
			this.buttonHelp.TabIndex = 8;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(35, 3);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(94, 37);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(135, 3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(94, 37);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panelControlButtons
			// 
			this.panelControlButtons.Controls.Add(this.panelControlButtonsRight);
			this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControlButtons.Location = new System.Drawing.Point(0, 457);
			this.panelControlButtons.Name = "panelControlButtons";
			this.panelControlButtons.Size = new System.Drawing.Size(579, 46);
			this.panelControlButtons.TabIndex = 9;
			// 
			// panelControlButtonsRight
			// 
			this.panelControlButtonsRight.Controls.Add(this.buttonOK);
			this.panelControlButtonsRight.Controls.Add(this.buttonCancel);
			this.panelControlButtonsRight.Controls.Add(this.buttonHelp);
			this.panelControlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControlButtonsRight.Location = new System.Drawing.Point(203, 0);
			this.panelControlButtonsRight.Name = "panelControlButtonsRight";
			this.panelControlButtonsRight.Size = new System.Drawing.Size(376, 46);
			this.panelControlButtonsRight.TabIndex = 9;
			// 
			// panelMainContent
			// 
			this.panelMainContent.Controls.Add(this.tabControlVeldadexSetting);
			this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMainContent.Location = new System.Drawing.Point(0, 0);
			this.panelMainContent.Name = "panelMainContent";
			this.panelMainContent.Size = new System.Drawing.Size(579, 457);
			this.panelMainContent.TabIndex = 10;
			// 
			// tabControlVeldadexSetting
			// 
			this.tabControlVeldadexSetting.Controls.Add(this.tabPageVeldadexBuildings);
			this.tabControlVeldadexSetting.Controls.Add(this.tabPage1);
			this.tabControlVeldadexSetting.Controls.Add(this.tabPage2);
			this.tabControlVeldadexSetting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlVeldadexSetting.Location = new System.Drawing.Point(0, 0);
			this.tabControlVeldadexSetting.Name = "tabControlVeldadexSetting";
			this.tabControlVeldadexSetting.SelectedIndex = 0;
			this.tabControlVeldadexSetting.Size = new System.Drawing.Size(579, 457);
			this.tabControlVeldadexSetting.TabIndex = 0;
			// 
			// tabPageVeldadexBuildings
			// 
			this.tabPageVeldadexBuildings.Controls.Add(this.panel2);
			this.tabPageVeldadexBuildings.Location = new System.Drawing.Point(4, 26);
			this.tabPageVeldadexBuildings.Name = "tabPageVeldadexBuildings";
			this.tabPageVeldadexBuildings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageVeldadexBuildings.Size = new System.Drawing.Size(571, 427);
			this.tabPageVeldadexBuildings.TabIndex = 3;
			this.tabPageVeldadexBuildings.Text = "Buildings new";
			this.tabPageVeldadexBuildings.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridViewBuildings);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(565, 421);
			this.panel2.TabIndex = 20;
			// 
			// dataGridViewBuildings
			// 
			this.dataGridViewBuildings.AllowUserToAddRows = false;
			this.dataGridViewBuildings.AllowUserToDeleteRows = false;
			this.dataGridViewBuildings.AllowUserToResizeColumns = false;
			this.dataGridViewBuildings.AllowUserToResizeRows = false;
			this.dataGridViewBuildings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewBuildings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1,
			this.AreasCount,
			this.dataGridViewTextBoxColumn2});
			this.dataGridViewBuildings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewBuildings.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewBuildings.Margin = new System.Windows.Forms.Padding(10);
			this.dataGridViewBuildings.Name = "dataGridViewBuildings";
			this.dataGridViewBuildings.RowHeadersVisible = false;
			this.dataGridViewBuildings.RowTemplate.Height = 34;
			this.dataGridViewBuildings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewBuildings.Size = new System.Drawing.Size(523, 421);
			this.dataGridViewBuildings.TabIndex = 17;
			this.dataGridViewBuildings.SelectionChanged += new System.EventHandler(this.dataGridViewBuildings_SelectionChanged);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
			this.dataGridViewTextBoxColumn1.HeaderText = "Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn1.Width = 180;
			// 
			// AreasCount
			// 
			this.AreasCount.DataPropertyName = "AreasCount";
			this.AreasCount.HeaderText = "Areas count";
			this.AreasCount.Name = "AreasCount";
			this.AreasCount.ReadOnly = true;
			this.AreasCount.Width = 120;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.DataPropertyName = "VeldadexBuildingId";
			this.dataGridViewTextBoxColumn2.HeaderText = "VeldadexId";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn2.Width = 200;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(523, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(42, 421);
			this.panel3.TabIndex = 19;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.buttonAddBuilding);
			this.panel4.Controls.Add(this.buttonRefreshBuilding);
			this.panel4.Controls.Add(this.buttonEditBuilding);
			this.panel4.Controls.Add(this.buttonRemoveBuilding);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 291);
			this.panel4.Name = "panel4";
			this.panel4.Padding = new System.Windows.Forms.Padding(4);
			this.panel4.Size = new System.Drawing.Size(42, 130);
			this.panel4.TabIndex = 0;
			// 
			// buttonAddBuilding
			// 
			this.buttonAddBuilding.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonAddBuilding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonAddBuilding.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
			this.buttonAddBuilding.Location = new System.Drawing.Point(4, 6);
			this.buttonAddBuilding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonAddBuilding.Name = "buttonAddBuilding";
			this.buttonAddBuilding.Size = new System.Drawing.Size(34, 30);
			this.buttonAddBuilding.TabIndex = 5;
			this.buttonAddBuilding.UseVisualStyleBackColor = false;
			this.buttonAddBuilding.Click += new System.EventHandler(this.buttonAddBuilding_Click);
			// 
			// buttonRefreshBuilding
			// 
			this.buttonRefreshBuilding.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonRefreshBuilding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonRefreshBuilding.Enabled = false;
			this.buttonRefreshBuilding.Image = global::SelriVex.Dialogs.Properties.Resources.refresh;
			this.buttonRefreshBuilding.Location = new System.Drawing.Point(4, 36);
			this.buttonRefreshBuilding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonRefreshBuilding.Name = "buttonRefreshBuilding";
			this.buttonRefreshBuilding.Size = new System.Drawing.Size(34, 30);
			this.buttonRefreshBuilding.TabIndex = 8;
			this.buttonRefreshBuilding.UseVisualStyleBackColor = false;
			this.buttonRefreshBuilding.Click += new System.EventHandler(this.buttonRefreshBuilding_Click);
			// 
			// buttonEditBuilding
			// 
			this.buttonEditBuilding.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonEditBuilding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonEditBuilding.Enabled = false;
			this.buttonEditBuilding.Image = global::SelriVex.Dialogs.Properties.Resources.item_edit_16;
			this.buttonEditBuilding.Location = new System.Drawing.Point(4, 66);
			this.buttonEditBuilding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonEditBuilding.Name = "buttonEditBuilding";
			this.buttonEditBuilding.Size = new System.Drawing.Size(34, 30);
			this.buttonEditBuilding.TabIndex = 6;
			this.buttonEditBuilding.UseVisualStyleBackColor = false;
			this.buttonEditBuilding.Click += new System.EventHandler(this.buttonEditBuilding_Click);
			// 
			// buttonRemoveBuilding
			// 
			this.buttonRemoveBuilding.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonRemoveBuilding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonRemoveBuilding.Enabled = false;
			this.buttonRemoveBuilding.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
			this.buttonRemoveBuilding.Location = new System.Drawing.Point(4, 96);
			this.buttonRemoveBuilding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonRemoveBuilding.Name = "buttonRemoveBuilding";
			this.buttonRemoveBuilding.Size = new System.Drawing.Size(34, 30);
			this.buttonRemoveBuilding.TabIndex = 7;
			this.buttonRemoveBuilding.UseVisualStyleBackColor = false;
			this.buttonRemoveBuilding.Click += new System.EventHandler(this.buttonRemoveBuilding_Click);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.comboBoxSelectedBuilding);
			this.tabPage1.Controls.Add(this.panelAllRulesContainer);
			this.tabPage1.Location = new System.Drawing.Point(4, 26);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(571, 427);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "Rules";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 17);
			this.label1.TabIndex = 21;
			this.label1.Text = "Building";
			// 
			// comboBoxSelectedBuilding
			// 
			this.comboBoxSelectedBuilding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxSelectedBuilding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSelectedBuilding.FormattingEnabled = true;
			this.comboBoxSelectedBuilding.Location = new System.Drawing.Point(83, 10);
			this.comboBoxSelectedBuilding.Name = "comboBoxSelectedBuilding";
			this.comboBoxSelectedBuilding.Size = new System.Drawing.Size(480, 25);
			this.comboBoxSelectedBuilding.TabIndex = 20;
			this.comboBoxSelectedBuilding.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectedBuilding_SelectedIndexChanged);
			// 
			// panelAllRulesContainer
			// 
			this.panelAllRulesContainer.Controls.Add(this.dataGridViewRules);
			this.panelAllRulesContainer.Controls.Add(this.panelButtonsContainer);
			this.panelAllRulesContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelAllRulesContainer.Location = new System.Drawing.Point(0, 58);
			this.panelAllRulesContainer.Name = "panelAllRulesContainer";
			this.panelAllRulesContainer.Size = new System.Drawing.Size(571, 369);
			this.panelAllRulesContainer.TabIndex = 19;
			// 
			// dataGridViewRules
			// 
			this.dataGridViewRules.AllowUserToAddRows = false;
			this.dataGridViewRules.AllowUserToDeleteRows = false;
			this.dataGridViewRules.AllowUserToResizeColumns = false;
			this.dataGridViewRules.AllowUserToResizeRows = false;
			this.dataGridViewRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnName,
			this.SourceAreaId,
			this.Destination,
			this.Direction});
			this.dataGridViewRules.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewRules.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewRules.Margin = new System.Windows.Forms.Padding(10);
			this.dataGridViewRules.Name = "dataGridViewRules";
			this.dataGridViewRules.RowHeadersVisible = false;
			this.dataGridViewRules.RowTemplate.Height = 34;
			this.dataGridViewRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewRules.Size = new System.Drawing.Size(529, 369);
			this.dataGridViewRules.TabIndex = 17;
			this.dataGridViewRules.SelectionChanged += new System.EventHandler(this.dataGridViewRules_SelectionChanged);
			// 
			// panelButtonsContainer
			// 
			this.panelButtonsContainer.Controls.Add(this.panelBottomButtonsContainer);
			this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsContainer.Location = new System.Drawing.Point(529, 0);
			this.panelButtonsContainer.Name = "panelButtonsContainer";
			this.panelButtonsContainer.Size = new System.Drawing.Size(42, 369);
			this.panelButtonsContainer.TabIndex = 19;
			// 
			// panelBottomButtonsContainer
			// 
			this.panelBottomButtonsContainer.Controls.Add(this.buttonNewRule);
			this.panelBottomButtonsContainer.Controls.Add(this.buttonEditRule);
			this.panelBottomButtonsContainer.Controls.Add(this.buttonDeleteRule);
			this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 239);
			this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
			this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
			this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 130);
			this.panelBottomButtonsContainer.TabIndex = 0;
			// 
			// buttonNewRule
			// 
			this.buttonNewRule.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonNewRule.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonNewRule.Enabled = false;
			this.buttonNewRule.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
			this.buttonNewRule.Location = new System.Drawing.Point(4, 36);
			this.buttonNewRule.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonNewRule.Name = "buttonNewRule";
			this.buttonNewRule.Size = new System.Drawing.Size(34, 30);
			this.buttonNewRule.TabIndex = 5;
			this.buttonNewRule.UseVisualStyleBackColor = false;
			this.buttonNewRule.Click += new System.EventHandler(this.buttonNewRule_Click);
			// 
			// buttonEditRule
			// 
			this.buttonEditRule.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonEditRule.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonEditRule.Enabled = false;
			this.buttonEditRule.Image = global::SelriVex.Dialogs.Properties.Resources.item_edit_16;
			this.buttonEditRule.Location = new System.Drawing.Point(4, 66);
			this.buttonEditRule.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonEditRule.Name = "buttonEditRule";
			this.buttonEditRule.Size = new System.Drawing.Size(34, 30);
			this.buttonEditRule.TabIndex = 6;
			this.buttonEditRule.UseVisualStyleBackColor = false;
			this.buttonEditRule.Click += new System.EventHandler(this.buttonEditRule_Click);
			// 
			// buttonDeleteRule
			// 
			this.buttonDeleteRule.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonDeleteRule.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonDeleteRule.Enabled = false;
			this.buttonDeleteRule.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
			this.buttonDeleteRule.Location = new System.Drawing.Point(4, 96);
			this.buttonDeleteRule.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonDeleteRule.Name = "buttonDeleteRule";
			this.buttonDeleteRule.Size = new System.Drawing.Size(34, 30);
			this.buttonDeleteRule.TabIndex = 7;
			this.buttonDeleteRule.UseVisualStyleBackColor = false;
			this.buttonDeleteRule.Click += new System.EventHandler(this.buttonDeleteRule_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.numericUpDownMaximalRequestDelay);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Location = new System.Drawing.Point(4, 26);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(571, 427);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "Settings";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// numericUpDownMaximalRequestDelay
			// 
			this.numericUpDownMaximalRequestDelay.Location = new System.Drawing.Point(231, 11);
			this.numericUpDownMaximalRequestDelay.Maximum = new decimal(new int[] {
			20,
			0,
			0,
			0});
			this.numericUpDownMaximalRequestDelay.Name = "numericUpDownMaximalRequestDelay";
			this.numericUpDownMaximalRequestDelay.Size = new System.Drawing.Size(75, 25);
			this.numericUpDownMaximalRequestDelay.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(217, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "Maximal request delay (in seconds):";
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// columnName
			// 
			this.columnName.DataPropertyName = "Name";
			this.columnName.HeaderText = "Name";
			this.columnName.Name = "columnName";
			this.columnName.ReadOnly = true;
			this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnName.Width = 150;
			// 
			// SourceAreaId
			// 
			this.SourceAreaId.DataPropertyName = "SourceAreaString";
			this.SourceAreaId.HeaderText = "Source";
			this.SourceAreaId.Name = "SourceAreaId";
			this.SourceAreaId.ReadOnly = true;
			this.SourceAreaId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.SourceAreaId.Width = 130;
			// 
			// Destination
			// 
			this.Destination.DataPropertyName = "DestinationAreaString";
			this.Destination.HeaderText = "Destination";
			this.Destination.Name = "Destination";
			this.Destination.ReadOnly = true;
			this.Destination.Width = 130;
			// 
			// Direction
			// 
			this.Direction.DataPropertyName = "DirectionString";
			this.Direction.HeaderText = "Direction";
			this.Direction.Name = "Direction";
			this.Direction.ReadOnly = true;
			this.Direction.Width = 80;
			// 
			// EditVeldadexSettingDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(579, 503);
			this.Controls.Add(this.panelMainContent);
			this.Controls.Add(this.panelControlButtons);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(397, 476);
			this.Name = "EditVeldadexSettingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "VELDADEX API settings";
			this.panelControlButtons.ResumeLayout(false);
			this.panelControlButtonsRight.ResumeLayout(false);
			this.panelMainContent.ResumeLayout(false);
			this.tabControlVeldadexSetting.ResumeLayout(false);
			this.tabPageVeldadexBuildings.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewBuildings)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.panelAllRulesContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRules)).EndInit();
			this.panelButtonsContainer.ResumeLayout(false);
			this.panelBottomButtonsContainer.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximalRequestDelay)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelControlButtons;
		private System.Windows.Forms.Panel panelMainContent;
		private System.Windows.Forms.Panel panelControlButtonsRight;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.TabControl tabControlVeldadexSetting;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Panel panelAllRulesContainer;
		private System.Windows.Forms.Panel panelButtonsContainer;
		private System.Windows.Forms.Panel panelBottomButtonsContainer;
		private System.Windows.Forms.Button buttonNewRule;
		private System.Windows.Forms.Button buttonEditRule;
		private System.Windows.Forms.Button buttonDeleteRule;
		private System.Windows.Forms.DataGridView dataGridViewRules;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxSelectedBuilding;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.NumericUpDown numericUpDownMaximalRequestDelay;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage tabPageVeldadexBuildings;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button buttonAddBuilding;
		private System.Windows.Forms.Button buttonEditBuilding;
		private System.Windows.Forms.Button buttonRemoveBuilding;
		private System.Windows.Forms.DataGridView dataGridViewBuildings;
		private System.Windows.Forms.Button buttonRefreshBuilding;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn AreasCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn SourceAreaId;
		private System.Windows.Forms.DataGridViewTextBoxColumn Destination;
		private System.Windows.Forms.DataGridViewTextBoxColumn Direction;
	}
}
