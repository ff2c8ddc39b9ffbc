namespace SelriVex.Dialogs
{
    partial class EditWebIconsSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWebIconsSettingDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelMainContainer = new System.Windows.Forms.Panel();
            this.dataGridViewIcons = new System.Windows.Forms.DataGridView();
            this.columnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonNewIcon = new System.Windows.Forms.Button();
            this.buttonEditIcon = new System.Windows.Forms.Button();
            this.buttonDeleteIcon = new System.Windows.Forms.Button();
            this.panelMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIcons)).BeginInit();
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
            this.panelMainContainer.Controls.Add(this.dataGridViewIcons);
            this.panelMainContainer.Controls.Add(this.panelButtonsContainer);
            this.panelMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContainer.Location = new System.Drawing.Point(0, 0);
            this.panelMainContainer.Name = "panelMainContainer";
            this.panelMainContainer.Size = new System.Drawing.Size(413, 346);
            this.panelMainContainer.TabIndex = 10;
            // 
            // dataGridViewIcons
            // 
            this.dataGridViewIcons.AllowUserToAddRows = false;
            this.dataGridViewIcons.AllowUserToResizeColumns = false;
            this.dataGridViewIcons.AllowUserToResizeRows = false;
            this.dataGridViewIcons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewIcons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnImage,
            this.columnName,
            this.columnOrder});
            this.dataGridViewIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewIcons.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewIcons.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewIcons.Name = "dataGridViewIcons";
            this.dataGridViewIcons.RowHeadersVisible = false;
            this.dataGridViewIcons.RowTemplate.Height = 34;
            this.dataGridViewIcons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewIcons.Size = new System.Drawing.Size(371, 346);
            this.dataGridViewIcons.TabIndex = 11;
            this.dataGridViewIcons.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIcons_CellDoubleClick);
            this.dataGridViewIcons.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridViewIcons_RowPrePaint);
            this.dataGridViewIcons.SelectionChanged += new System.EventHandler(this.dataGridViewIcons_SelectionChanged);
            // 
            // columnImage
            // 
            this.columnImage.DataPropertyName = "Img";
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
            this.columnOrder.DataPropertyName = "Order";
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
            this.panelBottomButtonsContainer.Controls.Add(this.buttonNewIcon);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonEditIcon);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonDeleteIcon);
            this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 132);
            this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
            this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
            this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 214);
            this.panelBottomButtonsContainer.TabIndex = 0;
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
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonUp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonUp.Enabled = false;
            this.buttonUp.Image = global::SelriVex.Dialogs.Properties.Resources.Up_24;
            this.buttonUp.Location = new System.Drawing.Point(4, 60);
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
            this.buttonDown.Location = new System.Drawing.Point(4, 90);
            this.buttonDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(34, 30);
            this.buttonDown.TabIndex = 9;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonNewIcon
            // 
            this.buttonNewIcon.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewIcon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNewIcon.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
            this.buttonNewIcon.Location = new System.Drawing.Point(4, 120);
            this.buttonNewIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewIcon.Name = "buttonNewIcon";
            this.buttonNewIcon.Size = new System.Drawing.Size(34, 30);
            this.buttonNewIcon.TabIndex = 5;
            this.buttonNewIcon.UseVisualStyleBackColor = false;
            this.buttonNewIcon.Click += new System.EventHandler(this.buttonNewIcon_Click);
            // 
            // buttonEditIcon
            // 
            this.buttonEditIcon.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEditIcon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEditIcon.Enabled = false;
            this.buttonEditIcon.Image = global::SelriVex.Dialogs.Properties.Resources.item_edit_16;
            this.buttonEditIcon.Location = new System.Drawing.Point(4, 150);
            this.buttonEditIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditIcon.Name = "buttonEditIcon";
            this.buttonEditIcon.Size = new System.Drawing.Size(34, 30);
            this.buttonEditIcon.TabIndex = 6;
            this.buttonEditIcon.UseVisualStyleBackColor = false;
            this.buttonEditIcon.Click += new System.EventHandler(this.buttonEditIcon_Click);
            // 
            // buttonDeleteIcon
            // 
            this.buttonDeleteIcon.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDeleteIcon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDeleteIcon.Enabled = false;
            this.buttonDeleteIcon.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
            this.buttonDeleteIcon.Location = new System.Drawing.Point(4, 180);
            this.buttonDeleteIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDeleteIcon.Name = "buttonDeleteIcon";
            this.buttonDeleteIcon.Size = new System.Drawing.Size(34, 30);
            this.buttonDeleteIcon.TabIndex = 7;
            this.buttonDeleteIcon.UseVisualStyleBackColor = false;
            this.buttonDeleteIcon.Click += new System.EventHandler(this.buttonDeleteIcon_Click);
            // 
            // EditWebIconsSettingDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(413, 397);
            this.Controls.Add(this.panelMainContainer);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditWebIconsSettingDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Icons configuration";
            this.panelMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIcons)).EndInit();
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelMainContainer;
        private System.Windows.Forms.Panel panelButtonsContainer;
        private System.Windows.Forms.DataGridView dataGridViewIcons;
        private System.Windows.Forms.Panel panelBottomButtonsContainer;
        private System.Windows.Forms.Button buttonNewIcon;
        private System.Windows.Forms.Button buttonEditIcon;
        private System.Windows.Forms.Button buttonDeleteIcon;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.DataGridViewImageColumn columnImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnOrder;
    }
}
