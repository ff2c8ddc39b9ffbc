namespace SelriVex.Controls
{
	partial class ImageMonitor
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			labelHeader = new System.Windows.Forms.Label();
			labelEventDateTime = new System.Windows.Forms.Label();
			labelEventDescription = new System.Windows.Forms.Label();
			timerImageTimeout = new System.Windows.Forms.Timer(components);
			panel1 = new System.Windows.Forms.Panel();
			pictureBoxEventImage = new System.Windows.Forms.PictureBox();
			panel2 = new System.Windows.Forms.Panel();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBoxEventImage).BeginInit();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// labelHeader
			// 
			labelHeader.BackColor = System.Drawing.Color.SteelBlue;
			labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			labelHeader.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
			labelHeader.ForeColor = System.Drawing.Color.White;
			labelHeader.Location = new System.Drawing.Point(0, 0);
			labelHeader.Name = "labelHeader";
			labelHeader.Size = new System.Drawing.Size(361, 23);
			labelHeader.TabIndex = 0;
			labelHeader.Text = "labelHeader";
			labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelEventDateTime
			// 
			labelEventDateTime.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			labelEventDateTime.Dock = System.Windows.Forms.DockStyle.Right;
			labelEventDateTime.Location = new System.Drawing.Point(296, 0);
			labelEventDateTime.Name = "labelEventDateTime";
			labelEventDateTime.Size = new System.Drawing.Size(65, 23);
			labelEventDateTime.TabIndex = 1;
			labelEventDateTime.Text = "Time";
			labelEventDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelEventDescription
			// 
			labelEventDescription.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
			labelEventDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			labelEventDescription.Location = new System.Drawing.Point(0, 0);
			labelEventDescription.Name = "labelEventDescription";
			labelEventDescription.Size = new System.Drawing.Size(296, 23);
			labelEventDescription.TabIndex = 2;
			labelEventDescription.Text = "Description";
			labelEventDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timerImageTimeout
			// 
			timerImageTimeout.Tick += timerImageTimeout_Tick;
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
			panel1.Controls.Add(pictureBoxEventImage);
			panel1.Controls.Add(panel2);
			panel1.Controls.Add(labelHeader);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(1, 1);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(361, 298);
			panel1.TabIndex = 5;
			// 
			// pictureBoxEventImage
			// 
			pictureBoxEventImage.BackColor = System.Drawing.SystemColors.Window;
			pictureBoxEventImage.Dock = System.Windows.Forms.DockStyle.Fill;
			pictureBoxEventImage.Location = new System.Drawing.Point(0, 23);
			pictureBoxEventImage.Name = "pictureBoxEventImage";
			pictureBoxEventImage.Size = new System.Drawing.Size(361, 252);
			pictureBoxEventImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBoxEventImage.TabIndex = 4;
			pictureBoxEventImage.TabStop = false;
			pictureBoxEventImage.WaitOnLoad = true;
			pictureBoxEventImage.SizeChanged += pictureBoxEventImage_SizeChanged;
			// 
			// panel2
			// 
			panel2.Controls.Add(labelEventDescription);
			panel2.Controls.Add(labelEventDateTime);
			panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel2.Location = new System.Drawing.Point(0, 275);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(361, 23);
			panel2.TabIndex = 5;
			// 
			// ImageMonitor
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = System.Drawing.Color.LightSteelBlue;
			Controls.Add(panel1);
			Font = new System.Drawing.Font("Segoe UI", 9.75F);
			Name = "ImageMonitor";
			Padding = new System.Windows.Forms.Padding(1);
			Size = new System.Drawing.Size(363, 300);
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)pictureBoxEventImage).EndInit();
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.Label labelEventDateTime;
		private System.Windows.Forms.Label labelEventDescription;
		private System.Windows.Forms.PictureBox pictureBoxEventImage;
		private System.Windows.Forms.Timer timerImageTimeout;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
	}
}
