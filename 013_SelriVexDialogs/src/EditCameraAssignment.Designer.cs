using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelriVex.Dialogs
{
    partial class EditCameraAssignment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCameraAssignment));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelControlButtons = new System.Windows.Forms.Panel();
            this.panelControlButtonsRight = new System.Windows.Forms.Panel();
            this.panelMainContent = new System.Windows.Forms.Panel();
            this.tabControlCameraSetting = new System.Windows.Forms.TabControl();
            this.tabPageFolders = new System.Windows.Forms.TabPage();
            this.panelActivitiesContainer = new System.Windows.Forms.Panel();
            this.dataGridViewFolders = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.buttonAddFolders = new System.Windows.Forms.Button();
            this.buttonRemoveFolders = new System.Windows.Forms.Button();
            this.tabPageWorkplaces = new System.Windows.Forms.TabPage();
            this.panelTrainingContainer = new System.Windows.Forms.Panel();
            this.dataGridViewWorkplaces = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonsSide = new System.Windows.Forms.Panel();
            this.panelButtonsBottom = new System.Windows.Forms.Panel();
            this.buttonAddWorkplaces = new System.Windows.Forms.Button();
            this.buttonRemoveWorkplaces = new System.Windows.Forms.Button();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelControlButtons.SuspendLayout();
            this.panelControlButtonsRight.SuspendLayout();
            this.panelMainContent.SuspendLayout();
            this.tabControlCameraSetting.SuspendLayout();
            this.tabPageFolders.SuspendLayout();
            this.panelActivitiesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).BeginInit();
            this.panelButtonsContainer.SuspendLayout();
            this.panelBottomButtonsContainer.SuspendLayout();
            this.tabPageWorkplaces.SuspendLayout();
            this.panelTrainingContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWorkplaces)).BeginInit();
            this.panelButtonsSide.SuspendLayout();
            this.panelButtonsBottom.SuspendLayout();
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
            this.panelControlButtons.Size = new System.Drawing.Size(381, 46);
            this.panelControlButtons.TabIndex = 9;
            // 
            // panelControlButtonsRight
            // 
            this.panelControlButtonsRight.Controls.Add(this.buttonOK);
            this.panelControlButtonsRight.Controls.Add(this.buttonCancel);
            this.panelControlButtonsRight.Controls.Add(this.buttonHelp);
            this.panelControlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControlButtonsRight.Location = new System.Drawing.Point(5, 0);
            this.panelControlButtonsRight.Name = "panelControlButtonsRight";
            this.panelControlButtonsRight.Size = new System.Drawing.Size(376, 46);
            this.panelControlButtonsRight.TabIndex = 9;
            // 
            // panelMainContent
            // 
            this.panelMainContent.Controls.Add(this.tabControlCameraSetting);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(381, 391);
            this.panelMainContent.TabIndex = 10;
            // 
            // tabControlCameraSetting
            // 
            this.tabControlCameraSetting.Controls.Add(this.tabPageFolders);
            this.tabControlCameraSetting.Controls.Add(this.tabPageWorkplaces);
            this.tabControlCameraSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCameraSetting.Location = new System.Drawing.Point(0, 0);
            this.tabControlCameraSetting.Name = "tabControlCameraSetting";
            this.tabControlCameraSetting.SelectedIndex = 0;
            this.tabControlCameraSetting.Size = new System.Drawing.Size(381, 391);
            this.tabControlCameraSetting.TabIndex = 0;
            // 
            // tabPageFolders
            // 
            this.tabPageFolders.Controls.Add(this.panelActivitiesContainer);
            this.tabPageFolders.Location = new System.Drawing.Point(4, 26);
            this.tabPageFolders.Name = "tabPageFolders";
            this.tabPageFolders.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFolders.Size = new System.Drawing.Size(373, 361);
            this.tabPageFolders.TabIndex = 1;
            this.tabPageFolders.Text = "Folders";
            this.tabPageFolders.UseVisualStyleBackColor = true;
            // 
            // panelActivitiesContainer
            // 
            this.panelActivitiesContainer.Controls.Add(this.dataGridViewFolders);
            this.panelActivitiesContainer.Controls.Add(this.panelButtonsContainer);
            this.panelActivitiesContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelActivitiesContainer.Location = new System.Drawing.Point(3, 3);
            this.panelActivitiesContainer.Name = "panelActivitiesContainer";
            this.panelActivitiesContainer.Size = new System.Drawing.Size(367, 355);
            this.panelActivitiesContainer.TabIndex = 11;
            // 
            // dataGridViewFolders
            // 
            this.dataGridViewFolders.AllowUserToAddRows = false;
            this.dataGridViewFolders.AllowUserToResizeColumns = false;
            this.dataGridViewFolders.AllowUserToResizeRows = false;
            this.dataGridViewFolders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFolders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName});
            this.dataGridViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFolders.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFolders.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewFolders.Name = "dataGridViewFolders";
            this.dataGridViewFolders.RowHeadersVisible = false;
            this.dataGridViewFolders.RowTemplate.Height = 34;
            this.dataGridViewFolders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFolders.Size = new System.Drawing.Size(325, 355);
            this.dataGridViewFolders.TabIndex = 11;
            this.dataGridViewFolders.SelectionChanged += new System.EventHandler(this.dataGridViewFolders_SelectionChanged);
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "Name";
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnName.Width = 300;
            // 
            // panelButtonsContainer
            // 
            this.panelButtonsContainer.Controls.Add(this.panelBottomButtonsContainer);
            this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsContainer.Location = new System.Drawing.Point(325, 0);
            this.panelButtonsContainer.Name = "panelButtonsContainer";
            this.panelButtonsContainer.Size = new System.Drawing.Size(42, 355);
            this.panelButtonsContainer.TabIndex = 10;
            // 
            // panelBottomButtonsContainer
            // 
            this.panelBottomButtonsContainer.Controls.Add(this.buttonAddFolders);
            this.panelBottomButtonsContainer.Controls.Add(this.buttonRemoveFolders);
            this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 141);
            this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
            this.panelBottomButtonsContainer.Padding = new System.Windows.Forms.Padding(4);
            this.panelBottomButtonsContainer.Size = new System.Drawing.Size(42, 214);
            this.panelBottomButtonsContainer.TabIndex = 0;
            // 
            // buttonAddFolders
            // 
            this.buttonAddFolders.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAddFolders.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonAddFolders.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
            this.buttonAddFolders.Location = new System.Drawing.Point(4, 150);
            this.buttonAddFolders.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAddFolders.Name = "buttonAddFolders";
            this.buttonAddFolders.Size = new System.Drawing.Size(34, 30);
            this.buttonAddFolders.TabIndex = 5;
            this.buttonAddFolders.UseVisualStyleBackColor = false;
            this.buttonAddFolders.Click += new System.EventHandler(this.buttonAddFolders_Click);
            // 
            // buttonRemoveFolders
            // 
            this.buttonRemoveFolders.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonRemoveFolders.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonRemoveFolders.Enabled = false;
            this.buttonRemoveFolders.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
            this.buttonRemoveFolders.Location = new System.Drawing.Point(4, 180);
            this.buttonRemoveFolders.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRemoveFolders.Name = "buttonRemoveFolders";
            this.buttonRemoveFolders.Size = new System.Drawing.Size(34, 30);
            this.buttonRemoveFolders.TabIndex = 7;
            this.buttonRemoveFolders.UseVisualStyleBackColor = false;
            this.buttonRemoveFolders.Click += new System.EventHandler(this.buttonRemoveFolders_Click);
            // 
            // tabPageWorkplaces
            // 
            this.tabPageWorkplaces.Controls.Add(this.panelTrainingContainer);
            this.tabPageWorkplaces.Location = new System.Drawing.Point(4, 26);
            this.tabPageWorkplaces.Name = "tabPageWorkplaces";
            this.tabPageWorkplaces.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWorkplaces.Size = new System.Drawing.Size(373, 361);
            this.tabPageWorkplaces.TabIndex = 2;
            this.tabPageWorkplaces.Text = "Workplaces";
            this.tabPageWorkplaces.UseVisualStyleBackColor = true;
            // 
            // panelTrainingContainer
            // 
            this.panelTrainingContainer.Controls.Add(this.dataGridViewWorkplaces);
            this.panelTrainingContainer.Controls.Add(this.panelButtonsSide);
            this.panelTrainingContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTrainingContainer.Location = new System.Drawing.Point(3, 3);
            this.panelTrainingContainer.Name = "panelTrainingContainer";
            this.panelTrainingContainer.Size = new System.Drawing.Size(367, 355);
            this.panelTrainingContainer.TabIndex = 11;
            // 
            // dataGridViewWorkplaces
            // 
            this.dataGridViewWorkplaces.AllowUserToAddRows = false;
            this.dataGridViewWorkplaces.AllowUserToResizeColumns = false;
            this.dataGridViewWorkplaces.AllowUserToResizeRows = false;
            this.dataGridViewWorkplaces.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWorkplaces.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.dataGridViewWorkplaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewWorkplaces.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewWorkplaces.Margin = new System.Windows.Forms.Padding(10);
            this.dataGridViewWorkplaces.Name = "dataGridViewWorkplaces";
            this.dataGridViewWorkplaces.RowHeadersVisible = false;
            this.dataGridViewWorkplaces.RowTemplate.Height = 34;
            this.dataGridViewWorkplaces.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewWorkplaces.Size = new System.Drawing.Size(325, 355);
            this.dataGridViewWorkplaces.TabIndex = 11;
            this.dataGridViewWorkplaces.SelectionChanged += new System.EventHandler(this.dataGridViewWorkplaces_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // panelButtonsSide
            // 
            this.panelButtonsSide.Controls.Add(this.panelButtonsBottom);
            this.panelButtonsSide.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSide.Location = new System.Drawing.Point(325, 0);
            this.panelButtonsSide.Name = "panelButtonsSide";
            this.panelButtonsSide.Size = new System.Drawing.Size(42, 355);
            this.panelButtonsSide.TabIndex = 10;
            // 
            // panelButtonsBottom
            // 
            this.panelButtonsBottom.Controls.Add(this.buttonAddWorkplaces);
            this.panelButtonsBottom.Controls.Add(this.buttonRemoveWorkplaces);
            this.panelButtonsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtonsBottom.Location = new System.Drawing.Point(0, 141);
            this.panelButtonsBottom.Name = "panelButtonsBottom";
            this.panelButtonsBottom.Padding = new System.Windows.Forms.Padding(4);
            this.panelButtonsBottom.Size = new System.Drawing.Size(42, 214);
            this.panelButtonsBottom.TabIndex = 0;
            // 
            // buttonAddWorkplaces
            // 
            this.buttonAddWorkplaces.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAddWorkplaces.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonAddWorkplaces.Image = global::SelriVex.Dialogs.Properties.Resources.plus_16_16;
            this.buttonAddWorkplaces.Location = new System.Drawing.Point(4, 150);
            this.buttonAddWorkplaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAddWorkplaces.Name = "buttonAddWorkplaces";
            this.buttonAddWorkplaces.Size = new System.Drawing.Size(34, 30);
            this.buttonAddWorkplaces.TabIndex = 5;
            this.buttonAddWorkplaces.UseVisualStyleBackColor = false;
            this.buttonAddWorkplaces.Click += new System.EventHandler(this.buttonAddWorkplaces_Click);
            // 
            // buttonRemoveWorkplaces
            // 
            this.buttonRemoveWorkplaces.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonRemoveWorkplaces.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonRemoveWorkplaces.Enabled = false;
            this.buttonRemoveWorkplaces.Image = global::SelriVex.Dialogs.Properties.Resources.minus_16_16;
            this.buttonRemoveWorkplaces.Location = new System.Drawing.Point(4, 180);
            this.buttonRemoveWorkplaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRemoveWorkplaces.Name = "buttonRemoveWorkplaces";
            this.buttonRemoveWorkplaces.Size = new System.Drawing.Size(34, 30);
            this.buttonRemoveWorkplaces.TabIndex = 7;
            this.buttonRemoveWorkplaces.UseVisualStyleBackColor = false;
            this.buttonRemoveWorkplaces.Click += new System.EventHandler(this.buttonRemoveWorkplaces_Click);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // EditCameraAssignment
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(381, 437);
            this.Controls.Add(this.panelMainContent);
            this.Controls.Add(this.panelControlButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(397, 476);
            this.Name = "EditCameraAssignment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Camera assignment setting";
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtonsRight.ResumeLayout(false);
            this.panelMainContent.ResumeLayout(false);
            this.tabControlCameraSetting.ResumeLayout(false);
            this.tabPageFolders.ResumeLayout(false);
            this.panelActivitiesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).EndInit();
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.tabPageWorkplaces.ResumeLayout(false);
            this.panelTrainingContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWorkplaces)).EndInit();
            this.panelButtonsSide.ResumeLayout(false);
            this.panelButtonsBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;
        private Panel panelControlButtons;
        private Panel panelMainContent;
        private Panel panelControlButtonsRight;
        private ImageList imageListIcons;
        private TabControl tabControlCameraSetting;
        private TabPage tabPageFolders;
        private Panel panelActivitiesContainer;
        private DataGridView dataGridViewFolders;
        private Panel panelButtonsContainer;
        private Panel panelBottomButtonsContainer;
        private Button buttonAddFolders;
        private Button buttonRemoveFolders;
        private TabPage tabPageWorkplaces;
        private Panel panelTrainingContainer;
        private DataGridView dataGridViewWorkplaces;
        private Panel panelButtonsSide;
        private Panel panelButtonsBottom;
        private Button buttonAddWorkplaces;
        private Button buttonRemoveWorkplaces;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    }
}
