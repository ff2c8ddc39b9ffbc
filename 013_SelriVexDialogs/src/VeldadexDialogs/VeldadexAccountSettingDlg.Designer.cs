using System.Windows.Forms;
namespace SelriVex.Dialogs.VeldadexDialogs
{
    partial class VeldadexAccountSettingDlg
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;
        private Panel panelControlButtons;
        private Panel panelMainContent;
        private TextBox textBoxPassword;
        private Label labelPassword;
        private TextBox textBoxUserName;
        private Label labelUserName;

        #region Windows Form Designer generated code
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VeldadexAccountSettingDlg));
            buttonHelp = new Button();
            buttonOK = new Button();
            buttonCancel = new Button();
            panelControlButtons = new Panel();
            panelMainContent = new Panel();
            textBoxPassword = new TextBox();
            labelPassword = new Label();
            textBoxUserName = new TextBox();
            labelUserName = new Label();
            panelControlButtons.SuspendLayout();
            panelMainContent.SuspendLayout();
            SuspendLayout();
            // 
            // buttonHelp
            // 
            buttonHelp.Location = new System.Drawing.Point(227, 3);
            buttonHelp.Name = "buttonHelp";
            buttonHelp.Size = new System.Drawing.Size(94, 37);
            buttonHelp.TabIndex = 8;
            buttonHelp.Text = "Help";
            buttonHelp.UseVisualStyleBackColor = true;
            buttonHelp.Click += buttonHelp_Click;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(27, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(94, 37);
            buttonOK.TabIndex = 6;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            buttonOK.KeyDown += buttonOK_KeyDown;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(127, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(94, 37);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelControlButtons
            // 
            panelControlButtons.Controls.Add(buttonOK);
            panelControlButtons.Controls.Add(buttonHelp);
            panelControlButtons.Controls.Add(buttonCancel);
            panelControlButtons.Dock = DockStyle.Bottom;
            panelControlButtons.Location = new System.Drawing.Point(0, 176);
            panelControlButtons.Name = "panelControlButtons";
            panelControlButtons.Size = new System.Drawing.Size(349, 46);
            panelControlButtons.TabIndex = 9;
            // 
            // panelMainContent
            // 
            panelMainContent.Controls.Add(textBoxPassword);
            panelMainContent.Controls.Add(labelPassword);
            panelMainContent.Controls.Add(textBoxUserName);
            panelMainContent.Controls.Add(labelUserName);
            panelMainContent.Dock = DockStyle.Fill;
            panelMainContent.Location = new System.Drawing.Point(0, 0);
            panelMainContent.Name = "panelMainContent";
            panelMainContent.Padding = new Padding(8);
            panelMainContent.Size = new System.Drawing.Size(349, 176);
            panelMainContent.TabIndex = 10;
            // 
            // textBoxPassword
            // 
            textBoxPassword.Dock = DockStyle.Top;
            textBoxPassword.Location = new System.Drawing.Point(8, 81);
            textBoxPassword.Margin = new Padding(3, 4, 3, 4);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Size = new System.Drawing.Size(333, 25);
            textBoxPassword.TabIndex = 11;
            textBoxPassword.UseSystemPasswordChar = true;
            textBoxPassword.WordWrap = false;
            // 
            // labelPassword
            // 
            labelPassword.Dock = DockStyle.Top;
            labelPassword.Location = new System.Drawing.Point(8, 57);
            labelPassword.Name = "labelPassword";
            labelPassword.Size = new System.Drawing.Size(333, 24);
            labelPassword.TabIndex = 10;
            labelPassword.Text = "Heslo";
            labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxUserName
            // 
            textBoxUserName.Dock = DockStyle.Top;
            textBoxUserName.Location = new System.Drawing.Point(8, 32);
            textBoxUserName.Margin = new Padding(3, 4, 3, 4);
            textBoxUserName.Name = "textBoxUserName";
            textBoxUserName.Size = new System.Drawing.Size(333, 25);
            textBoxUserName.TabIndex = 9;
            // 
            // labelUserName
            // 
            labelUserName.Dock = DockStyle.Top;
            labelUserName.Location = new System.Drawing.Point(8, 8);
            labelUserName.Name = "labelUserName";
            labelUserName.Size = new System.Drawing.Size(333, 24);
            labelUserName.TabIndex = 8;
            labelUserName.Text = "Uživatelské ID";
            labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VeldadexAccountSettingDlg
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(349, 222);
            Controls.Add(panelMainContent);
            Controls.Add(panelControlButtons);
            Font = new System.Drawing.Font("Segoe UI", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "VeldadexAccountSettingDlg";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nastavení účtu Veldadex API";
            panelControlButtons.ResumeLayout(false);
            panelMainContent.ResumeLayout(false);
            panelMainContent.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
