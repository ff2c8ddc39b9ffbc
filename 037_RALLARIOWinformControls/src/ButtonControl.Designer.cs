namespace RALLARIO.Winform.Controls
{
    partial class ButtonControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxValue = new System.Windows.Forms.PictureBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxValue)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBoxValue);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(69, 43);
            this.panel1.TabIndex = 1;
            // 
            // pictureBoxValue
            // 
            this.pictureBoxValue.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxValue.Image = RALLARIO.Winform.Controls.Properties.Resources.GT_Play_32_gray;
            this.pictureBoxValue.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxValue.Name = "pictureBoxValue";
            this.pictureBoxValue.Size = new System.Drawing.Size(69, 43);
            this.pictureBoxValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxValue.TabIndex = 0;
            this.pictureBoxValue.TabStop = false;
            this.pictureBoxValue.Click += new System.EventHandler(this.Control_Click);
            this.pictureBoxValue.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
            this.pictureBoxValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseClick);
            this.pictureBoxValue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDoubleClick);
            this.pictureBoxValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.pictureBoxValue.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.pictureBoxValue.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.pictureBoxValue.MouseHover += new System.EventHandler(this.Control_MouseHover);
            this.pictureBoxValue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.pictureBoxValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.pictureBoxValue.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            // 
            // labelDescription
            // 
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDescription.Location = new System.Drawing.Point(0, 43);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(69, 42);
            this.labelDescription.TabIndex = 18;
            this.labelDescription.Text = "ButtonControl";
            this.labelDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelDescription.Click += new System.EventHandler(this.Control_Click);
            this.labelDescription.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
            this.labelDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseClick);
            this.labelDescription.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDoubleClick);
            this.labelDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.labelDescription.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.labelDescription.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.labelDescription.MouseHover += new System.EventHandler(this.Control_MouseHover);
            this.labelDescription.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Control_MouseMove);
            this.labelDescription.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.labelDescription.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Control_PreviewKeyDown);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ButtonControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.panel1);
            this.Name = "ButtonControl";
            this.Size = new System.Drawing.Size(69, 85);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxValue)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBoxValue;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
