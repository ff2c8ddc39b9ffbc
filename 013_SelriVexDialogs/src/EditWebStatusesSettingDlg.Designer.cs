namespace SelriVex.Dialogs
{
	partial class EditWebStatusesSettingDlg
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWebStatusesSettingDlg));
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelMainContainer = new System.Windows.Forms.Panel();
			this.dataGridViewStatuses = new System.Windows.Forms.DataGridView();
			this.columnImage = new System.Windows.Forms.DataGridViewImageColumn();
			this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelButtonsContainer = new System.Windows.Forms.Panel();
			this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonNewStatus = new System.Windows.Forms.Button();
			this.buttonEditStatus = new System.Windows.Forms.Button();
			this.buttonDeleteStatus = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelMainContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatuses)).BeginInit();
			this.panelButtonsContainer.SuspendLayout();
			this.panelBottomButtonsContainer.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(256, 6);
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
			this.buttonOK.Location = new System.Drawing.Point(56, 6);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(94, 37);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(156, 6);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(94, 37);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panelMainContainer
			// 
			this.panelMainContainer.Controls.Add(this.dataGridViewStatuses);
			this.panelMainContainer.Controls.Add(this.panelButtonsContainer);
			this.panelMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMainContainer.Location = new System.Drawing.Point(0, 0);
			this.panelMainContainer.Name = "panelMainContainer";
			this.panelMainContainer.Size = new System.Drawing.Size(413, 346);
			this.panelMainContainer.TabIndex = 10;
			// 
			// dataGridViewStatuses
			// 
			this.dataGridViewStatuses.AllowUserToAddRows = false;
			this.dataGridViewStatuses.AllowUserToResizeColumns = false;
			this.dataGridViewStatuses.AllowUserToResizeRows = false;
			this.dataGridViewStatuses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewStatuses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnImage,
			this.columnName,
			this.columnOrder});
			this.dataGridViewStatuses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewStatuses.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewStatuses.Margin = new System.Windows.Forms.Padding(10);
			this.dataGridViewStatuses.Name = "dataGridViewStatuses";
			this.dataGridViewStatuses.RowHeadersVisible = false;
			this.dataGridViewStatuses.RowTemplate.Height = 34;
			this.dataGridViewStatuses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewStatuses.Size = new System.Drawing.Size(371, 346);
			this.dataGridViewStatuses.TabIndex = 11;
			this.dataGridViewStatuses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStatuses_CellDoubleClick);
			this.dataGridViewStatuses.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridViewStatuses_RowPrePaint);
			this.dataGridViewStatuses.SelectionChanged += new System.EventHandler(this.dataGridViewStatuses_SelectionChanged);
			// 
			// columnImage
			// 
			this.columnImage.DataPropertyName = "Img";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.NullValue = null;
			this.columnImage.DefaultCellStyle = dataGridViewCellStyle1;
			this.columnImage.HeaderText = "";
			this.columnImage.MinimumWidth = 34;
			this.columnImage.Name = "columnImage";
			this.columnImage.ReadOnly = true;
			this.columnImage.Width = 34;
			// 
			// columnName
			// 
			this.columnName.DataPropertyName = "Name";
			this.columnName.HeaderText = "Name";
			this.columnName.Name = "columnName";
			this.columnName.ReadOnly = true;
			this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.columnName.Width = 330;
			// 
			// columnOrder
			// 
			this.columnOrder.DataPropertyName = "Ordering";
			this.columnOrder.HeaderText = "Order";
			this.columnOrder.Name = "columnOrder";
			this.columnOrder.Visible = false;
			// 
			// panelButtonsContainer
			// 
			this.panelButtonsContainer.Controls.Add(this.panelBottomButtonsContainer);
			this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsContainer.Location = new System.Drawing.Point(371, 0);
			this.panelButtonsContainer.Name = "panelButtonsContainer";
			this.panelButtonsContainer.Size = new System.Drawing.Size(42, 346);
			this.panelButtonsContainer.TabIndex = 10;
			// 
			// panelBottomButtonsContainer
			// 
			this.panelBottomButtonsContainer.Controls.Add(this.buttonUp);
			this.panelBottomButtonsContainer.Controls.Add(this.buttonDown);
			this.panelBottomButtonsContainer.Controls.Add(this.buttonNewStatus);
			this.panelBottomButtonsContainer.Controls.Add(this.buttonEditStatus);
			this.panelBottomButtonsContainer.Controls.Add(this.buttonDeleteStatus);
			this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 159);
			this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
			this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
			this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 187);
			this.panelBottomButtonsContainer.TabIndex = 0;
			// 
			// buttonUp
			// 
			this.buttonUp.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonUp.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonUp.Enabled = false;
			this.buttonUp.Image = global::SelriVex.Dialogs.Properties.Resources.Up_24;
			this.buttonUp.Location = new System.Drawing.Point(4, 33);
			this.buttonUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(34, 30);
			this.buttonUp.TabIndex = 8;
			this.buttonUp.UseVisualStyleBackColor = false;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDown
			// 
			this.buttonDown.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonDown.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonDown.Enabled = false;
			this.buttonDown.Image = global::SelriVex.Dialogs.Properties.Resources.Down_24;
			this.buttonDown.Location = new System.Drawing.Point(4, 63);
			this.buttonDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(34, 30);
			this.buttonDown.TabIndex = 9;
			this.buttonDown.UseVisualStyleBackColor = false;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonNewStatus
			// 
			this.buttonNewStatus.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonNewStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonNewStatus.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
			this.buttonNewStatus.Location = new System.Drawing.Point(4, 93);
			this.buttonNewStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonNewStatus.Name = "buttonNewStatus";
			this.buttonNewStatus.Size = new System.Drawing.Size(34, 30);
			this.buttonNewStatus.TabIndex = 5;
			this.buttonNewStatus.UseVisualStyleBackColor = false;
			this.buttonNewStatus.Click += new System.EventHandler(this.buttonNewStatus_Click);
			// 
			// buttonEditStatus
			// 
			this.buttonEditStatus.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonEditStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonEditStatus.Enabled = false;
			this.buttonEditStatus.Image = global::SelriVex.Dialogs.Properties.Resources.item_edit_16;
			this.buttonEditStatus.Location = new System.Drawing.Point(4, 123);
			this.buttonEditStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonEditStatus.Name = "buttonEditStatus";
			this.buttonEditStatus.Size = new System.Drawing.Size(34, 30);
			this.buttonEditStatus.TabIndex = 6;
			this.buttonEditStatus.UseVisualStyleBackColor = false;
			this.buttonEditStatus.Click += new System.EventHandler(this.buttonEditStatus_Click);
			// 
			// buttonDeleteStatus
			// 
			this.buttonDeleteStatus.BackColor = System.Drawing.SystemColors.ControlLight;
			this.buttonDeleteStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonDeleteStatus.Enabled = false;
			this.buttonDeleteStatus.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
			this.buttonDeleteStatus.Location = new System.Drawing.Point(4, 153);
			this.buttonDeleteStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.buttonDeleteStatus.Name = "buttonDeleteStatus";
			this.buttonDeleteStatus.Size = new System.Drawing.Size(34, 30);
			this.buttonDeleteStatus.TabIndex = 7;
			this.buttonDeleteStatus.UseVisualStyleBackColor = false;
			this.buttonDeleteStatus.Click += new System.EventHandler(this.buttonDeleteStatus_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Controls.Add(this.buttonHelp);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 346);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(413, 51);
			this.panel1.TabIndex = 11;
			// 
			// EditWebStatusesSettingDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(413, 397);
			this.Controls.Add(this.panelMainContainer);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditWebStatusesSettingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Statuses configuration";
			this.panelMainContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatuses)).EndInit();
			this.panelButtonsContainer.ResumeLayout(false);
			this.panelBottomButtonsContainer.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelMainContainer;
		private System.Windows.Forms.Panel panelButtonsContainer;
		private System.Windows.Forms.DataGridView dataGridViewStatuses;
		private System.Windows.Forms.Panel panelBottomButtonsContainer;
		private System.Windows.Forms.Button buttonNewStatus;
		private System.Windows.Forms.Button buttonEditStatus;
		private System.Windows.Forms.Button buttonDeleteStatus;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.DataGridViewImageColumn columnImage;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnOrder;
	}
}
