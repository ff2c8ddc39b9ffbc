namespace SelriVex.Controls
{
	partial class ImageMonitorWindow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageMonitorWindow));
			this.SuspendLayout();
			// 
			// ImageMonitorWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.ControlBox = false;
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageMonitorWindow";
			this.Text = "Monitor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageMonitorWindow_FormClosing);
			this.Load += new System.EventHandler(this.ImageMonitorWindow_Load);
			this.Shown += new System.EventHandler(this.ImageMonitorWindow_Shown);
			this.Resize += new System.EventHandler(this.ImageMonitorWindow_Resize);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
