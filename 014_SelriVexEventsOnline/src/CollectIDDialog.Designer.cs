namespace SelriVex.EventsOnline
{
    partial class CollectIDDialog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectIDDialog));
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButtonReleaseCurrentDoNotCreateNew = new System.Windows.Forms.RadioButton();
            this.radioButtonKeepCurrentUser = new System.Windows.Forms.RadioButton();
            this.radioButtonReleaseCurrentCreateNew = new System.Windows.Forms.RadioButton();
            this.checkBoxReleaseIfAssigned = new System.Windows.Forms.CheckBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxOneShotCard = new System.Windows.Forms.CheckBox();
            this.checkBoxVisitors = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBoxChangeFlags = new System.Windows.Forms.CheckBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.radioButtonUseNewDescription = new System.Windows.Forms.RadioButton();
            this.radioButtonUseCurrentDescription = new System.Windows.Forms.RadioButton();
            this.panel13 = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.pictureBoxCardStatus = new System.Windows.Forms.PictureBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.labelUID = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.labelPersonalCard = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelDescriptionPattern = new System.Windows.Forms.Label();
            this.labelStartIndex = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonSaveAll = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxAPSKey = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCardStatus)).BeginInit();
            this.panel14.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel2.Size = new System.Drawing.Size(560, 350);
            this.panel2.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
            this.panel5.Controls.Add(this.panel4);
            this.panel5.Controls.Add(this.panel12);
            this.panel5.Controls.Add(this.panel11);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(8, 8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(544, 339);
            this.panel5.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.radioButtonReleaseCurrentDoNotCreateNew);
            this.panel4.Controls.Add(this.radioButtonKeepCurrentUser);
            this.panel4.Controls.Add(this.radioButtonReleaseCurrentCreateNew);
            this.panel4.Controls.Add(this.checkBoxReleaseIfAssigned);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(144, 233);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(1, 2, 2, 0);
            this.panel4.Size = new System.Drawing.Size(400, 106);
            this.panel4.TabIndex = 5;
            // 
            // radioButtonReleaseCurrentDoNotCreateNew
            // 
            this.radioButtonReleaseCurrentDoNotCreateNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonReleaseCurrentDoNotCreateNew.Location = new System.Drawing.Point(1, 80);
            this.radioButtonReleaseCurrentDoNotCreateNew.Name = "radioButtonReleaseCurrentDoNotCreateNew";
            this.radioButtonReleaseCurrentDoNotCreateNew.Size = new System.Drawing.Size(397, 26);
            this.radioButtonReleaseCurrentDoNotCreateNew.TabIndex = 3;
            this.radioButtonReleaseCurrentDoNotCreateNew.TabStop = true;
            this.radioButtonReleaseCurrentDoNotCreateNew.Text = "If assigned, release from current user, do not create new user";
            this.radioButtonReleaseCurrentDoNotCreateNew.UseVisualStyleBackColor = true;
            // 
            // radioButtonKeepCurrentUser
            // 
            this.radioButtonKeepCurrentUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonKeepCurrentUser.Location = new System.Drawing.Point(1, 54);
            this.radioButtonKeepCurrentUser.Name = "radioButtonKeepCurrentUser";
            this.radioButtonKeepCurrentUser.Size = new System.Drawing.Size(397, 26);
            this.radioButtonKeepCurrentUser.TabIndex = 2;
            this.radioButtonKeepCurrentUser.TabStop = true;
            this.radioButtonKeepCurrentUser.Text = "If assigned, keep current user, do not create new user";
            this.radioButtonKeepCurrentUser.UseVisualStyleBackColor = true;
            // 
            // radioButtonReleaseCurrentCreateNew
            // 
            this.radioButtonReleaseCurrentCreateNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonReleaseCurrentCreateNew.Location = new System.Drawing.Point(1, 28);
            this.radioButtonReleaseCurrentCreateNew.Name = "radioButtonReleaseCurrentCreateNew";
            this.radioButtonReleaseCurrentCreateNew.Size = new System.Drawing.Size(397, 26);
            this.radioButtonReleaseCurrentCreateNew.TabIndex = 1;
            this.radioButtonReleaseCurrentCreateNew.TabStop = true;
            this.radioButtonReleaseCurrentCreateNew.Text = "If assigned, release from current user, assign to newly  created user";
            this.radioButtonReleaseCurrentCreateNew.UseVisualStyleBackColor = true;
            // 
            // checkBoxReleaseIfAssigned
            // 
            this.checkBoxReleaseIfAssigned.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxReleaseIfAssigned.Location = new System.Drawing.Point(1, 2);
            this.checkBoxReleaseIfAssigned.Name = "checkBoxReleaseIfAssigned";
            this.checkBoxReleaseIfAssigned.Size = new System.Drawing.Size(397, 26);
            this.checkBoxReleaseIfAssigned.TabIndex = 0;
            this.checkBoxReleaseIfAssigned.Text = "Release if assigned";
            this.checkBoxReleaseIfAssigned.UseVisualStyleBackColor = true;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.panel1);
            this.panel12.Controls.Add(this.panel15);
            this.panel12.Controls.Add(this.panel13);
            this.panel12.Controls.Add(this.panel14);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(144, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(400, 233);
            this.panel12.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxAPSKey);
            this.panel1.Controls.Add(this.checkBoxOneShotCard);
            this.panel1.Controls.Add(this.checkBoxVisitors);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.checkBoxChangeFlags);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 123);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1, 2, 2, 0);
            this.panel1.Size = new System.Drawing.Size(400, 110);
            this.panel1.TabIndex = 4;
            // 
            // checkBoxOneShotCard
            // 
            this.checkBoxOneShotCard.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxOneShotCard.Location = new System.Drawing.Point(21, 54);
            this.checkBoxOneShotCard.Name = "checkBoxOneShotCard";
            this.checkBoxOneShotCard.Size = new System.Drawing.Size(377, 26);
            this.checkBoxOneShotCard.TabIndex = 2;
            this.checkBoxOneShotCard.Text = "One shot card";
            this.checkBoxOneShotCard.UseVisualStyleBackColor = true;
            // 
            // checkBoxVisitors
            // 
            this.checkBoxVisitors.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxVisitors.Location = new System.Drawing.Point(21, 28);
            this.checkBoxVisitors.Name = "checkBoxVisitors";
            this.checkBoxVisitors.Size = new System.Drawing.Size(377, 26);
            this.checkBoxVisitors.TabIndex = 1;
            this.checkBoxVisitors.Text = "Visitor's card";
            this.checkBoxVisitors.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(1, 28);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(20, 82);
            this.panel3.TabIndex = 6;
            // 
            // checkBoxChangeFlags
            // 
            this.checkBoxChangeFlags.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxChangeFlags.Location = new System.Drawing.Point(1, 2);
            this.checkBoxChangeFlags.Name = "checkBoxChangeFlags";
            this.checkBoxChangeFlags.Size = new System.Drawing.Size(397, 26);
            this.checkBoxChangeFlags.TabIndex = 0;
            this.checkBoxChangeFlags.Text = "Change flags:";
            this.checkBoxChangeFlags.UseVisualStyleBackColor = true;
            this.checkBoxChangeFlags.CheckedChanged += new System.EventHandler(this.checkBoxChangeFlags_CheckedChanged);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.radioButtonUseNewDescription);
            this.panel15.Controls.Add(this.radioButtonUseCurrentDescription);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(0, 64);
            this.panel15.Name = "panel15";
            this.panel15.Padding = new System.Windows.Forms.Padding(1, 2, 2, 2);
            this.panel15.Size = new System.Drawing.Size(400, 59);
            this.panel15.TabIndex = 3;
            // 
            // radioButtonUseNewDescription
            // 
            this.radioButtonUseNewDescription.Checked = true;
            this.radioButtonUseNewDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonUseNewDescription.Location = new System.Drawing.Point(1, 28);
            this.radioButtonUseNewDescription.Name = "radioButtonUseNewDescription";
            this.radioButtonUseNewDescription.Size = new System.Drawing.Size(397, 26);
            this.radioButtonUseNewDescription.TabIndex = 1;
            this.radioButtonUseNewDescription.TabStop = true;
            this.radioButtonUseNewDescription.Text = "New ()";
            this.radioButtonUseNewDescription.UseVisualStyleBackColor = true;
            // 
            // radioButtonUseCurrentDescription
            // 
            this.radioButtonUseCurrentDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonUseCurrentDescription.Location = new System.Drawing.Point(1, 2);
            this.radioButtonUseCurrentDescription.Name = "radioButtonUseCurrentDescription";
            this.radioButtonUseCurrentDescription.Size = new System.Drawing.Size(397, 26);
            this.radioButtonUseCurrentDescription.TabIndex = 0;
            this.radioButtonUseCurrentDescription.Text = "Current ()";
            this.radioButtonUseCurrentDescription.UseVisualStyleBackColor = true;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.labelStatus);
            this.panel13.Controls.Add(this.pictureBoxCardStatus);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 32);
            this.panel13.Name = "panel13";
            this.panel13.Padding = new System.Windows.Forms.Padding(1, 2, 2, 0);
            this.panel13.Size = new System.Drawing.Size(400, 32);
            this.panel13.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Location = new System.Drawing.Point(31, 2);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(367, 30);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "label3";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxCardStatus
            // 
            this.pictureBoxCardStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxCardStatus.Location = new System.Drawing.Point(1, 2);
            this.pictureBoxCardStatus.Name = "pictureBoxCardStatus";
            this.pictureBoxCardStatus.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxCardStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxCardStatus.TabIndex = 0;
            this.pictureBoxCardStatus.TabStop = false;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.labelUID);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Padding = new System.Windows.Forms.Padding(1, 2, 2, 0);
            this.panel14.Size = new System.Drawing.Size(400, 32);
            this.panel14.TabIndex = 1;
            // 
            // labelUID
            // 
            this.labelUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUID.Location = new System.Drawing.Point(1, 2);
            this.labelUID.Name = "labelUID";
            this.labelUID.Size = new System.Drawing.Size(397, 30);
            this.labelUID.TabIndex = 0;
            this.labelUID.Text = "label3";
            this.labelUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.labelPersonalCard);
            this.panel11.Controls.Add(this.label2);
            this.panel11.Controls.Add(this.label1);
            this.panel11.Controls.Add(this.labelDescriptionPattern);
            this.panel11.Controls.Add(this.labelStartIndex);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(144, 339);
            this.panel11.TabIndex = 0;
            // 
            // labelPersonalCard
            // 
            this.labelPersonalCard.AutoSize = true;
            this.labelPersonalCard.Location = new System.Drawing.Point(12, 214);
            this.labelPersonalCard.Name = "labelPersonalCard";
            this.labelPersonalCard.Size = new System.Drawing.Size(78, 15);
            this.labelPersonalCard.TabIndex = 4;
            this.labelPersonalCard.Text = "Personal card";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Status";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Card ID";
            // 
            // labelDescriptionPattern
            // 
            this.labelDescriptionPattern.AutoSize = true;
            this.labelDescriptionPattern.Location = new System.Drawing.Point(12, 72);
            this.labelDescriptionPattern.Name = "labelDescriptionPattern";
            this.labelDescriptionPattern.Size = new System.Drawing.Size(67, 15);
            this.labelDescriptionPattern.TabIndex = 2;
            this.labelDescriptionPattern.Text = "Description";
            // 
            // labelStartIndex
            // 
            this.labelStartIndex.AutoSize = true;
            this.labelStartIndex.Location = new System.Drawing.Point(12, 129);
            this.labelStartIndex.Name = "labelStartIndex";
            this.labelStartIndex.Size = new System.Drawing.Size(34, 15);
            this.labelStartIndex.TabIndex = 3;
            this.labelStartIndex.Text = "Flags";
            // 
            // panelBottom
            // 
            this.panelBottom.AutoSize = true;
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.buttonSaveAll);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.buttonHelp);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 350);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(560, 46);
            this.panelBottom.TabIndex = 4;
            // 
            // buttonSaveAll
            // 
            this.buttonSaveAll.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonSaveAll.Location = new System.Drawing.Point(182, 9);
            this.buttonSaveAll.Name = "buttonSaveAll";
            this.buttonSaveAll.Size = new System.Drawing.Size(95, 34);
            this.buttonSaveAll.TabIndex = 1;
            this.buttonSaveAll.Text = "Save all";
            this.buttonSaveAll.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(81, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(95, 34);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSave_KeyDown);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(384, 9);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(95, 34);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(283, 9);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 34);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxAPSKey
            // 
            this.checkBoxAPSKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxAPSKey.Location = new System.Drawing.Point(21, 80);
            this.checkBoxAPSKey.Name = "checkBoxAPSKey";
            this.checkBoxAPSKey.Size = new System.Drawing.Size(377, 26);
            this.checkBoxAPSKey.TabIndex = 7;
            this.checkBoxAPSKey.Text = "APS Key card";
            this.checkBoxAPSKey.UseVisualStyleBackColor = true;
            // 
            // CollectIDDialog
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.ClientSize = new System.Drawing.Size(560, 404);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CollectIDDialog";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Collect ID options";
            this.Shown += new System.EventHandler(this.CollectIDDialog_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCardStatus)).EndInit();
            this.panel14.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelDescriptionPattern;
        private System.Windows.Forms.Label labelStartIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButtonUseCurrentDescription;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton radioButtonUseNewDescription;
        private System.Windows.Forms.Label labelUID;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.PictureBox pictureBoxCardStatus;
        private System.Windows.Forms.CheckBox checkBoxVisitors;
        private System.Windows.Forms.CheckBox checkBoxOneShotCard;
        private System.Windows.Forms.Button buttonSaveAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxChangeFlags;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBoxReleaseIfAssigned;
        private System.Windows.Forms.Label labelPersonalCard;
        private System.Windows.Forms.RadioButton radioButtonReleaseCurrentDoNotCreateNew;
        private System.Windows.Forms.RadioButton radioButtonKeepCurrentUser;
        private System.Windows.Forms.RadioButton radioButtonReleaseCurrentCreateNew;
        private System.Windows.Forms.CheckBox checkBoxAPSKey;
    }
}
