namespace SelriVex.Dialogs
{
  partial class CollectIDsDialog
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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectIDsDialog));
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.panelBottom = new System.Windows.Forms.Panel();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.panelContainer = new System.Windows.Forms.Panel();
      this.panelOptions = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.dataGridViewCollectedIDs = new System.Windows.Forms.DataGridView();
      this.ColumnStatusImage = new System.Windows.Forms.DataGridViewImageColumn();
      this.ColumnCardId = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.panel20 = new System.Windows.Forms.Panel();
      this.buttonUp = new System.Windows.Forms.Button();
      this.buttonDown = new System.Windows.Forms.Button();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.labelCollect = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel5 = new System.Windows.Forms.Panel();
      this.panel12 = new System.Windows.Forms.Panel();
      this.linkLabelFolder = new System.Windows.Forms.LinkLabel();
      this.panel15 = new System.Windows.Forms.Panel();
      this.labelDescriptionExample = new System.Windows.Forms.Label();
      this.panel13 = new System.Windows.Forms.Panel();
      this.numericUpDownStartIndex = new System.Windows.Forms.NumericUpDown();
      this.panel14 = new System.Windows.Forms.Panel();
      this.textBoxDescriptionPattern = new System.Windows.Forms.TextBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.buttonDefaultDescriptionPattern = new System.Windows.Forms.Button();
      this.panel11 = new System.Windows.Forms.Panel();
      this.checkBoxCreatePersonalCards = new System.Windows.Forms.CheckBox();
      this.labelExample = new System.Windows.Forms.Label();
      this.labelDescriptionPattern = new System.Windows.Forms.Label();
      this.labelStartIndex = new System.Windows.Forms.Label();
      this.SpecifyDescriptionOptions = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
      this.panelBottom.SuspendLayout();
      this.panelButtons.SuspendLayout();
      this.panelContainer.SuspendLayout();
      this.panelOptions.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCollectedIDs)).BeginInit();
      this.panel20.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel5.SuspendLayout();
      this.panel12.SuspendLayout();
      this.panel15.SuspendLayout();
      this.panel13.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartIndex)).BeginInit();
      this.panel14.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel11.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(3, 7);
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
      this.buttonCancel.Location = new System.Drawing.Point(104, 7);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(94, 33);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonHelp
      // 
      this.buttonHelp.Location = new System.Drawing.Point(205, 7);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(94, 33);
      this.buttonHelp.TabIndex = 2;
      this.buttonHelp.Text = "Help";
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // panelBottom
      // 
      this.panelBottom.BackColor = System.Drawing.Color.Transparent;
      this.panelBottom.Controls.Add(this.panelButtons);
      this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelBottom.Location = new System.Drawing.Point(8, 421);
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Size = new System.Drawing.Size(564, 43);
      this.panelBottom.TabIndex = 1;
      // 
      // panelButtons
      // 
      this.panelButtons.Controls.Add(this.buttonOK);
      this.panelButtons.Controls.Add(this.buttonHelp);
      this.panelButtons.Controls.Add(this.buttonCancel);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelButtons.Location = new System.Drawing.Point(262, 0);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(302, 43);
      this.panelButtons.TabIndex = 0;
      // 
      // panelContainer
      // 
      this.panelContainer.AutoScroll = true;
      this.panelContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
      this.panelContainer.Controls.Add(this.panelOptions);
      this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelContainer.Location = new System.Drawing.Point(8, 8);
      this.panelContainer.Name = "panelContainer";
      this.panelContainer.Size = new System.Drawing.Size(564, 413);
      this.panelContainer.TabIndex = 0;
      // 
      // panelOptions
      // 
      this.panelOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
      this.panelOptions.Controls.Add(this.panel3);
      this.panelOptions.Controls.Add(this.labelCollect);
      this.panelOptions.Controls.Add(this.panel2);
      this.panelOptions.Controls.Add(this.SpecifyDescriptionOptions);
      this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelOptions.Location = new System.Drawing.Point(0, 0);
      this.panelOptions.Name = "panelOptions";
      this.panelOptions.Size = new System.Drawing.Size(564, 413);
      this.panelOptions.TabIndex = 0;
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
      this.panel3.Controls.Add(this.dataGridViewCollectedIDs);
      this.panel3.Controls.Add(this.panel20);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 159);
      this.panel3.Name = "panel3";
      this.panel3.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.panel3.Size = new System.Drawing.Size(564, 254);
      this.panel3.TabIndex = 3;
      // 
      // dataGridViewCollectedIDs
      // 
      this.dataGridViewCollectedIDs.AllowUserToAddRows = false;
      this.dataGridViewCollectedIDs.AllowUserToDeleteRows = false;
      this.dataGridViewCollectedIDs.AllowUserToResizeRows = false;
      this.dataGridViewCollectedIDs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridViewCollectedIDs.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
      this.dataGridViewCollectedIDs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewCollectedIDs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnStatusImage,
            this.ColumnCardId,
            this.ColumnDescription,
            this.ColumnStatus});
      this.dataGridViewCollectedIDs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewCollectedIDs.Location = new System.Drawing.Point(12, 0);
      this.dataGridViewCollectedIDs.Name = "dataGridViewCollectedIDs";
      this.dataGridViewCollectedIDs.ReadOnly = true;
      this.dataGridViewCollectedIDs.RowHeadersVisible = false;
      this.dataGridViewCollectedIDs.RowTemplate.Height = 24;
      this.dataGridViewCollectedIDs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewCollectedIDs.Size = new System.Drawing.Size(462, 254);
      this.dataGridViewCollectedIDs.TabIndex = 0;
      this.dataGridViewCollectedIDs.SelectionChanged += new System.EventHandler(this.dataGridViewCollectedIDs_SelectionChanged);
      // 
      // ColumnStatusImage
      // 
      this.ColumnStatusImage.DataPropertyName = "StatusImage";
      this.ColumnStatusImage.HeaderText = "S";
      this.ColumnStatusImage.Name = "ColumnStatusImage";
      this.ColumnStatusImage.ReadOnly = true;
      this.ColumnStatusImage.Width = 21;
      // 
      // ColumnCardId
      // 
      this.ColumnCardId.DataPropertyName = "UidString";
      this.ColumnCardId.HeaderText = "Card ID";
      this.ColumnCardId.Name = "ColumnCardId";
      this.ColumnCardId.ReadOnly = true;
      this.ColumnCardId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.ColumnCardId.Width = 58;
      // 
      // ColumnDescription
      // 
      this.ColumnDescription.DataPropertyName = "Description";
      this.ColumnDescription.HeaderText = "Description";
      this.ColumnDescription.Name = "ColumnDescription";
      this.ColumnDescription.ReadOnly = true;
      this.ColumnDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.ColumnDescription.Width = 80;
      // 
      // ColumnStatus
      // 
      this.ColumnStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ColumnStatus.DataPropertyName = "StatusDescription";
      this.ColumnStatus.HeaderText = "Status";
      this.ColumnStatus.Name = "ColumnStatus";
      this.ColumnStatus.ReadOnly = true;
      this.ColumnStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // panel20
      // 
      this.panel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
      this.panel20.Controls.Add(this.buttonUp);
      this.panel20.Controls.Add(this.buttonDown);
      this.panel20.Controls.Add(this.buttonDelete);
      this.panel20.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel20.Location = new System.Drawing.Point(474, 0);
      this.panel20.Name = "panel20";
      this.panel20.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.panel20.Size = new System.Drawing.Size(90, 254);
      this.panel20.TabIndex = 5;
      // 
      // buttonUp
      // 
      this.buttonUp.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.buttonUp.Image = global::SelriVex.Dialogs.Properties.Resources.GT_Up_24;
      this.buttonUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonUp.Location = new System.Drawing.Point(2, 155);
      this.buttonUp.Name = "buttonUp";
      this.buttonUp.Size = new System.Drawing.Size(86, 33);
      this.buttonUp.TabIndex = 1;
      this.buttonUp.Text = "Up";
      this.buttonUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonUp.UseVisualStyleBackColor = true;
      this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
      // 
      // buttonDown
      // 
      this.buttonDown.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.buttonDown.Image = global::SelriVex.Dialogs.Properties.Resources.GT_Down_24;
      this.buttonDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonDown.Location = new System.Drawing.Point(2, 188);
      this.buttonDown.Name = "buttonDown";
      this.buttonDown.Size = new System.Drawing.Size(86, 33);
      this.buttonDown.TabIndex = 2;
      this.buttonDown.Text = "Down";
      this.buttonDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonDown.UseVisualStyleBackColor = true;
      this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
      this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonDelete.Location = new System.Drawing.Point(2, 221);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(86, 33);
      this.buttonDelete.TabIndex = 3;
      this.buttonDelete.Text = "Delete";
      this.buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonDelete.UseVisualStyleBackColor = true;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // labelCollect
      // 
      this.labelCollect.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelCollect.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labelCollect.ForeColor = System.Drawing.Color.DarkSlateGray;
      this.labelCollect.Location = new System.Drawing.Point(0, 136);
      this.labelCollect.Name = "labelCollect";
      this.labelCollect.Size = new System.Drawing.Size(564, 23);
      this.labelCollect.TabIndex = 2;
      this.labelCollect.Text = "2. Collect";
      this.labelCollect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.panel5);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 23);
      this.panel2.Name = "panel2";
      this.panel2.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
      this.panel2.Size = new System.Drawing.Size(564, 113);
      this.panel2.TabIndex = 2;
      // 
      // panel5
      // 
      this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
      this.panel5.Controls.Add(this.panel12);
      this.panel5.Controls.Add(this.panel11);
      this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel5.Location = new System.Drawing.Point(12, 0);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(552, 113);
      this.panel5.TabIndex = 0;
      // 
      // panel12
      // 
      this.panel12.Controls.Add(this.linkLabelFolder);
      this.panel12.Controls.Add(this.panel15);
      this.panel12.Controls.Add(this.panel13);
      this.panel12.Controls.Add(this.panel14);
      this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel12.Location = new System.Drawing.Point(229, 0);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(323, 113);
      this.panel12.TabIndex = 0;
      // 
      // linkLabelFolder
      // 
      this.linkLabelFolder.ActiveLinkColor = System.Drawing.Color.SteelBlue;
      this.linkLabelFolder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkLabelFolder.LinkColor = System.Drawing.Color.DarkSlateGray;
      this.linkLabelFolder.Location = new System.Drawing.Point(0, 84);
      this.linkLabelFolder.Name = "linkLabelFolder";
      this.linkLabelFolder.Size = new System.Drawing.Size(323, 29);
      this.linkLabelFolder.TabIndex = 4;
      this.linkLabelFolder.TabStop = true;
      this.linkLabelFolder.Text = "Not selected";
      this.linkLabelFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.linkLabelFolder.VisitedLinkColor = System.Drawing.Color.DarkSlateGray;
      this.linkLabelFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFolder_LinkClicked);
      // 
      // panel15
      // 
      this.panel15.Controls.Add(this.labelDescriptionExample);
      this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel15.Location = new System.Drawing.Point(0, 56);
      this.panel15.Name = "panel15";
      this.panel15.Padding = new System.Windows.Forms.Padding(1, 2, 2, 2);
      this.panel15.Size = new System.Drawing.Size(323, 28);
      this.panel15.TabIndex = 3;
      // 
      // labelDescriptionExample
      // 
      this.labelDescriptionExample.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(166)))));
      this.labelDescriptionExample.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelDescriptionExample.Location = new System.Drawing.Point(1, 2);
      this.labelDescriptionExample.Name = "labelDescriptionExample";
      this.labelDescriptionExample.Size = new System.Drawing.Size(320, 24);
      this.labelDescriptionExample.TabIndex = 0;
      this.labelDescriptionExample.Text = "Description example";
      this.labelDescriptionExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel13
      // 
      this.panel13.Controls.Add(this.numericUpDownStartIndex);
      this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel13.Location = new System.Drawing.Point(0, 28);
      this.panel13.Name = "panel13";
      this.panel13.Padding = new System.Windows.Forms.Padding(1, 2, 2, 0);
      this.panel13.Size = new System.Drawing.Size(323, 28);
      this.panel13.TabIndex = 2;
      // 
      // numericUpDownStartIndex
      // 
      this.numericUpDownStartIndex.Dock = System.Windows.Forms.DockStyle.Fill;
      this.numericUpDownStartIndex.Location = new System.Drawing.Point(1, 2);
      this.numericUpDownStartIndex.Name = "numericUpDownStartIndex";
      this.numericUpDownStartIndex.Size = new System.Drawing.Size(320, 25);
      this.numericUpDownStartIndex.TabIndex = 0;
      this.numericUpDownStartIndex.ValueChanged += new System.EventHandler(this.numericUpDownStartIndex_ValueChanged);
      // 
      // panel14
      // 
      this.panel14.Controls.Add(this.textBoxDescriptionPattern);
      this.panel14.Controls.Add(this.panel1);
      this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel14.Location = new System.Drawing.Point(0, 0);
      this.panel14.Name = "panel14";
      this.panel14.Padding = new System.Windows.Forms.Padding(1, 2, 2, 0);
      this.panel14.Size = new System.Drawing.Size(323, 28);
      this.panel14.TabIndex = 1;
      // 
      // textBoxDescriptionPattern
      // 
      this.textBoxDescriptionPattern.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxDescriptionPattern.Location = new System.Drawing.Point(1, 2);
      this.textBoxDescriptionPattern.Name = "textBoxDescriptionPattern";
      this.textBoxDescriptionPattern.Size = new System.Drawing.Size(289, 25);
      this.textBoxDescriptionPattern.TabIndex = 0;
      this.textBoxDescriptionPattern.TextChanged += new System.EventHandler(this.textBoxDescriptionPattern_TextChanged);
      this.textBoxDescriptionPattern.Leave += new System.EventHandler(this.textBoxDescriptionPattern_Leave);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.buttonDefaultDescriptionPattern);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel1.Location = new System.Drawing.Point(290, 2);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(1, 0, 0, 2);
      this.panel1.Size = new System.Drawing.Size(31, 26);
      this.panel1.TabIndex = 5;
      // 
      // buttonDefaultDescriptionPattern
      // 
      this.buttonDefaultDescriptionPattern.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonDefaultDescriptionPattern.Image = global::SelriVex.Dialogs.Properties.Resources.anchor_16;
      this.buttonDefaultDescriptionPattern.Location = new System.Drawing.Point(1, 0);
      this.buttonDefaultDescriptionPattern.Name = "buttonDefaultDescriptionPattern";
      this.buttonDefaultDescriptionPattern.Size = new System.Drawing.Size(30, 24);
      this.buttonDefaultDescriptionPattern.TabIndex = 0;
      this.buttonDefaultDescriptionPattern.UseVisualStyleBackColor = true;
      this.buttonDefaultDescriptionPattern.Click += new System.EventHandler(this.buttonDefaultDescriptionPattern_Click);
      // 
      // panel11
      // 
      this.panel11.Controls.Add(this.checkBoxCreatePersonalCards);
      this.panel11.Controls.Add(this.labelExample);
      this.panel11.Controls.Add(this.labelDescriptionPattern);
      this.panel11.Controls.Add(this.labelStartIndex);
      this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel11.Location = new System.Drawing.Point(0, 0);
      this.panel11.Name = "panel11";
      this.panel11.Size = new System.Drawing.Size(229, 113);
      this.panel11.TabIndex = 1;
      // 
      // checkBoxCreatePersonalCards
      // 
      this.checkBoxCreatePersonalCards.AutoSize = true;
      this.checkBoxCreatePersonalCards.Location = new System.Drawing.Point(10, 89);
      this.checkBoxCreatePersonalCards.Name = "checkBoxCreatePersonalCards";
      this.checkBoxCreatePersonalCards.Size = new System.Drawing.Size(198, 21);
      this.checkBoxCreatePersonalCards.TabIndex = 3;
      this.checkBoxCreatePersonalCards.Text = "Create personal cards, folder";
      this.checkBoxCreatePersonalCards.UseVisualStyleBackColor = true;
      this.checkBoxCreatePersonalCards.CheckedChanged += new System.EventHandler(this.checkBoxCreatePersonalCards_CheckedChanged);
      // 
      // labelExample
      // 
      this.labelExample.AutoSize = true;
      this.labelExample.Location = new System.Drawing.Point(10, 61);
      this.labelExample.Name = "labelExample";
      this.labelExample.Size = new System.Drawing.Size(57, 17);
      this.labelExample.TabIndex = 2;
      this.labelExample.Text = "Example";
      // 
      // labelDescriptionPattern
      // 
      this.labelDescriptionPattern.AutoSize = true;
      this.labelDescriptionPattern.Location = new System.Drawing.Point(10, 5);
      this.labelDescriptionPattern.Name = "labelDescriptionPattern";
      this.labelDescriptionPattern.Size = new System.Drawing.Size(120, 17);
      this.labelDescriptionPattern.TabIndex = 0;
      this.labelDescriptionPattern.Text = "Description pattern";
      // 
      // labelStartIndex
      // 
      this.labelStartIndex.AutoSize = true;
      this.labelStartIndex.Location = new System.Drawing.Point(10, 33);
      this.labelStartIndex.Name = "labelStartIndex";
      this.labelStartIndex.Size = new System.Drawing.Size(70, 17);
      this.labelStartIndex.TabIndex = 1;
      this.labelStartIndex.Text = "Start index";
      // 
      // SpecifyDescriptionOptions
      // 
      this.SpecifyDescriptionOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.SpecifyDescriptionOptions.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.SpecifyDescriptionOptions.ForeColor = System.Drawing.Color.DarkSlateGray;
      this.SpecifyDescriptionOptions.Location = new System.Drawing.Point(0, 0);
      this.SpecifyDescriptionOptions.Name = "SpecifyDescriptionOptions";
      this.SpecifyDescriptionOptions.Size = new System.Drawing.Size(564, 23);
      this.SpecifyDescriptionOptions.TabIndex = 1;
      this.SpecifyDescriptionOptions.Text = "1. Specify description options";
      this.SpecifyDescriptionOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolTip1
      // 
      this.toolTip1.IsBalloon = true;
      this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      // 
      // toolTip2
      // 
      this.toolTip2.IsBalloon = true;
      this.toolTip2.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
      // 
      // CollectIDsDialog
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(584, 472);
      this.Controls.Add(this.panelContainer);
      this.Controls.Add(this.panelBottom);
      this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(450, 510);
      this.Name = "CollectIDsDialog";
      this.Padding = new System.Windows.Forms.Padding(8, 8, 12, 8);
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "Collect IDs";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CollectIDsDialog_FormClosing);
      this.Load += new System.EventHandler(this.CollectIDsDialog_Load);
      this.Shown += new System.EventHandler(this.CollectIDsDialog_Shown);
      this.panelBottom.ResumeLayout(false);
      this.panelButtons.ResumeLayout(false);
      this.panelContainer.ResumeLayout(false);
      this.panelOptions.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCollectedIDs)).EndInit();
      this.panel20.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      this.panel12.ResumeLayout(false);
      this.panel15.ResumeLayout(false);
      this.panel13.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartIndex)).EndInit();
      this.panel14.ResumeLayout(false);
      this.panel14.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel11.ResumeLayout(false);
      this.panel11.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Panel panelContainer;
    private System.Windows.Forms.Panel panelOptions;
    private System.Windows.Forms.DataGridView dataGridViewCollectedIDs;
    private System.Windows.Forms.Label SpecifyDescriptionOptions;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label labelCollect;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Panel panel12;
    private System.Windows.Forms.Panel panel15;
    private System.Windows.Forms.Panel panel13;
    private System.Windows.Forms.Panel panel14;
    private System.Windows.Forms.Panel panel11;
    private System.Windows.Forms.Label labelExample;
    private System.Windows.Forms.Label labelDescriptionPattern;
    private System.Windows.Forms.Label labelStartIndex;
    private System.Windows.Forms.CheckBox checkBoxCreatePersonalCards;
    private System.Windows.Forms.Label labelDescriptionExample;
    private System.Windows.Forms.Panel panel20;
    private System.Windows.Forms.Button buttonUp;
    private System.Windows.Forms.Button buttonDown;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.NumericUpDown numericUpDownStartIndex;
    private System.Windows.Forms.TextBox textBoxDescriptionPattern;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button buttonDefaultDescriptionPattern;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ToolTip toolTip2;
    private System.Windows.Forms.LinkLabel linkLabelFolder;
    private System.Windows.Forms.DataGridViewImageColumn ColumnStatusImage;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardId;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
  }
}
