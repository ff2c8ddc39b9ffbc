namespace SelriVex.Controls
{
	partial class CRT571VisualizationControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CRT571VisualizationControl));
			panelVisualization = new System.Windows.Forms.Panel();
			pictureBoxBin = new System.Windows.Forms.PictureBox();
			pictureBoxStacker = new System.Windows.Forms.PictureBox();
			pictureBoxCard = new System.Windows.Forms.PictureBox();
			panelCaption = new System.Windows.Forms.Panel();
			labelCaption = new System.Windows.Forms.Label();
			panelVisualization.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBoxBin).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxStacker).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxCard).BeginInit();
			panelCaption.SuspendLayout();
			SuspendLayout();
			// 
			// panelVisualization
			// 
			panelVisualization.Controls.Add(pictureBoxBin);
			panelVisualization.Controls.Add(pictureBoxStacker);
			panelVisualization.Controls.Add(pictureBoxCard);
			panelVisualization.Dock = System.Windows.Forms.DockStyle.Top;
			panelVisualization.Location = new System.Drawing.Point(2, 2);
			panelVisualization.Name = "panelVisualization";
			panelVisualization.Size = new System.Drawing.Size(100, 77);
			panelVisualization.TabIndex = 2;
			// 
			// pictureBoxBin
			// 
			pictureBoxBin.Image = (System.Drawing.Image)resources.GetObject("pictureBoxBin.Image");
			pictureBoxBin.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBoxBin.InitialImage");
			pictureBoxBin.Location = new System.Drawing.Point(62, 47);
			pictureBoxBin.Name = "pictureBoxBin";
			pictureBoxBin.Size = new System.Drawing.Size(38, 30);
			pictureBoxBin.TabIndex = 0;
			pictureBoxBin.TabStop = false;
			// 
			// pictureBoxStacker
			// 
			pictureBoxStacker.Image = (System.Drawing.Image)resources.GetObject("pictureBoxStacker.Image");
			pictureBoxStacker.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBoxStacker.InitialImage");
			pictureBoxStacker.Location = new System.Drawing.Point(62, 0);
			pictureBoxStacker.Name = "pictureBoxStacker";
			pictureBoxStacker.Size = new System.Drawing.Size(38, 47);
			pictureBoxStacker.TabIndex = 0;
			pictureBoxStacker.TabStop = false;
			// 
			// pictureBoxCard
			// 
			pictureBoxCard.Image = (System.Drawing.Image)resources.GetObject("pictureBoxCard.Image");
			pictureBoxCard.InitialImage = (System.Drawing.Image)resources.GetObject("pictureBoxCard.InitialImage");
			pictureBoxCard.Location = new System.Drawing.Point(0, 0);
			pictureBoxCard.Name = "pictureBoxCard";
			pictureBoxCard.Size = new System.Drawing.Size(62, 77);
			pictureBoxCard.TabIndex = 0;
			pictureBoxCard.TabStop = false;
			// 
			// panelCaption
			// 
			panelCaption.Controls.Add(labelCaption);
			panelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			panelCaption.Location = new System.Drawing.Point(2, 79);
			panelCaption.Name = "panelCaption";
			panelCaption.Size = new System.Drawing.Size(100, 26);
			panelCaption.TabIndex = 3;
			// 
			// labelCaption
			// 
			labelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			labelCaption.Location = new System.Drawing.Point(0, 0);
			labelCaption.Name = "labelCaption";
			labelCaption.Size = new System.Drawing.Size(100, 26);
			labelCaption.TabIndex = 0;
			labelCaption.Text = "CRTName";
			labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CRT571VisualizationControl
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			Controls.Add(panelCaption);
			Controls.Add(panelVisualization);
			Margin = new System.Windows.Forms.Padding(0);
			Name = "CRT571VisualizationControl";
			Padding = new System.Windows.Forms.Padding(2);
			Size = new System.Drawing.Size(104, 107);
			panelVisualization.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)pictureBoxBin).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxStacker).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxCard).EndInit();
			panelCaption.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
		private System.Windows.Forms.PictureBox pictureBoxCard;
		private System.Windows.Forms.PictureBox pictureBoxStacker;
		private System.Windows.Forms.PictureBox pictureBoxBin;
		private System.Windows.Forms.Panel panelVisualization;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Label labelCaption;
	}
}
