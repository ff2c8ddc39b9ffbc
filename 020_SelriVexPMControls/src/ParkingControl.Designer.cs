namespace SelriVex.PM.Controls
{
  partial class ParkingControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose ( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent ()
    {
      this.panelParkingControlHeader = new System.Windows.Forms.Panel();
      this.panelParkingControlStatus = new System.Windows.Forms.Panel();
      this.panelParkingControlParkingUsage = new System.Windows.Forms.Panel();
      this.labelParkingControlParkingOccupancy = new System.Windows.Forms.Label();
      this.panelParkingControlParkingName = new System.Windows.Forms.Panel();
      this.labelParkingControlParkingName = new System.Windows.Forms.Label();
      this.buttonInventory = new System.Windows.Forms.Button();
      this.buttonEntry = new System.Windows.Forms.Button();
      this.buttonExit = new System.Windows.Forms.Button();
      this.panelGroupControls = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panelParkingControlHeader.SuspendLayout();
      this.panelParkingControlStatus.SuspendLayout();
      this.panelParkingControlParkingUsage.SuspendLayout();
      this.panelParkingControlParkingName.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelParkingControlHeader
      // 
      this.panelParkingControlHeader.BackColor = System.Drawing.Color.FromArgb( 215, 228, 242 );
      this.panelParkingControlHeader.Controls.Add( this.panelParkingControlStatus );
      this.panelParkingControlHeader.Controls.Add( this.buttonInventory );
      this.panelParkingControlHeader.Controls.Add( this.buttonEntry );
      this.panelParkingControlHeader.Controls.Add( this.buttonExit );
      this.panelParkingControlHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelParkingControlHeader.Location = new System.Drawing.Point( 1, 1 );
      this.panelParkingControlHeader.Name = "panelParkingControlHeader";
      this.panelParkingControlHeader.Padding = new System.Windows.Forms.Padding( 1 );
      this.panelParkingControlHeader.Size = new System.Drawing.Size( 387, 60 );
      this.panelParkingControlHeader.TabIndex = 0;
      // 
      // panelParkingControlStatus
      // 
      this.panelParkingControlStatus.Controls.Add( this.panelParkingControlParkingUsage );
      this.panelParkingControlStatus.Controls.Add( this.panelParkingControlParkingName );
      this.panelParkingControlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelParkingControlStatus.Location = new System.Drawing.Point( 1, 1 );
      this.panelParkingControlStatus.Name = "panelParkingControlStatus";
      this.panelParkingControlStatus.Size = new System.Drawing.Size( 163, 58 );
      this.panelParkingControlStatus.TabIndex = 2;
      // 
      // panelParkingControlParkingUsage
      // 
      this.panelParkingControlParkingUsage.Controls.Add( this.labelParkingControlParkingOccupancy );
      this.panelParkingControlParkingUsage.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelParkingControlParkingUsage.Location = new System.Drawing.Point( 0, 29 );
      this.panelParkingControlParkingUsage.Name = "panelParkingControlParkingUsage";
      this.panelParkingControlParkingUsage.Padding = new System.Windows.Forms.Padding( 1 );
      this.panelParkingControlParkingUsage.Size = new System.Drawing.Size( 163, 29 );
      this.panelParkingControlParkingUsage.TabIndex = 1;
      // 
      // labelParkingControlParkingOccupancy
      // 
      this.labelParkingControlParkingOccupancy.BackColor = System.Drawing.Color.FromArgb( 244, 247, 252 );
      this.labelParkingControlParkingOccupancy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelParkingControlParkingOccupancy.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.labelParkingControlParkingOccupancy.ForeColor = System.Drawing.Color.FromArgb( 40, 40, 60 );
      this.labelParkingControlParkingOccupancy.Location = new System.Drawing.Point( 1, 1 );
      this.labelParkingControlParkingOccupancy.Name = "labelParkingControlParkingOccupancy";
      this.labelParkingControlParkingOccupancy.Size = new System.Drawing.Size( 161, 27 );
      this.labelParkingControlParkingOccupancy.TabIndex = 1;
      this.labelParkingControlParkingOccupancy.Text = "25/60";
      this.labelParkingControlParkingOccupancy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelParkingControlParkingName
      // 
      this.panelParkingControlParkingName.Controls.Add( this.labelParkingControlParkingName );
      this.panelParkingControlParkingName.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelParkingControlParkingName.Location = new System.Drawing.Point( 0, 0 );
      this.panelParkingControlParkingName.Name = "panelParkingControlParkingName";
      this.panelParkingControlParkingName.Padding = new System.Windows.Forms.Padding( 1 );
      this.panelParkingControlParkingName.Size = new System.Drawing.Size( 163, 29 );
      this.panelParkingControlParkingName.TabIndex = 0;
      // 
      // labelParkingControlParkingName
      // 
      this.labelParkingControlParkingName.BackColor = System.Drawing.Color.FromArgb( 244, 247, 252 );
      this.labelParkingControlParkingName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelParkingControlParkingName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.labelParkingControlParkingName.ForeColor = System.Drawing.Color.FromArgb( 40, 40, 60 );
      this.labelParkingControlParkingName.Location = new System.Drawing.Point( 1, 1 );
      this.labelParkingControlParkingName.Name = "labelParkingControlParkingName";
      this.labelParkingControlParkingName.Size = new System.Drawing.Size( 161, 27 );
      this.labelParkingControlParkingName.TabIndex = 0;
      this.labelParkingControlParkingName.Text = "Parking 1";
      this.labelParkingControlParkingName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // buttonInventory
      // 
      this.buttonInventory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonInventory.Dock = System.Windows.Forms.DockStyle.Right;
      this.buttonInventory.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.buttonInventory.Image = global::SelriVex.PM.Controls.Properties.Resources.PM_PlusMinus_36;
      this.buttonInventory.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.buttonInventory.Location = new System.Drawing.Point( 164, 1 );
      this.buttonInventory.Name = "buttonInventory";
      this.buttonInventory.Size = new System.Drawing.Size( 74, 58 );
      this.buttonInventory.TabIndex = 3;
      this.buttonInventory.Text = "Inventory";
      this.buttonInventory.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.buttonInventory.UseVisualStyleBackColor = true;
      this.buttonInventory.Click += new System.EventHandler( this.buttonInventory_Click );
      // 
      // buttonEntry
      // 
      this.buttonEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonEntry.Dock = System.Windows.Forms.DockStyle.Right;
      this.buttonEntry.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.buttonEntry.Image = global::SelriVex.PM.Controls.Properties.Resources.PM_Plus_36;
      this.buttonEntry.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.buttonEntry.Location = new System.Drawing.Point( 238, 1 );
      this.buttonEntry.Name = "buttonEntry";
      this.buttonEntry.Size = new System.Drawing.Size( 74, 58 );
      this.buttonEntry.TabIndex = 1;
      this.buttonEntry.Text = "Entry";
      this.buttonEntry.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.buttonEntry.UseVisualStyleBackColor = true;
      this.buttonEntry.Click += new System.EventHandler( this.buttonEntry_Click );
      // 
      // buttonExit
      // 
      this.buttonExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonExit.Dock = System.Windows.Forms.DockStyle.Right;
      this.buttonExit.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 238 ) ) );
      this.buttonExit.Image = global::SelriVex.PM.Controls.Properties.Resources.PM_Minus_36;
      this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.buttonExit.Location = new System.Drawing.Point( 312, 1 );
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new System.Drawing.Size( 74, 58 );
      this.buttonExit.TabIndex = 0;
      this.buttonExit.Text = "Exit";
      this.buttonExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.buttonExit.UseVisualStyleBackColor = true;
      this.buttonExit.Click += new System.EventHandler( this.buttonExit_Click );
      // 
      // panelGroupControls
      // 
      this.panelGroupControls.BackColor = System.Drawing.Color.FromArgb( 215, 228, 242 );
      this.panelGroupControls.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGroupControls.Location = new System.Drawing.Point( 0, 0 );
      this.panelGroupControls.Name = "panelGroupControls";
      this.panelGroupControls.Padding = new System.Windows.Forms.Padding( 2, 0, 0, 0 );
      this.panelGroupControls.Size = new System.Drawing.Size( 387, 70 );
      this.panelGroupControls.TabIndex = 1;
      // 
      // panel1
      // 
      this.panel1.AutoScroll = true;
      this.panel1.BackColor = System.Drawing.Color.FromArgb( 215, 228, 242 );
      this.panel1.Controls.Add( this.panelGroupControls );
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point( 1, 61 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size( 387, 172 );
      this.panel1.TabIndex = 2;
      // 
      // ParkingControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Controls.Add( this.panel1 );
      this.Controls.Add( this.panelParkingControlHeader );
      this.Name = "ParkingControl";
      this.Padding = new System.Windows.Forms.Padding( 1 );
      this.Size = new System.Drawing.Size( 389, 234 );
      this.panelParkingControlHeader.ResumeLayout( false );
      this.panelParkingControlStatus.ResumeLayout( false );
      this.panelParkingControlParkingUsage.ResumeLayout( false );
      this.panelParkingControlParkingName.ResumeLayout( false );
      this.panel1.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.Panel panelParkingControlHeader;
    private System.Windows.Forms.Panel panelParkingControlStatus;
    private System.Windows.Forms.Panel panelParkingControlParkingUsage;
    private System.Windows.Forms.Panel panelParkingControlParkingName;
    private System.Windows.Forms.Button buttonEntry;
    private System.Windows.Forms.Button buttonExit;
    private System.Windows.Forms.Label labelParkingControlParkingName;
    private System.Windows.Forms.Label labelParkingControlParkingOccupancy;
    private System.Windows.Forms.Panel panelGroupControls;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button buttonInventory;
  }
}
