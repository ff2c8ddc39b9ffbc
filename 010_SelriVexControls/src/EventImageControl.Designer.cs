using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelriVex.Controls
{
    partial class EventImageControl
    {
        private IContainer components;
        private Panel panelHeader;
        private LinkLabel linkLabelCameraName;
        private PictureBox pictureBox1;
        private Label labelImageDateTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelHeader = new Panel();
            this.labelImageDateTime = new Label();
            this.linkLabelCameraName = new LinkLabel();
            this.pictureBox1 = new PictureBox();
            this.panelHeader.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            //
            // panelHeader
            //
            this.panelHeader.BackColor = Color.FromArgb(244, 247, 252);
            this.panelHeader.Controls.Add(this.labelImageDateTime);
            this.panelHeader.Controls.Add(this.linkLabelCameraName);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new Point(1, 1);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Padding = new Padding(0, 0, 0, 1);
            this.panelHeader.Size = new Size(347, 47);
            this.panelHeader.TabIndex = 0;
            //
            // labelImageDateTime
            //
            this.labelImageDateTime.BackColor = Color.FromArgb(244, 247, 252);
            this.labelImageDateTime.Dock = DockStyle.Fill;
            this.labelImageDateTime.Location = new Point(0, 25);
            this.labelImageDateTime.Name = "labelImageDateTime";
            this.labelImageDateTime.Size = new Size(347, 21);
            this.labelImageDateTime.TabIndex = 1;
            this.labelImageDateTime.Text = "-";
            this.labelImageDateTime.TextAlign = ContentAlignment.MiddleCenter;
            //
            // linkLabelCameraName
            //
            this.linkLabelCameraName.ActiveLinkColor = Color.FromArgb(81, 119, 169);
            this.linkLabelCameraName.BackColor = Color.FromArgb(244, 247, 252);
            this.linkLabelCameraName.Dock = DockStyle.Top;
            this.linkLabelCameraName.LinkColor = Color.FromArgb(53, 79, 112);
            this.linkLabelCameraName.Location = new Point(0, 0);
            this.linkLabelCameraName.Name = "linkLabelCameraName";
            this.linkLabelCameraName.Size = new Size(347, 25);
            this.linkLabelCameraName.TabIndex = 0;
            this.linkLabelCameraName.TabStop = true;
            this.linkLabelCameraName.Text = "-";
            this.linkLabelCameraName.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabelCameraName.VisitedLinkColor = Color.DarkSlateGray;
            this.linkLabelCameraName.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelCameraName_LinkClicked);
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = Color.FromArgb(244, 247, 252);
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(1, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(347, 293);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            //
            // EventImageControl
            //
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.LightSteelBlue;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelHeader);
            this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            this.Name = "EventImageControl";
            this.Padding = new Padding(1);
            this.Size = new Size(349, 342);
            this.SizeChanged += new System.EventHandler(this.EventImageControl_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.EventImageControl_VisibleChanged);
            this.panelHeader.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
