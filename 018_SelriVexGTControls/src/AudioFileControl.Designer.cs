namespace SelriVex.GT.Controls
{
    partial class AudioFileControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioFileControl));
            this.imageListAudioFileState = new System.Windows.Forms.ImageList();
            this.panelAudioFileControl = new System.Windows.Forms.Panel();
            this.checkBoxLoop = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonPlayFile = new System.Windows.Forms.Button();
            this.buttonDeleteFile = new System.Windows.Forms.Button();
            this.buttonOpenFile = new System.Windows.Forms.Button();
            this.panelAudioFileInfo = new System.Windows.Forms.Panel();
            this.labelFileName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelAudioName = new System.Windows.Forms.Label();
            this.pictureBoxAudioFileStatus = new System.Windows.Forms.PictureBox();
            this.panelAudioFileControl.SuspendLayout();
            this.panelAudioFileInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAudioFileStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListAudioFileState
            // 
            this.imageListAudioFileState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAudioFileState.ImageStream")));
            this.imageListAudioFileState.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAudioFileState.Images.SetKeyName(0, "Repro_32.png");
            this.imageListAudioFileState.Images.SetKeyName(1, "Repro_32_disabled.png");
            // 
            // panelAudioFileControl
            // 
            this.panelAudioFileControl.Controls.Add(this.checkBoxLoop);
            this.panelAudioFileControl.Controls.Add(this.panel2);
            this.panelAudioFileControl.Controls.Add(this.buttonPlayFile);
            this.panelAudioFileControl.Controls.Add(this.buttonDeleteFile);
            this.panelAudioFileControl.Controls.Add(this.buttonOpenFile);
            this.panelAudioFileControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAudioFileControl.Location = new System.Drawing.Point(419, 2);
            this.panelAudioFileControl.Name = "panelAudioFileControl";
            this.panelAudioFileControl.Padding = new System.Windows.Forms.Padding(6);
            this.panelAudioFileControl.Size = new System.Drawing.Size(169, 39);
            this.panelAudioFileControl.TabIndex = 0;
            // 
            // checkBoxLoop
            // 
            this.checkBoxLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxLoop.Location = new System.Drawing.Point(97, 6);
            this.checkBoxLoop.Name = "checkBoxLoop";
            this.checkBoxLoop.Size = new System.Drawing.Size(66, 27);
            this.checkBoxLoop.TabIndex = 43;
            this.checkBoxLoop.Text = "Smyčka";
            this.checkBoxLoop.UseVisualStyleBackColor = true;
            this.checkBoxLoop.CheckedChanged += new System.EventHandler(this.checkBoxLoop_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(93, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(4, 27);
            this.panel2.TabIndex = 44;
            // 
            // buttonPlayFile
            // 
            this.buttonPlayFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPlayFile.Image = global::SelriVex.GT.Controls.Properties.Resources.Menu_16_Transparent_Start;
            this.buttonPlayFile.Location = new System.Drawing.Point(64, 6);
            this.buttonPlayFile.Name = "buttonPlayFile";
            this.buttonPlayFile.Size = new System.Drawing.Size(29, 27);
            this.buttonPlayFile.TabIndex = 2;
            this.buttonPlayFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPlayFile.UseVisualStyleBackColor = true;
            this.buttonPlayFile.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonDeleteFile
            // 
            this.buttonDeleteFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonDeleteFile.Enabled = false;
            this.buttonDeleteFile.Image = global::SelriVex.GT.Controls.Properties.Resources.Menu_16_Transparent_Erase;
            this.buttonDeleteFile.Location = new System.Drawing.Point(35, 6);
            this.buttonDeleteFile.Name = "buttonDeleteFile";
            this.buttonDeleteFile.Size = new System.Drawing.Size(29, 27);
            this.buttonDeleteFile.TabIndex = 1;
            this.buttonDeleteFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDeleteFile.UseVisualStyleBackColor = true;
            this.buttonDeleteFile.Click += new System.EventHandler(this.buttonDeleteFile_Click);
            // 
            // buttonOpenFile
            // 
            this.buttonOpenFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonOpenFile.Image = global::SelriVex.GT.Controls.Properties.Resources.Menu_16_OpenFile_Transparent;
            this.buttonOpenFile.Location = new System.Drawing.Point(6, 6);
            this.buttonOpenFile.Name = "buttonOpenFile";
            this.buttonOpenFile.Size = new System.Drawing.Size(29, 27);
            this.buttonOpenFile.TabIndex = 0;
            this.buttonOpenFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOpenFile.UseVisualStyleBackColor = true;
            this.buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
            // 
            // panelAudioFileInfo
            // 
            this.panelAudioFileInfo.Controls.Add(this.labelFileName);
            this.panelAudioFileInfo.Controls.Add(this.panel1);
            this.panelAudioFileInfo.Controls.Add(this.labelAudioName);
            this.panelAudioFileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAudioFileInfo.Location = new System.Drawing.Point(40, 2);
            this.panelAudioFileInfo.Name = "panelAudioFileInfo";
            this.panelAudioFileInfo.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panelAudioFileInfo.Size = new System.Drawing.Size(379, 39);
            this.panelAudioFileInfo.TabIndex = 2;
            // 
            // labelFileName
            // 
            this.labelFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFileName.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelFileName.Location = new System.Drawing.Point(2, 24);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(375, 16);
            this.labelFileName.TabIndex = 4;
            this.labelFileName.Text = "filename.mp3";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 8);
            this.panel1.TabIndex = 5;
            // 
            // labelAudioName
            // 
            this.labelAudioName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAudioName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelAudioName.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelAudioName.Location = new System.Drawing.Point(2, 0);
            this.labelAudioName.Name = "labelAudioName";
            this.labelAudioName.Size = new System.Drawing.Size(375, 16);
            this.labelAudioName.TabIndex = 3;
            this.labelAudioName.Text = "AudioName";
            // 
            // pictureBoxAudioFileStatus
            // 
            this.pictureBoxAudioFileStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxAudioFileStatus.Location = new System.Drawing.Point(2, 2);
            this.pictureBoxAudioFileStatus.Name = "pictureBoxAudioFileStatus";
            this.pictureBoxAudioFileStatus.Size = new System.Drawing.Size(38, 39);
            this.pictureBoxAudioFileStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxAudioFileStatus.TabIndex = 1;
            this.pictureBoxAudioFileStatus.TabStop = false;
            // 
            // AudioFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelAudioFileInfo);
            this.Controls.Add(this.panelAudioFileControl);
            this.Controls.Add(this.pictureBoxAudioFileStatus);
            this.Name = "AudioFileControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(590, 43);
            this.panelAudioFileControl.ResumeLayout(false);
            this.panelAudioFileInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAudioFileStatus)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageListAudioFileState;
        private System.Windows.Forms.Panel panelAudioFileControl;
        private System.Windows.Forms.PictureBox pictureBoxAudioFileStatus;
        private System.Windows.Forms.Panel panelAudioFileInfo;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelAudioName;
        private System.Windows.Forms.Button buttonPlayFile;
        private System.Windows.Forms.Button buttonDeleteFile;
        private System.Windows.Forms.Button buttonOpenFile;
        private System.Windows.Forms.CheckBox checkBoxLoop;
        private System.Windows.Forms.Panel panel2;
    }
}
