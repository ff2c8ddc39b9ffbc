namespace SelriVex.Dialogs
{
    partial class EditCardDesignTemplatesDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelMainContainer;
        private System.Windows.Forms.Panel panelButtonsContainer;
        private System.Windows.Forms.DataGridView dataGridViewCardTemplates;
        private System.Windows.Forms.Panel panelBottomButtonsContainer;
        private System.Windows.Forms.Button buttonNewCardTemplate;
        private System.Windows.Forms.Button buttonEditCardTemplate;
        private System.Windows.Forms.Button buttonDeleteCardTemplate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.Button buttonDuplicateCardTemplate;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCardDesignTemplatesDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelMainContainer = new System.Windows.Forms.Panel();
            this.dataGridViewCardTemplates = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDuplicateCardTemplate = new System.Windows.Forms.Button();
            this.buttonNewCardTemplate = new System.Windows.Forms.Button();
            this.buttonEditCardTemplate = new System.Windows.Forms.Button();
            this.buttonDeleteCardTemplate = new System.Windows.Forms.Button();
            this.panelMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCardTemplates)).BeginInit();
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
            this.panelMainContainer.Controls.Add(this.dataGridViewCardTemplates);
            this.panelMainContainer.Controls.Add(this.panelButtonsContainer);
            this.panelMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContainer.Location = new System.Drawing.Point(0, 0);
            this.panelMainContainer.Name = "panelMainContainer";
            this.panelMainContainer.Size = new System.Drawing.Size(413, 346);
            this.panelMainContainer.TabIndex = 10;
            // 
            // dataGridViewCardTemplates
            // 
            this.dataGridViewCardTemplates.AllowUserToAddRows = false;
            this.dataGridViewCardTemplates.AllowUserToResizeColumns = false;
            this.dataGridViewCardTemplates.AllowUserToResizeRows = false;
            this.dataGridViewCardTemplates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCardTemplates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName});
            this.dataGridViewCardTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCardTemplates.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCardTemplates.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewCardTemplates.Name = "dataGridViewCardTemplates";
            this.dataGridViewCardTemplates.RowHeadersVisible = false;
            this.dataGridViewCardTemplates.RowTemplate.Height = 34;
            this.dataGridViewCardTemplates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCardTemplates.Size = new System.Drawing.Size(371, 346);
            this.dataGridViewCardTemplates.TabIndex = 11;
            this.dataGridViewCardTemplates.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewIcons_CellDoubleClick);
            this.dataGridViewCardTemplates.SelectionChanged += new System.EventHandler(this.dataGridViewIcons_SelectionChanged);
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
            this.panelBottomButtonsContainer.Controls.Add(this.buttonNewCardTemplate);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonEditCardTemplate);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonDuplicateCardTemplate);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonDeleteCardTemplate);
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
            // buttonDuplicateCardTemplate
            // 
            this.buttonDuplicateCardTemplate.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDuplicateCardTemplate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDuplicateCardTemplate.Enabled = false;
            this.buttonDuplicateCardTemplate.Image = global::SelriVex.Dialogs.Properties.Resources.page_white_copy_16;
            this.buttonDuplicateCardTemplate.Location = new System.Drawing.Point(4, 150);
            this.buttonDuplicateCardTemplate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDuplicateCardTemplate.Name = "buttonDuplicateCardTemplate";
            this.buttonDuplicateCardTemplate.Size = new System.Drawing.Size(34, 30);
            this.buttonDuplicateCardTemplate.TabIndex = 8;
            this.buttonDuplicateCardTemplate.UseVisualStyleBackColor = false;
            this.buttonDuplicateCardTemplate.Click += new System.EventHandler(this.buttonDuplicateCardTemplate_Click);
            // 
            // buttonNewCardTemplate
            // 
            this.buttonNewCardTemplate.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewCardTemplate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNewCardTemplate.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
            this.buttonNewCardTemplate.Location = new System.Drawing.Point(4, 90);
            this.buttonNewCardTemplate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewCardTemplate.Name = "buttonNewCardTemplate";
            this.buttonNewCardTemplate.Size = new System.Drawing.Size(34, 30);
            this.buttonNewCardTemplate.TabIndex = 5;
            this.buttonNewCardTemplate.UseVisualStyleBackColor = false;
            this.buttonNewCardTemplate.Click += new System.EventHandler(this.buttonNewCardTemplate_Click);
            // 
            // buttonEditCardTemplate
            // 
            this.buttonEditCardTemplate.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEditCardTemplate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEditCardTemplate.Enabled = false;
            this.buttonEditCardTemplate.Image = global::SelriVex.Dialogs.Properties.Resources.item_edit_16;
            this.buttonEditCardTemplate.Location = new System.Drawing.Point(4, 120);
            this.buttonEditCardTemplate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditCardTemplate.Name = "buttonEditCardTemplate";
            this.buttonEditCardTemplate.Size = new System.Drawing.Size(34, 30);
            this.buttonEditCardTemplate.TabIndex = 6;
            this.buttonEditCardTemplate.UseVisualStyleBackColor = false;
            this.buttonEditCardTemplate.Click += new System.EventHandler(this.buttonEditCardTemaplte_Click);
            // 
            // buttonDeleteCardTemplate
            // 
            this.buttonDeleteCardTemplate.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDeleteCardTemplate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDeleteCardTemplate.Enabled = false;
            this.buttonDeleteCardTemplate.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
            this.buttonDeleteCardTemplate.Location = new System.Drawing.Point(4, 180);
            this.buttonDeleteCardTemplate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDeleteCardTemplate.Name = "buttonDeleteCardTemplate";
            this.buttonDeleteCardTemplate.Size = new System.Drawing.Size(34, 30);
            this.buttonDeleteCardTemplate.TabIndex = 7;
            this.buttonDeleteCardTemplate.UseVisualStyleBackColor = false;
            this.buttonDeleteCardTemplate.Click += new System.EventHandler(this.buttonDeleteCardTemplates_Click);
            // 
            // EditCardDesignTemplatesDlg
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
            this.Name = "EditCardDesignTemplatesDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Card templates management";
            this.Shown += new System.EventHandler(this.EditCardDesignTemplatesDlg_Shown);
            this.panelMainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCardTemplates)).EndInit();
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
