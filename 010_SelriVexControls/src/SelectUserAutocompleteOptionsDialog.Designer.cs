namespace SelriVex.Controls {
  partial class SelectUserAutocompleteOptionsDialog {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUserAutocompleteOptionsDialog));
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.checkBoxResidents = new System.Windows.Forms.CheckBox();
      this.checkBoxVisitors = new System.Windows.Forms.CheckBox();
      this.checkBoxDeletedUsers = new System.Windows.Forms.CheckBox();
      this.panelButonsBottom = new System.Windows.Forms.Panel();
      this.panelButtonsRight = new System.Windows.Forms.Panel();
      this.panelOptions = new System.Windows.Forms.Panel();
      this.panelButonsBottom.SuspendLayout();
      this.panelButtonsRight.SuspendLayout();
      this.panelOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(0, 0);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(93, 34);
      this.buttonOK.TabIndex = 5;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(96, 0);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(93, 34);
      this.buttonCancel.TabIndex = 6;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // checkBoxResidents
      // 
      this.checkBoxResidents.AutoSize = true;
      this.checkBoxResidents.Location = new System.Drawing.Point(8, 7);
      this.checkBoxResidents.Name = "checkBoxResidents";
      this.checkBoxResidents.Size = new System.Drawing.Size(83, 21);
      this.checkBoxResidents.TabIndex = 8;
      this.checkBoxResidents.Text = "Residents";
      this.checkBoxResidents.UseVisualStyleBackColor = true;
      this.checkBoxResidents.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // checkBoxVisitors
      // 
      this.checkBoxVisitors.AutoSize = true;
      this.checkBoxVisitors.Location = new System.Drawing.Point(8, 34);
      this.checkBoxVisitors.Name = "checkBoxVisitors";
      this.checkBoxVisitors.Size = new System.Drawing.Size(70, 21);
      this.checkBoxVisitors.TabIndex = 9;
      this.checkBoxVisitors.Text = "Visitors";
      this.checkBoxVisitors.UseVisualStyleBackColor = true;
      this.checkBoxVisitors.Click += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // checkBoxDeletedUsers
      // 
      this.checkBoxDeletedUsers.AutoSize = true;
      this.checkBoxDeletedUsers.Location = new System.Drawing.Point(8, 61);
      this.checkBoxDeletedUsers.Name = "checkBoxDeletedUsers";
      this.checkBoxDeletedUsers.Size = new System.Drawing.Size(107, 21);
      this.checkBoxDeletedUsers.TabIndex = 10;
      this.checkBoxDeletedUsers.Text = "Deleted users";
      this.checkBoxDeletedUsers.UseVisualStyleBackColor = true;
      this.checkBoxDeletedUsers.Click += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // panelButonsBottom
      // 
      this.panelButonsBottom.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
      this.panelButonsBottom.Controls.Add(this.panelButtonsRight);
      this.panelButonsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelButonsBottom.Location = new System.Drawing.Point(1, 92);
      this.panelButonsBottom.Name = "panelButonsBottom";
      this.panelButonsBottom.Size = new System.Drawing.Size(317, 38);
      this.panelButonsBottom.TabIndex = 11;
      // 
      // panelButtonsRight
      // 
      this.panelButtonsRight.Controls.Add(this.buttonOK);
      this.panelButtonsRight.Controls.Add(this.buttonCancel);
      this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelButtonsRight.Location = new System.Drawing.Point(124, 0);
      this.panelButtonsRight.Name = "panelButtonsRight";
      this.panelButtonsRight.Size = new System.Drawing.Size(193, 38);
      this.panelButtonsRight.TabIndex = 0;
      // 
      // panelOptions
      // 
      this.panelOptions.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
      this.panelOptions.Controls.Add(this.checkBoxResidents);
      this.panelOptions.Controls.Add(this.checkBoxVisitors);
      this.panelOptions.Controls.Add(this.checkBoxDeletedUsers);
      this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelOptions.Location = new System.Drawing.Point(1, 1);
      this.panelOptions.Name = "panelOptions";
      this.panelOptions.Size = new System.Drawing.Size(317, 91);
      this.panelOptions.TabIndex = 12;
      // 
      // SelectUserAutocompleteOptionsDialog
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.SteelBlue;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(319, 131);
      this.Controls.Add(this.panelOptions);
      this.Controls.Add(this.panelButonsBottom);
      this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectUserAutocompleteOptionsDialog";
      this.Padding = new System.Windows.Forms.Padding(1);
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Personal document type";
      this.panelButonsBottom.ResumeLayout(false);
      this.panelButtonsRight.ResumeLayout(false);
      this.panelOptions.ResumeLayout(false);
      this.panelOptions.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.CheckBox checkBoxResidents;
    private System.Windows.Forms.CheckBox checkBoxVisitors;
    private System.Windows.Forms.CheckBox checkBoxDeletedUsers;
    private System.Windows.Forms.Panel panelButonsBottom;
    private System.Windows.Forms.Panel panelButtonsRight;
    private System.Windows.Forms.Panel panelOptions;
  }
}
