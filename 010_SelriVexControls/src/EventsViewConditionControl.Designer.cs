namespace SelriVex.Controls
{
    partial class EventsViewConditionControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguageChanged -= Manager_ActiveLanguageChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelNameContainer = new System.Windows.Forms.Panel();
            this.linkLabelName = new System.Windows.Forms.LinkLabel();
            this.checkBoxConditionName = new System.Windows.Forms.CheckBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.panelCondition = new System.Windows.Forms.Panel();
            this.panelConditionDetails = new System.Windows.Forms.Panel();
            this.labelConditionDetails = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.panel1 = new TransparentPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            this.panelNameContainer.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelCondition.SuspendLayout();
            this.panelConditionDetails.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.panelHeader.Controls.Add(this.panelNameContainer);
            this.panelHeader.Controls.Add(this.buttonDelete);
            this.panelHeader.Controls.Add(this.panel3);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 1);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelHeader.Size = new System.Drawing.Size(393, 23);
            this.panelHeader.TabIndex = 0;
            // 
            // panelNameContainer
            // 
            this.panelNameContainer.Controls.Add(this.linkLabelName);
            this.panelNameContainer.Controls.Add(this.checkBoxConditionName);
            this.panelNameContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNameContainer.Location = new System.Drawing.Point(4, 0);
            this.panelNameContainer.Name = "panelNameContainer";
            this.panelNameContainer.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelNameContainer.Size = new System.Drawing.Size(347, 23);
            this.panelNameContainer.TabIndex = 1;
            // 
            // linkLabelName
            // 
            this.linkLabelName.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(119)))), ((int)(((byte)(169)))));
            this.linkLabelName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.linkLabelName.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(79)))), ((int)(((byte)(112)))));
            this.linkLabelName.Location = new System.Drawing.Point(18, 2);
            this.linkLabelName.Name = "linkLabelName";
            this.linkLabelName.Size = new System.Drawing.Size(329, 21);
            this.linkLabelName.TabIndex = 2;
            this.linkLabelName.TabStop = true;
            this.linkLabelName.Text = "none";
            this.linkLabelName.VisitedLinkColor = System.Drawing.Color.White;
            this.linkLabelName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelName_LinkClicked);
            this.linkLabelName.Click += new System.EventHandler(this.linkLabelName_Click);
            // 
            // checkBoxConditionName
            // 
            this.checkBoxConditionName.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxConditionName.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBoxConditionName.Font = new System.Drawing.Font("Segoe UI", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.checkBoxConditionName.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.checkBoxConditionName.Location = new System.Drawing.Point(0, 2);
            this.checkBoxConditionName.Name = "checkBoxConditionName";
            this.checkBoxConditionName.Size = new System.Drawing.Size(18, 21);
            this.checkBoxConditionName.TabIndex = 0;
            this.checkBoxConditionName.UseVisualStyleBackColor = true;
            this.checkBoxConditionName.CheckedChanged += new System.EventHandler(this.checkBoxConditionName_CheckedChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelete.Image = global::SelriVex.Controls.Properties.Resources.GT_Cross_Gray_19;
            this.buttonDelete.Location = new System.Drawing.Point(351, 0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(21, 23);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseEnter += new System.EventHandler(this.buttonDelete_MouseEnter);
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonDetails);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(372, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panel3.Size = new System.Drawing.Size(21, 23);
            this.panel3.TabIndex = 3;
            // 
            // buttonDetails
            // 
            this.buttonDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDetails.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.buttonDetails.FlatAppearance.BorderSize = 0;
            this.buttonDetails.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonDetails.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDetails.Image = global::SelriVex.Controls.Properties.Resources.EV_Details_Show_19;
            this.buttonDetails.Location = new System.Drawing.Point(0, 0);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(21, 22);
            this.buttonDetails.TabIndex = 0;
            this.buttonDetails.UseVisualStyleBackColor = true;
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            this.buttonDetails.MouseEnter += new System.EventHandler(this.buttonDetails_MouseEnter);
            this.buttonDetails.MouseLeave += new System.EventHandler(this.buttonDetails_MouseLeave);
            // 
            // panelCondition
            // 
            this.panelCondition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCondition.Controls.Add(this.panelConditionDetails);
            this.panelCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCondition.Location = new System.Drawing.Point(0, 24);
            this.panelCondition.Name = "panelCondition";
            this.panelCondition.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.panelCondition.Size = new System.Drawing.Size(393, 204);
            this.panelCondition.TabIndex = 1;
            // 
            // panelConditionDetails
            // 
            this.panelConditionDetails.AutoScroll = true;
            this.panelConditionDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelConditionDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.panelConditionDetails.Controls.Add(this.panel1);
            this.panelConditionDetails.Controls.Add(this.labelConditionDetails);
            this.panelConditionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConditionDetails.Location = new System.Drawing.Point(0, 1);
            this.panelConditionDetails.Name = "panelConditionDetails";
            this.panelConditionDetails.Size = new System.Drawing.Size(393, 203);
            this.panelConditionDetails.TabIndex = 0;
            // 
            // labelConditionDetails
            // 
            this.labelConditionDetails.AutoEllipsis = true;
            this.labelConditionDetails.BackColor = System.Drawing.Color.Transparent;
            this.labelConditionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConditionDetails.Location = new System.Drawing.Point(0, 0);
            this.labelConditionDetails.MinimumSize = new System.Drawing.Size(0, 26);
            this.labelConditionDetails.Name = "labelConditionDetails";
            this.labelConditionDetails.Padding = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.labelConditionDetails.Size = new System.Drawing.Size(393, 203);
            this.labelConditionDetails.TabIndex = 0;
            this.labelConditionDetails.Text = "label1";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(364, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(29, 203);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(29, 22);
            this.panel2.TabIndex = 0;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonEdit.FlatAppearance.BorderSize = 0;
            this.buttonEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEdit.Image = global::SelriVex.Controls.Properties.Resources.PM_Upravit_16_BW;
            this.buttonEdit.Location = new System.Drawing.Point(8, 0);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(21, 22);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            this.buttonEdit.MouseEnter += new System.EventHandler(this.buttonEdit_MouseEnter);
            this.buttonEdit.MouseLeave += new System.EventHandler(this.buttonEdit_MouseLeave);
            // 
            // EventsViewConditionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Controls.Add(this.panelCondition);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "EventsViewConditionControl";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.Size = new System.Drawing.Size(393, 229);
            this.panelHeader.ResumeLayout(false);
            this.panelNameContainer.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelCondition.ResumeLayout(false);
            this.panelConditionDetails.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelCondition;
        private System.Windows.Forms.Panel panelConditionDetails;
        private System.Windows.Forms.CheckBox checkBoxConditionName;
        private System.Windows.Forms.Label labelConditionDetails;
        private System.Windows.Forms.LinkLabel linkLabelName;
        private System.Windows.Forms.Panel panelNameContainer;
        private TransparentPanel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonDetails;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDelete;
    }
}
