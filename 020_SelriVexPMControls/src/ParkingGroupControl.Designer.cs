namespace SelriVex.PM.Controls
{
  partial class ParkingGroupControl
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ParkingGroupControl ) );
      this.panelParkingGroupControlButtons = new System.Windows.Forms.Panel();
      this.buttonExit = new System.Windows.Forms.Button();
      this.buttonEntry = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labelOccupancy = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.labelGroupName = new System.Windows.Forms.Label();
      this.imageList1 = new System.Windows.Forms.ImageList( this.components );
      this.panelParkingGroupControlStatusImage = new System.Windows.Forms.Panel();
      this.panelParkingGroupControlButtons.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelParkingGroupControlButtons
      // 
      this.panelParkingGroupControlButtons.Controls.Add( this.buttonExit );
      this.panelParkingGroupControlButtons.Controls.Add( this.buttonEntry );
      this.panelParkingGroupControlButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelParkingGroupControlButtons.Location = new System.Drawing.Point( 296, 0 );
      this.panelParkingGroupControlButtons.Name = "panelParkingGroupControlButtons";
      this.panelParkingGroupControlButtons.Padding = new System.Windows.Forms.Padding( 1 );
      this.panelParkingGroupControlButtons.Size = new System.Drawing.Size( 66, 34 );
      this.panelParkingGroupControlButtons.TabIndex = 1;
      // 
      // buttonExit
      // 
      this.buttonExit.Dock = System.Windows.Forms.DockStyle.Right;
      this.buttonExit.Image = global::SelriVex.PM.Controls.Properties.Resources.PM_Minus_16;
      this.buttonExit.Location = new System.Drawing.Point( 33, 1 );
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new System.Drawing.Size( 32, 32 );
      this.buttonExit.TabIndex = 1;
      this.buttonExit.UseVisualStyleBackColor = true;
      this.buttonExit.Click += new System.EventHandler( this.buttonExit_Click );
      // 
      // buttonEntry
      // 
      this.buttonEntry.Dock = System.Windows.Forms.DockStyle.Left;
      this.buttonEntry.Image = global::SelriVex.PM.Controls.Properties.Resources.PM_Plus_16;
      this.buttonEntry.Location = new System.Drawing.Point( 1, 1 );
      this.buttonEntry.Name = "buttonEntry";
      this.buttonEntry.Size = new System.Drawing.Size( 32, 32 );
      this.buttonEntry.TabIndex = 0;
      this.buttonEntry.UseVisualStyleBackColor = true;
      this.buttonEntry.Click += new System.EventHandler( this.buttonEntry_Click );
      // 
      // panel1
      // 
      this.panel1.Controls.Add( this.labelOccupancy );
      this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel1.Location = new System.Drawing.Point( 212, 0 );
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding( 1 );
      this.panel1.Size = new System.Drawing.Size( 84, 34 );
      this.panel1.TabIndex = 2;
      // 
      // labelOccupancy
      // 
      this.labelOccupancy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOccupancy.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold );
      this.labelOccupancy.Location = new System.Drawing.Point( 1, 1 );
      this.labelOccupancy.Name = "labelOccupancy";
      this.labelOccupancy.Size = new System.Drawing.Size( 82, 32 );
      this.labelOccupancy.TabIndex = 0;
      this.labelOccupancy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel2
      // 
      this.panel2.Controls.Add( this.labelGroupName );
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point( 34, 0 );
      this.panel2.Name = "panel2";
      this.panel2.Padding = new System.Windows.Forms.Padding( 1 );
      this.panel2.Size = new System.Drawing.Size( 178, 34 );
      this.panel2.TabIndex = 3;
      // 
      // labelGroupName
      // 
      this.labelGroupName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelGroupName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold );
      this.labelGroupName.Location = new System.Drawing.Point( 1, 1 );
      this.labelGroupName.Name = "labelGroupName";
      this.labelGroupName.Size = new System.Drawing.Size( 176, 32 );
      this.labelGroupName.TabIndex = 1;
      this.labelGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName( 0, "pm_accept.png" );
      this.imageList1.Images.SetKeyName( 1, "pm_red.png" );
      // 
      // panelParkingGroupControlStatusImage
      // 
      this.panelParkingGroupControlStatusImage.BackgroundImage = global::SelriVex.PM.Controls.Properties.Resources.GT_Warning_32;
      this.panelParkingGroupControlStatusImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.panelParkingGroupControlStatusImage.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelParkingGroupControlStatusImage.Location = new System.Drawing.Point( 0, 0 );
      this.panelParkingGroupControlStatusImage.Name = "panelParkingGroupControlStatusImage";
      this.panelParkingGroupControlStatusImage.Size = new System.Drawing.Size( 34, 34 );
      this.panelParkingGroupControlStatusImage.TabIndex = 0;
      // 
      // ParkingGroupControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb( 244, 247, 252 );
      this.Controls.Add( this.panel2 );
      this.Controls.Add( this.panel1 );
      this.Controls.Add( this.panelParkingGroupControlButtons );
      this.Controls.Add( this.panelParkingGroupControlStatusImage );
      this.Name = "ParkingGroupControl";
      this.Size = new System.Drawing.Size( 362, 34 );
      this.panelParkingGroupControlButtons.ResumeLayout( false );
      this.panel1.ResumeLayout( false );
      this.panel2.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    private System.Windows.Forms.Panel panelParkingGroupControlStatusImage;
    private System.Windows.Forms.Panel panelParkingGroupControlButtons;
    private System.Windows.Forms.Button buttonExit;
    private System.Windows.Forms.Button buttonEntry;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label labelOccupancy;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label labelGroupName;
    private System.Windows.Forms.ImageList imageList1;
  }
}
