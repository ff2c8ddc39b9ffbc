namespace SelriVex.Dialogs
{
    partial class ConfirmationDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmationDlg));
            this.panelButtonsContainer = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelConfirmationHeader = new System.Windows.Forms.Panel();
            this.labelNotice = new System.Windows.Forms.Label();
            this.pictureBoxAlertLevelRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxAlertLevelLeft = new System.Windows.Forms.PictureBox();
            this.panelInstruction = new System.Windows.Forms.Panel();
            this.panelInstructionInner = new System.Windows.Forms.Panel();
            this.labelInstructionText = new System.Windows.Forms.Label();
            this.labelInstructionCaption = new System.Windows.Forms.Label();
            this.panelConfirmation = new System.Windows.Forms.Panel();
            this.textBoxConfirmation = new System.Windows.Forms.TextBox();
            this.panelConfirmationCaption = new System.Windows.Forms.Panel();
            this.labelConfirmationCaption = new System.Windows.Forms.Label();
            this.labelAlreadyConfirmed = new System.Windows.Forms.Label();
            this.panelButtonsContainer.SuspendLayout();
            this.panelConfirmationHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlertLevelRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlertLevelLeft)).BeginInit();
            this.panelInstruction.SuspendLayout();
            this.panelInstructionInner.SuspendLayout();
            this.panelConfirmation.SuspendLayout();
            this.panelConfirmationCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtonsContainer
            // 
            this.panelButtonsContainer.Controls.Add(this.buttonOK);
            this.panelButtonsContainer.Controls.Add(this.buttonCancel);
            this.panelButtonsContainer.Controls.Add(this.buttonHelp);
            this.panelButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtonsContainer.Location = new System.Drawing.Point(4, 312);
            this.panelButtonsContainer.Name = "panelButtonsContainer";
            this.panelButtonsContainer.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelButtonsContainer.Size = new System.Drawing.Size(428, 38);
            this.panelButtonsContainer.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(149, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(93, 34);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(242, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(93, 34);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Storno";
            // 
            // buttonHelp
            // 
            this.buttonHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHelp.Location = new System.Drawing.Point(335, 4);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(93, 34);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "Nápověda";
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panelConfirmationHeader
            // 
            this.panelConfirmationHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.panelConfirmationHeader.Controls.Add(this.labelNotice);
            this.panelConfirmationHeader.Controls.Add(this.pictureBoxAlertLevelRight);
            this.panelConfirmationHeader.Controls.Add(this.pictureBoxAlertLevelLeft);
            this.panelConfirmationHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConfirmationHeader.Location = new System.Drawing.Point(4, 8);
            this.panelConfirmationHeader.Name = "panelConfirmationHeader";
            this.panelConfirmationHeader.Size = new System.Drawing.Size(428, 39);
            this.panelConfirmationHeader.TabIndex = 6;
            // 
            // labelNotice
            // 
            this.labelNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNotice.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNotice.Location = new System.Drawing.Point(42, 0);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(344, 39);
            this.labelNotice.TabIndex = 2;
            this.labelNotice.Text = "labelNotice";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxAlertLevelRight
            // 
            this.pictureBoxAlertLevelRight.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAlertLevelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxAlertLevelRight.Image = global::SelriVex.Dialogs.Properties.Resources.GT_Alarm_32;
            this.pictureBoxAlertLevelRight.Location = new System.Drawing.Point(386, 0);
            this.pictureBoxAlertLevelRight.Name = "pictureBoxAlertLevelRight";
            this.pictureBoxAlertLevelRight.Size = new System.Drawing.Size(42, 39);
            this.pictureBoxAlertLevelRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxAlertLevelRight.TabIndex = 3;
            this.pictureBoxAlertLevelRight.TabStop = false;
            // 
            // pictureBoxAlertLevelLeft
            // 
            this.pictureBoxAlertLevelLeft.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAlertLevelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxAlertLevelLeft.Image = global::SelriVex.Dialogs.Properties.Resources.GT_Alarm_32;
            this.pictureBoxAlertLevelLeft.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxAlertLevelLeft.Name = "pictureBoxAlertLevelLeft";
            this.pictureBoxAlertLevelLeft.Size = new System.Drawing.Size(42, 39);
            this.pictureBoxAlertLevelLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxAlertLevelLeft.TabIndex = 1;
            this.pictureBoxAlertLevelLeft.TabStop = false;
            // 
            // panelInstruction
            // 
            this.panelInstruction.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelInstruction.Controls.Add(this.panelInstructionInner);
            this.panelInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInstruction.Location = new System.Drawing.Point(4, 47);
            this.panelInstruction.Name = "panelInstruction";
            this.panelInstruction.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelInstruction.Size = new System.Drawing.Size(428, 125);
            this.panelInstruction.TabIndex = 7;
            // 
            // panelInstructionInner
            // 
            this.panelInstructionInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.panelInstructionInner.Controls.Add(this.labelInstructionText);
            this.panelInstructionInner.Controls.Add(this.labelInstructionCaption);
            this.panelInstructionInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInstructionInner.Location = new System.Drawing.Point(0, 2);
            this.panelInstructionInner.Name = "panelInstructionInner";
            this.panelInstructionInner.Size = new System.Drawing.Size(428, 123);
            this.panelInstructionInner.TabIndex = 9;
            // 
            // labelInstructionText
            // 
            this.labelInstructionText.BackColor = System.Drawing.SystemColors.Window;
            this.labelInstructionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInstructionText.Location = new System.Drawing.Point(0, 29);
            this.labelInstructionText.Name = "labelInstructionText";
            this.labelInstructionText.Size = new System.Drawing.Size(428, 94);
            this.labelInstructionText.TabIndex = 1;
            this.labelInstructionText.Text = "label1";
            // 
            // labelInstructionCaption
            // 
            this.labelInstructionCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInstructionCaption.Location = new System.Drawing.Point(0, 0);
            this.labelInstructionCaption.Name = "labelInstructionCaption";
            this.labelInstructionCaption.Size = new System.Drawing.Size(428, 29);
            this.labelInstructionCaption.TabIndex = 0;
            this.labelInstructionCaption.Text = "Instruction";
            this.labelInstructionCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelConfirmation
            // 
            this.panelConfirmation.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelConfirmation.Controls.Add(this.textBoxConfirmation);
            this.panelConfirmation.Controls.Add(this.panelConfirmationCaption);
            this.panelConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfirmation.Location = new System.Drawing.Point(4, 172);
            this.panelConfirmation.Name = "panelConfirmation";
            this.panelConfirmation.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelConfirmation.Size = new System.Drawing.Size(428, 95);
            this.panelConfirmation.TabIndex = 8;
            // 
            // textBoxConfirmation
            // 
            this.textBoxConfirmation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxConfirmation.Location = new System.Drawing.Point(0, 28);
            this.textBoxConfirmation.Multiline = true;
            this.textBoxConfirmation.Name = "textBoxConfirmation";
            this.textBoxConfirmation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxConfirmation.Size = new System.Drawing.Size(428, 67);
            this.textBoxConfirmation.TabIndex = 1;
            this.textBoxConfirmation.TextChanged += new System.EventHandler(this.textBoxConfirmation_TextChanged);
            // 
            // panelConfirmationCaption
            // 
            this.panelConfirmationCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(252)))));
            this.panelConfirmationCaption.Controls.Add(this.labelConfirmationCaption);
            this.panelConfirmationCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConfirmationCaption.Location = new System.Drawing.Point(0, 2);
            this.panelConfirmationCaption.Name = "panelConfirmationCaption";
            this.panelConfirmationCaption.Size = new System.Drawing.Size(428, 26);
            this.panelConfirmationCaption.TabIndex = 0;
            // 
            // labelConfirmationCaption
            // 
            this.labelConfirmationCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelConfirmationCaption.Location = new System.Drawing.Point(0, 0);
            this.labelConfirmationCaption.Name = "labelConfirmationCaption";
            this.labelConfirmationCaption.Size = new System.Drawing.Size(428, 29);
            this.labelConfirmationCaption.TabIndex = 1;
            this.labelConfirmationCaption.Text = "Confirmation";
            this.labelConfirmationCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAlreadyConfirmed
            // 
            this.labelAlreadyConfirmed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(166)))));
            this.labelAlreadyConfirmed.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelAlreadyConfirmed.Location = new System.Drawing.Point(4, 267);
            this.labelAlreadyConfirmed.Name = "labelAlreadyConfirmed";
            this.labelAlreadyConfirmed.Size = new System.Drawing.Size(428, 45);
            this.labelAlreadyConfirmed.TabIndex = 9;
            this.labelAlreadyConfirmed.Text = "labelAlreadyConfirmed";
            this.labelAlreadyConfirmed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAlreadyConfirmed.Visible = false;
            // 
            // ConfirmationDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(436, 354);
            this.Controls.Add(this.panelConfirmation);
            this.Controls.Add(this.labelAlreadyConfirmed);
            this.Controls.Add(this.panelInstruction);
            this.Controls.Add(this.panelConfirmationHeader);
            this.Controls.Add(this.panelButtonsContainer);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmationDlg";
            this.Padding = new System.Windows.Forms.Padding(4, 8, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConfirmationDlg";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.ConfirmationDlg_Shown);
            this.panelButtonsContainer.ResumeLayout(false);
            this.panelConfirmationHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlertLevelRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlertLevelLeft)).EndInit();
            this.panelInstruction.ResumeLayout(false);
            this.panelInstructionInner.ResumeLayout(false);
            this.panelConfirmation.ResumeLayout(false);
            this.panelConfirmation.PerformLayout();
            this.panelConfirmationCaption.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
