namespace SelriVex.Dialogs
{
	partial class SelectPersonDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPersonDlg));
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeViewFolders = new System.Windows.Forms.TreeView();
			this.imageListFolders = new System.Windows.Forms.ImageList(this.components);
			this.panelFoldersHeader = new System.Windows.Forms.Panel();
			this.labelFolders = new System.Windows.Forms.Label();
			this.listViewUsers = new System.Windows.Forms.ListView();
			this.columnHeaderLastName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFirstName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPersonalNumber = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSite = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFunction = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderExpiration = new System.Windows.Forms.ColumnHeader();
			this.panelSetting = new System.Windows.Forms.Panel();
			this.panelInsufficientAccessRights = new System.Windows.Forms.Panel();
			this.labelInsufficientAccessRights = new System.Windows.Forms.Label();
			this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
			this.panelSearch = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelPersonalCardsHeader = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panelFindButtonContainer = new System.Windows.Forms.Panel();
			this.buttonSetting = new System.Windows.Forms.Button();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panelFoldersHeader.SuspendLayout();
			this.panelInsufficientAccessRights.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
			this.panelSearch.SuspendLayout();
			this.panelPersonalCardsHeader.SuspendLayout();
			this.panelFindButtonContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(205, 6);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(94, 37);
			this.buttonHelp.TabIndex = 7;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(5, 6);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(94, 37);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(105, 6);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(94, 37);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(4, 415);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(707, 43);
			this.panel1.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.buttonOK);
			this.panel2.Controls.Add(this.buttonHelp);
			this.panel2.Controls.Add(this.buttonCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(408, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(299, 43);
			this.panel2.TabIndex = 0;
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(4, 4);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			this.splitContainer1.Panel1.Controls.Add(this.treeViewFolders);
			this.splitContainer1.Panel1.Controls.Add(this.panelFoldersHeader);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			this.splitContainer1.Panel2.Controls.Add(this.listViewUsers);
			this.splitContainer1.Panel2.Controls.Add(this.panelSetting);
			this.splitContainer1.Panel2.Controls.Add(this.panelInsufficientAccessRights);
			this.splitContainer1.Panel2.Controls.Add(this.panelSearch);
			this.splitContainer1.Panel2.Controls.Add(this.panelPersonalCardsHeader);
			this.splitContainer1.Size = new System.Drawing.Size(707, 411);
			this.splitContainer1.SplitterDistance = 235;
			this.splitContainer1.TabIndex = 9;
			// 
			// treeViewFolders
			// 
			this.treeViewFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewFolders.HideSelection = false;
			this.treeViewFolders.ImageIndex = 0;
			this.treeViewFolders.ImageList = this.imageListFolders;
			this.treeViewFolders.Location = new System.Drawing.Point(0, 29);
			this.treeViewFolders.Name = "treeViewFolders";
			this.treeViewFolders.SelectedImageIndex = 0;
			this.treeViewFolders.Size = new System.Drawing.Size(235, 382);
			this.treeViewFolders.TabIndex = 0;
			this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
			// 
			// imageListFolders
			// 
			this.imageListFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFolders.ImageStream")));
			this.imageListFolders.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListFolders.Images.SetKeyName(0, "GT_Accept_16.png");
			this.imageListFolders.Images.SetKeyName(1, "GT_Cancel_16.png");
			// 
			// panelFoldersHeader
			// 
			this.panelFoldersHeader.BackColor = System.Drawing.Color.SteelBlue;
			this.panelFoldersHeader.Controls.Add(this.labelFolders);
			this.panelFoldersHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFoldersHeader.Location = new System.Drawing.Point(0, 0);
			this.panelFoldersHeader.Name = "panelFoldersHeader";
			this.panelFoldersHeader.Size = new System.Drawing.Size(235, 29);
			this.panelFoldersHeader.TabIndex = 1;
			// 
			// labelFolders
			// 
			this.labelFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelFolders.ForeColor = System.Drawing.Color.White;
			this.labelFolders.Location = new System.Drawing.Point(0, 0);
			this.labelFolders.Name = "labelFolders";
			this.labelFolders.Size = new System.Drawing.Size(235, 29);
			this.labelFolders.TabIndex = 0;
			this.labelFolders.Text = "Folders";
			this.labelFolders.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listViewUsers
			// 
			this.listViewUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderLastName,
			this.columnHeaderFirstName,
			this.columnHeaderTitle,
			this.columnHeaderPersonalNumber,
			this.columnHeaderSite,
			this.columnHeaderFunction,
			this.columnHeaderExpiration});
			this.listViewUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewUsers.FullRowSelect = true;
			this.listViewUsers.HideSelection = false;
			this.listViewUsers.Location = new System.Drawing.Point(0, 217);
			this.listViewUsers.Name = "listViewUsers";
			this.listViewUsers.Size = new System.Drawing.Size(468, 194);
			this.listViewUsers.TabIndex = 2;
			this.listViewUsers.UseCompatibleStateImageBehavior = false;
			this.listViewUsers.View = System.Windows.Forms.View.Details;
			this.listViewUsers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewUsers_ColumnClick);
			// 
			// columnHeaderLastName
			// 
			this.columnHeaderLastName.Text = "Last name";
			// 
			// columnHeaderFirstName
			// 
			this.columnHeaderFirstName.Text = "First name";
			// 
			// columnHeaderTitle
			// 
			this.columnHeaderTitle.Text = "Title";
			// 
			// columnHeaderPersonalNumber
			// 
			this.columnHeaderPersonalNumber.Text = "Personal number";
			// 
			// columnHeaderSite
			// 
			this.columnHeaderSite.Text = "Site (company)";
			// 
			// columnHeaderFunction
			// 
			this.columnHeaderFunction.Text = "Function";
			// 
			// columnHeaderExpiration
			// 
			this.columnHeaderExpiration.Text = "Expiration";
			// 
			// panelSetting
			// 
			this.panelSetting.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSetting.Location = new System.Drawing.Point(0, 141);
			this.panelSetting.Name = "panelSetting";
			this.panelSetting.Size = new System.Drawing.Size(468, 76);
			this.panelSetting.TabIndex = 4;
			// 
			// panelInsufficientAccessRights
			// 
			this.panelInsufficientAccessRights.Controls.Add(this.labelInsufficientAccessRights);
			this.panelInsufficientAccessRights.Controls.Add(this.pictureBoxWarning);
			this.panelInsufficientAccessRights.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelInsufficientAccessRights.Location = new System.Drawing.Point(0, 105);
			this.panelInsufficientAccessRights.Name = "panelInsufficientAccessRights";
			this.panelInsufficientAccessRights.Padding = new System.Windows.Forms.Padding(2);
			this.panelInsufficientAccessRights.Size = new System.Drawing.Size(468, 36);
			this.panelInsufficientAccessRights.TabIndex = 3;
			// 
			// labelInsufficientAccessRights
			// 
			this.labelInsufficientAccessRights.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelInsufficientAccessRights.Location = new System.Drawing.Point(34, 2);
			this.labelInsufficientAccessRights.Name = "labelInsufficientAccessRights";
			this.labelInsufficientAccessRights.Size = new System.Drawing.Size(432, 32);
			this.labelInsufficientAccessRights.TabIndex = 1;
			this.labelInsufficientAccessRights.Text = "Insufficient access rights";
			this.labelInsufficientAccessRights.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBoxWarning
			// 
			this.pictureBoxWarning.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBoxWarning.Image = global::SelriVex.Dialogs.Properties.Resources.GT_Warning_32;
			this.pictureBoxWarning.Location = new System.Drawing.Point(2, 2);
			this.pictureBoxWarning.Name = "pictureBoxWarning";
			this.pictureBoxWarning.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxWarning.TabIndex = 0;
			this.pictureBoxWarning.TabStop = false;
			// 
			// panelSearch
			// 
			this.panelSearch.Controls.Add(this.panel3);
			this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearch.Location = new System.Drawing.Point(0, 29);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Size = new System.Drawing.Size(468, 76);
			this.panelSearch.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(468, 76);
			this.panel3.TabIndex = 2;
			// 
			// panelPersonalCardsHeader
			// 
			this.panelPersonalCardsHeader.BackColor = System.Drawing.Color.SteelBlue;
			this.panelPersonalCardsHeader.Controls.Add(this.label1);
			this.panelPersonalCardsHeader.Controls.Add(this.panelFindButtonContainer);
			this.panelPersonalCardsHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPersonalCardsHeader.Location = new System.Drawing.Point(0, 0);
			this.panelPersonalCardsHeader.Name = "panelPersonalCardsHeader";
			this.panelPersonalCardsHeader.Size = new System.Drawing.Size(468, 29);
			this.panelPersonalCardsHeader.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(404, 29);
			this.label1.TabIndex = 1;
			this.label1.Text = "Personal cards";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelFindButtonContainer
			// 
			this.panelFindButtonContainer.Controls.Add(this.buttonSetting);
			this.panelFindButtonContainer.Controls.Add(this.buttonSearch);
			this.panelFindButtonContainer.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelFindButtonContainer.Location = new System.Drawing.Point(404, 0);
			this.panelFindButtonContainer.Name = "panelFindButtonContainer";
			this.panelFindButtonContainer.Size = new System.Drawing.Size(64, 29);
			this.panelFindButtonContainer.TabIndex = 0;
			this.panelFindButtonContainer.Visible = false;
			// 
			// buttonSetting
			// 
			this.buttonSetting.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonSetting.Image = global::SelriVex.Dialogs.Properties.Resources.Setting_24;
			this.buttonSetting.Location = new System.Drawing.Point(31, 0);
			this.buttonSetting.Name = "buttonSetting";
			this.buttonSetting.Size = new System.Drawing.Size(31, 29);
			this.buttonSetting.TabIndex = 1;
			this.buttonSetting.UseVisualStyleBackColor = true;
			this.buttonSetting.Click += new System.EventHandler(this.buttonSetting_Click);
			// 
			// buttonSearch
			// 
			this.buttonSearch.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonSearch.Image = global::SelriVex.Dialogs.Properties.Resources.Magnifier_24;
			this.buttonSearch.Location = new System.Drawing.Point(0, 0);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(31, 29);
			this.buttonSearch.TabIndex = 0;
			this.buttonSearch.UseVisualStyleBackColor = true;
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// SelectPersonDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			this.ClientSize = new System.Drawing.Size(715, 462);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPersonDlg";
			this.Padding = new System.Windows.Forms.Padding(4);
			this.Text = "Personal document type";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectPersonDlg_FormClosing);
			this.Load += new System.EventHandler(this.SelectPersonDlg_Load);
			this.Shown += new System.EventHandler(this.SelectPersonDlg_Shown);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panelFoldersHeader.ResumeLayout(false);
			this.panelInsufficientAccessRights.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
			this.panelSearch.ResumeLayout(false);
			this.panelPersonalCardsHeader.ResumeLayout(false);
			this.panelFindButtonContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeViewFolders;
		private System.Windows.Forms.Panel panelFoldersHeader;
		private System.Windows.Forms.Panel panelPersonalCardsHeader;
		private System.Windows.Forms.Panel panelFindButtonContainer;
		private System.Windows.Forms.Button buttonSearch;
		private System.Windows.Forms.Panel panelSearch;
		private System.Windows.Forms.Label labelFolders;
		private System.Windows.Forms.ListView listViewUsers;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList imageListFolders;
		private System.Windows.Forms.Panel panelInsufficientAccessRights;
		private System.Windows.Forms.PictureBox pictureBoxWarning;
		private System.Windows.Forms.Label labelInsufficientAccessRights;
		private System.Windows.Forms.ColumnHeader columnHeaderLastName;
		private System.Windows.Forms.ColumnHeader columnHeaderFirstName;
		private System.Windows.Forms.ColumnHeader columnHeaderTitle;
		private System.Windows.Forms.ColumnHeader columnHeaderPersonalNumber;
		private System.Windows.Forms.ColumnHeader columnHeaderSite;
		private System.Windows.Forms.ColumnHeader columnHeaderFunction;
		private System.Windows.Forms.ColumnHeader columnHeaderExpiration;
		private System.Windows.Forms.Panel panelSetting;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button buttonSetting;
	}
}
