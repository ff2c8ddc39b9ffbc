using SelriVex.Dialogs.Properties;

namespace SelriVex.Dialogs {
    partial class EditWebVisualizationSettingDlg {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWebVisualizationSettingDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.treeViewVisualizationSetting = new System.Windows.Forms.TreeView();
            this.panelMainContainer = new System.Windows.Forms.Panel();
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.panelButtonsBottomContainer = new System.Windows.Forms.Panel();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonNewFamily = new System.Windows.Forms.Button();
            this.buttonNewResource = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMainContainer.SuspendLayout();
            this.panelButtonsContainer.SuspendLayout();
            this.panelButtonsBottomContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(257, 4);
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
            this.buttonOK.Location = new System.Drawing.Point(57, 4);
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
            this.buttonCancel.Location = new System.Drawing.Point(157, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 37);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // treeViewVisualizationSetting
            // 
            this.treeViewVisualizationSetting.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewVisualizationSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewVisualizationSetting.HideSelection = false;
            this.treeViewVisualizationSetting.Location = new System.Drawing.Point(4, 4);
            this.treeViewVisualizationSetting.Name = "treeViewVisualizationSetting";
            this.treeViewVisualizationSetting.Size = new System.Drawing.Size(367, 361);
            this.treeViewVisualizationSetting.TabIndex = 9;
            this.treeViewVisualizationSetting.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewVisualizationSetting_AfterSelect);
            this.treeViewVisualizationSetting.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewVisualizationSetting_NodeMouseDoubleClick);
            // 
            // panelMainContainer
            // 
            this.panelMainContainer.Controls.Add(this.treeViewVisualizationSetting);
            this.panelMainContainer.Controls.Add(this.panelButtonsContainer);
            this.panelMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContainer.Location = new System.Drawing.Point(0, 0);
            this.panelMainContainer.Name = "panelMainContainer";
            this.panelMainContainer.Padding = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.panelMainContainer.Size = new System.Drawing.Size(413, 365);
            this.panelMainContainer.TabIndex = 10;
            // 
            // panelButtonsContainer
            // 
            this.panelButtonsContainer.Controls.Add(this.panelButtonsBottomContainer);
            this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsContainer.Location = new System.Drawing.Point(371, 4);
            this.panelButtonsContainer.Name = "panelButtonsContainer";
            this.panelButtonsContainer.Size = new System.Drawing.Size(42, 361);
            this.panelButtonsContainer.TabIndex = 10;
            // 
            // panelButtonsBottomContainer
            // 
            this.panelButtonsBottomContainer.Controls.Add(this.buttonUp);
            this.panelButtonsBottomContainer.Controls.Add(this.buttonDown);
            this.panelButtonsBottomContainer.Controls.Add(this.buttonNewFamily);
            this.panelButtonsBottomContainer.Controls.Add(this.buttonNewResource);
            this.panelButtonsBottomContainer.Controls.Add(this.buttonEdit);
            this.panelButtonsBottomContainer.Controls.Add(this.buttonDelete);
            this.panelButtonsBottomContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtonsBottomContainer.Location = new System.Drawing.Point(0, 169);
            this.panelButtonsBottomContainer.Name = "panelButtonsBottomContainer";
            this.panelButtonsBottomContainer.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.panelButtonsBottomContainer.Size = new System.Drawing.Size(42, 192);
            this.panelButtonsBottomContainer.TabIndex = 0;
            // 
            // buttonUp
            // 
            this.buttonUp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonUp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonUp.Enabled = false;
            this.buttonUp.Image = Resources.Up_24;
            this.buttonUp.Location = new System.Drawing.Point(4, 12);
            this.buttonUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(34, 30);
            this.buttonUp.TabIndex = 13;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDown.Enabled = false;
            this.buttonDown.Image = Resources.Down_24;
            this.buttonDown.Location = new System.Drawing.Point(4, 42);
            this.buttonDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(34, 30);
            this.buttonDown.TabIndex = 14;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonNewFamily
            // 
            this.buttonNewFamily.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewFamily.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNewFamily.Image = Resources.Folder_new_24;
            this.buttonNewFamily.Location = new System.Drawing.Point(4, 72);
            this.buttonNewFamily.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewFamily.Name = "buttonNewFamily";
            this.buttonNewFamily.Size = new System.Drawing.Size(34, 30);
            this.buttonNewFamily.TabIndex = 11;
            this.buttonNewFamily.UseVisualStyleBackColor = false;
            this.buttonNewFamily.Click += new System.EventHandler(this.buttonNewFamily_Click);
            // 
            // buttonNewResource
            // 
            this.buttonNewResource.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewResource.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNewResource.Enabled = false;
            this.buttonNewResource.Image = Resources.plus_16_16;
            this.buttonNewResource.Location = new System.Drawing.Point(4, 102);
            this.buttonNewResource.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewResource.Name = "buttonNewResource";
            this.buttonNewResource.Size = new System.Drawing.Size(34, 30);
            this.buttonNewResource.TabIndex = 10;
            this.buttonNewResource.UseVisualStyleBackColor = false;
            this.buttonNewResource.Click += new System.EventHandler(this.buttonNewResource_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Image = Resources.item_edit_16;
            this.buttonEdit.Location = new System.Drawing.Point(4, 132);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(34, 30);
            this.buttonEdit.TabIndex = 11;
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDelete.Enabled = false;
            this.buttonDelete.Image = Resources.minus_16_16;
            this.buttonDelete.Location = new System.Drawing.Point(4, 162);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(34, 30);
            this.buttonDelete.TabIndex = 12;
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 47);
            this.panel1.TabIndex = 11;
            // 
            // EditWebVisualizationSettingDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(413, 412);
            this.Controls.Add(this.panelMainContainer);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditWebVisualizationSettingDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Visualization configuration";
            this.panelMainContainer.ResumeLayout(false);
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelButtonsBottomContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TreeView treeViewVisualizationSetting;
        private System.Windows.Forms.Panel panelMainContainer;
        private System.Windows.Forms.Panel panelButtonsContainer;
        private System.Windows.Forms.Panel panelButtonsBottomContainer;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonNewFamily;
        private System.Windows.Forms.Button buttonNewResource;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Panel panel1;
    }
}
