using System.Windows.Forms;

namespace SelriVex.Dialogs
{
    partial class EditRentableItemsSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRentableItemsSettingDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelControlButtons = new System.Windows.Forms.Panel();
            this.panelControlButtonsRight = new System.Windows.Forms.Panel();
            this.panelMainContent = new System.Windows.Forms.Panel();
            this.tabControlItems = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.panelEnableMechanism = new System.Windows.Forms.Panel();
            this.checkBoxEnableMechanism = new System.Windows.Forms.CheckBox();
            this.labelRenatableItemsMechanismHeader = new System.Windows.Forms.Label();
            this.tabPageItems = new System.Windows.Forms.TabPage();
            this.panelItemsContainer = new System.Windows.Forms.Panel();
            this.dataGridViewItems = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.buttonNewItem = new System.Windows.Forms.Button();
            this.buttonReleaseItem = new System.Windows.Forms.Button();
            this.buttonEditItem = new System.Windows.Forms.Button();
            this.buttonDeleteItem = new System.Windows.Forms.Button();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelControlButtons.SuspendLayout();
            this.panelControlButtonsRight.SuspendLayout();
            this.panelMainContent.SuspendLayout();
            this.tabControlItems.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.panelEnableMechanism.SuspendLayout();
            this.tabPageItems.SuspendLayout();
            this.panelItemsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewItems)).BeginInit();
            this.panelButtonsContainer.SuspendLayout();
            this.panelBottomButtonsContainer.SuspendLayout();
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
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            this.panelControlButtons.Location = new System.Drawing.Point(0, 391);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(718, 46);
            this.panelControlButtons.TabIndex = 9;
            // 
            // panelControlButtonsRight
            // 
            this.panelControlButtonsRight.Controls.Add(this.buttonOK);
            this.panelControlButtonsRight.Controls.Add(this.buttonCancel);
            this.panelControlButtonsRight.Controls.Add(this.buttonHelp);
            this.panelControlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControlButtonsRight.Location = new System.Drawing.Point(342, 0);
            this.panelControlButtonsRight.Name = "panelControlButtonsRight";
            this.panelControlButtonsRight.Size = new System.Drawing.Size(376, 46);
            this.panelControlButtonsRight.TabIndex = 9;
            // 
            // panelMainContent
            // 
            this.panelMainContent.Controls.Add(this.tabControlItems);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(718, 391);
            this.panelMainContent.TabIndex = 10;
            // 
            // tabControlItems
            // 
            this.tabControlItems.Controls.Add(this.tabPageGeneral);
            this.tabControlItems.Controls.Add(this.tabPageItems);
            this.tabControlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlItems.Location = new System.Drawing.Point(0, 0);
            this.tabControlItems.Name = "tabControlItems";
            this.tabControlItems.SelectedIndex = 0;
            this.tabControlItems.Size = new System.Drawing.Size(718, 391);
            this.tabControlItems.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 26);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(710, 361);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.panelEnableMechanism);
            this.panelGeneral.Controls.Add(this.labelRenatableItemsMechanismHeader);
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Location = new System.Drawing.Point(3, 3);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(704, 355);
            this.panelGeneral.TabIndex = 0;
            // 
            // panelEnableMechanism
            // 
            this.panelEnableMechanism.Controls.Add(this.checkBoxEnableMechanism);
            this.panelEnableMechanism.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEnableMechanism.Location = new System.Drawing.Point(0, 23);
            this.panelEnableMechanism.Name = "panelEnableMechanism";
            this.panelEnableMechanism.Size = new System.Drawing.Size(704, 34);
            this.panelEnableMechanism.TabIndex = 4;
            // 
            // checkBoxEnableMechanism
            // 
            this.checkBoxEnableMechanism.AutoSize = true;
            this.checkBoxEnableMechanism.Location = new System.Drawing.Point(9, 7);
            this.checkBoxEnableMechanism.Name = "checkBoxEnableMechanism";
            this.checkBoxEnableMechanism.Size = new System.Drawing.Size(233, 21);
            this.checkBoxEnableMechanism.TabIndex = 0;
            this.checkBoxEnableMechanism.Text = "Rentable items mechanism enabled";
            this.checkBoxEnableMechanism.UseVisualStyleBackColor = true;
            this.checkBoxEnableMechanism.CheckedChanged += new System.EventHandler(this.checkBoxEnableMechanism_CheckedChanged);
            // 
            // labelRenatableItemsMechanismHeader
            // 
            this.labelRenatableItemsMechanismHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelRenatableItemsMechanismHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelRenatableItemsMechanismHeader.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelRenatableItemsMechanismHeader.Location = new System.Drawing.Point(0, 0);
            this.labelRenatableItemsMechanismHeader.Name = "labelRenatableItemsMechanismHeader";
            this.labelRenatableItemsMechanismHeader.Size = new System.Drawing.Size(704, 23);
            this.labelRenatableItemsMechanismHeader.TabIndex = 3;
            this.labelRenatableItemsMechanismHeader.Text = "Enable rentable items mechanism";
            this.labelRenatableItemsMechanismHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageItems
            // 
            this.tabPageItems.Controls.Add(this.panelItemsContainer);
            this.tabPageItems.Location = new System.Drawing.Point(4, 26);
            this.tabPageItems.Name = "tabPageItems";
            this.tabPageItems.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageItems.Size = new System.Drawing.Size(710, 361);
            this.tabPageItems.TabIndex = 1;
            this.tabPageItems.Text = "Items";
            this.tabPageItems.UseVisualStyleBackColor = true;
            // 
            // panelItemsContainer
            // 
            this.panelItemsContainer.Controls.Add(this.dataGridViewItems);
            this.panelItemsContainer.Controls.Add(this.panelButtonsContainer);
            this.panelItemsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelItemsContainer.Location = new System.Drawing.Point(3, 3);
            this.panelItemsContainer.Name = "panelItemsContainer";
            this.panelItemsContainer.Size = new System.Drawing.Size(704, 355);
            this.panelItemsContainer.TabIndex = 11;
            // 
            // dataGridViewItems
            // 
            this.dataGridViewItems.AllowUserToAddRows = false;
            this.dataGridViewItems.AllowUserToResizeColumns = false;
            this.dataGridViewItems.AllowUserToResizeRows = false;
            this.dataGridViewItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnDescription,
            this.Column1,
            this.Column2});
            this.dataGridViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewItems.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewItems.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewItems.Name = "dataGridViewItems";
            this.dataGridViewItems.RowHeadersVisible = false;
            this.dataGridViewItems.RowTemplate.Height = 34;
            this.dataGridViewItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewItems.Size = new System.Drawing.Size(662, 355);
            this.dataGridViewItems.TabIndex = 11;
            this.dataGridViewItems.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewActivities_CellDoubleClick);
            this.dataGridViewItems.SelectionChanged += new System.EventHandler(this.dataGridViewActivities_SelectionChanged);
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "Nazev";
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnName.Width = 150;
            // 
            // columnDescription
            // 
            this.columnDescription.DataPropertyName = "Popis";
            this.columnDescription.HeaderText = "Description";
            this.columnDescription.Name = "columnDescription";
            this.columnDescription.ReadOnly = true;
            this.columnDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnDescription.Width = 150;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "TypeText";
            this.Column1.HeaderText = "Type";
            this.Column1.Name = "Column1";
            this.Column1.Width = 150;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "PersonText";
            this.Column2.HeaderText = "Person";
            this.Column2.Name = "Column2";
            this.Column2.Width = 150;
            // 
            // panelButtonsContainer
            // 
            this.panelButtonsContainer.Controls.Add(this.panelBottomButtonsContainer);
            this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsContainer.Location = new System.Drawing.Point(662, 0);
            this.panelButtonsContainer.Name = "panelButtonsContainer";
            this.panelButtonsContainer.Size = new System.Drawing.Size(42, 355);
            this.panelButtonsContainer.TabIndex = 10;
            // 
            // panelBottomButtonsContainer
            // 
            this.panelBottomButtonsContainer.Controls.Add(this.buttonNewItem);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonReleaseItem);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonEditItem);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonDeleteItem);
            this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 141);
            this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
            this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
            this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 214);
            this.panelBottomButtonsContainer.TabIndex = 0;
            // 
            // buttonNewItem
            // 
            this.buttonNewItem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewItem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNewItem.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
            this.buttonNewItem.Location = new System.Drawing.Point(4, 90);
            this.buttonNewItem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewItem.Name = "buttonNewItem";
            this.buttonNewItem.Size = new System.Drawing.Size(34, 30);
            this.buttonNewItem.TabIndex = 5;
            this.buttonNewItem.UseVisualStyleBackColor = false;
            this.buttonNewItem.Click += new System.EventHandler(this.buttonNewItem_Click);
            // 
            // buttonReleaseItem
            // 
            this.buttonReleaseItem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonReleaseItem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonReleaseItem.Image = global::SelriVex.Dialogs.Properties.Resources.user_delete_16;
            this.buttonReleaseItem.Location = new System.Drawing.Point(4, 120);
            this.buttonReleaseItem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonReleaseItem.Name = "buttonReleaseItem";
            this.buttonReleaseItem.Size = new System.Drawing.Size(34, 30);
            this.buttonReleaseItem.TabIndex = 8;
            this.buttonReleaseItem.UseVisualStyleBackColor = false;
            this.buttonReleaseItem.Click += new System.EventHandler(this.buttonReleaseItem_Click);
            // 
            // buttonEditItem
            // 
            this.buttonEditItem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEditItem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEditItem.Enabled = false;
            this.buttonEditItem.Image = global::SelriVex.Dialogs.Properties.Resources.item_edit_16;
            this.buttonEditItem.Location = new System.Drawing.Point(4, 150);
            this.buttonEditItem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditItem.Name = "buttonEditItem";
            this.buttonEditItem.Size = new System.Drawing.Size(34, 30);
            this.buttonEditItem.TabIndex = 6;
            this.buttonEditItem.UseVisualStyleBackColor = false;
            this.buttonEditItem.Click += new System.EventHandler(this.buttonEditItem_Click);
            // 
            // buttonDeleteItem
            // 
            this.buttonDeleteItem.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDeleteItem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDeleteItem.Enabled = false;
            this.buttonDeleteItem.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
            this.buttonDeleteItem.Location = new System.Drawing.Point(4, 180);
            this.buttonDeleteItem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDeleteItem.Name = "buttonDeleteItem";
            this.buttonDeleteItem.Size = new System.Drawing.Size(34, 30);
            this.buttonDeleteItem.TabIndex = 7;
            this.buttonDeleteItem.UseVisualStyleBackColor = false;
            this.buttonDeleteItem.Click += new System.EventHandler(this.buttonDeleteItem_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // EditRentableItemsSettingDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(718, 437);
            this.Controls.Add(this.panelMainContent);
            this.Controls.Add(this.panelControlButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(397, 476);
            this.Name = "EditRentableItemsSettingDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rentable items setting";
            this.Shown += new System.EventHandler(this.EditWebResourceDlg_Shown);
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtonsRight.ResumeLayout(false);
            this.panelMainContent.ResumeLayout(false);
            this.tabControlItems.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panelGeneral.ResumeLayout(false);
            this.panelEnableMechanism.ResumeLayout(false);
            this.panelEnableMechanism.PerformLayout();
            this.tabPageItems.ResumeLayout(false);
            this.panelItemsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewItems)).EndInit();
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public string Caption { get { return this.Text; } set { this.Text = value; } }

        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;
        private Panel panelControlButtons;
        private Panel panelMainContent;
        private Panel panelControlButtonsRight;
        private ImageList imageListIcons;
        private TabControl tabControlItems;
        private TabPage tabPageGeneral;
        private Panel panelGeneral;
        private Panel panelEnableMechanism;
        private CheckBox checkBoxEnableMechanism;
        private Label labelRenatableItemsMechanismHeader;
        private TabPage tabPageItems;
        private Panel panelItemsContainer;
        private DataGridView dataGridViewItems;
        private Panel panelButtonsContainer;
        private Panel panelBottomButtonsContainer;
        private Button buttonNewItem;
        private Button buttonEditItem;
        private Button buttonDeleteItem;
        private Button buttonReleaseItem;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn columnDescription;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
    }
}
