namespace SelriVex.Dialogs
{
    partial class EditPersonalDocumentDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPersonalDocumentDialog));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelDocumentNumber = new System.Windows.Forms.Label();
            this.textBoxPersonalIdentificationNumber = new System.Windows.Forms.TextBox();
            this.labelDocumentType = new System.Windows.Forms.Label();
            this.comboBoxPersonalDocumentType = new System.Windows.Forms.ComboBox();
            this.labelIssuingState = new System.Windows.Forms.Label();
            this.comboBoxPersonalDocumentIssuingState = new System.Windows.Forms.ComboBox();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(212, 171);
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
            this.buttonOK.Location = new System.Drawing.Point(12, 171);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 37);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(112, 171);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 37);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelDocumentNumber
            // 
            this.labelDocumentNumber.AutoSize = true;
            this.labelDocumentNumber.Location = new System.Drawing.Point(12, 9);
            this.labelDocumentNumber.Name = "labelDocumentNumber";
            this.labelDocumentNumber.Size = new System.Drawing.Size(56, 17);
            this.labelDocumentNumber.TabIndex = 8;
            this.labelDocumentNumber.Text = "Number";
            // 
            // textBoxPersonalIdentificationNumber
            // 
            this.textBoxPersonalIdentificationNumber.Location = new System.Drawing.Point(125, 6);
            this.textBoxPersonalIdentificationNumber.Name = "textBoxPersonalIdentificationNumber";
            this.textBoxPersonalIdentificationNumber.Size = new System.Drawing.Size(181, 25);
            this.textBoxPersonalIdentificationNumber.TabIndex = 0;
            // 
            // labelDocumentType
            // 
            this.labelDocumentType.AutoSize = true;
            this.labelDocumentType.Location = new System.Drawing.Point(12, 40);
            this.labelDocumentType.Name = "labelDocumentType";
            this.labelDocumentType.Size = new System.Drawing.Size(35, 17);
            this.labelDocumentType.TabIndex = 9;
            this.labelDocumentType.Text = "Type";
            // 
            // comboBoxPersonalDocumentType
            // 
            this.comboBoxPersonalDocumentType.FormattingEnabled = true;
            this.comboBoxPersonalDocumentType.Location = new System.Drawing.Point(125, 37);
            this.comboBoxPersonalDocumentType.Name = "comboBoxPersonalDocumentType";
            this.comboBoxPersonalDocumentType.Size = new System.Drawing.Size(182, 25);
            this.comboBoxPersonalDocumentType.TabIndex = 1;
            // 
            // labelIssuingState
            // 
            this.labelIssuingState.AutoSize = true;
            this.labelIssuingState.Location = new System.Drawing.Point(12, 71);
            this.labelIssuingState.Name = "labelIssuingState";
            this.labelIssuingState.Size = new System.Drawing.Size(80, 17);
            this.labelIssuingState.TabIndex = 10;
            this.labelIssuingState.Text = "Issuing state";
            // 
            // comboBoxPersonalDocumentIssuingState
            // 
            this.comboBoxPersonalDocumentIssuingState.FormattingEnabled = true;
            this.comboBoxPersonalDocumentIssuingState.Location = new System.Drawing.Point(125, 68);
            this.comboBoxPersonalDocumentIssuingState.Name = "comboBoxPersonalDocumentIssuingState";
            this.comboBoxPersonalDocumentIssuingState.Size = new System.Drawing.Size(182, 25);
            this.comboBoxPersonalDocumentIssuingState.TabIndex = 2;
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(125, 99);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(181, 25);
            this.textBoxFirstName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "First name";
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new System.Drawing.Point(125, 130);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(181, 25);
            this.textBoxLastName.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "Last name";
            // 
            // EditPersonalDocumentDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(319, 214);
            this.Controls.Add(this.textBoxLastName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxFirstName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxPersonalDocumentIssuingState);
            this.Controls.Add(this.labelIssuingState);
            this.Controls.Add(this.comboBoxPersonalDocumentType);
            this.Controls.Add(this.labelDocumentType);
            this.Controls.Add(this.textBoxPersonalIdentificationNumber);
            this.Controls.Add(this.labelDocumentNumber);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPersonalDocumentDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Personal document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditPersonalDocumentDialog_FormClosing);
            this.Load += new System.EventHandler(this.EditPersonalDocumentDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelDocumentNumber;
        private System.Windows.Forms.TextBox textBoxPersonalIdentificationNumber;
        private System.Windows.Forms.Label labelDocumentType;
        private System.Windows.Forms.ComboBox comboBoxPersonalDocumentType;
        private System.Windows.Forms.Label labelIssuingState;
        private System.Windows.Forms.ComboBox comboBoxPersonalDocumentIssuingState;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.Label label2;
    }
}
