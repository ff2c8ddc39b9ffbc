/*
 * Shows one power supply as a small tile: a name label whose background reflects the communication
 * state, and four icons for tamper, AC input, battery and DC output. The constructor subscribes to
 * the supply's StatusChanged event, and both that event and Load run RefreshStatus. RefreshStatus
 * compares the supply's current values with cached copies and swaps an icon only when its value
 * differs or the communication state has just changed. A context menu on the DC output icon calls
 * DCOn, DCOff or DCReset, and it is enabled only when the constructor flag allows output control.
 * Dispose removes the event subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Utils;
using VallaFen.Komunikace;

namespace VallaFen.Dialogs
{
	public class PowerSupplyControl : UserControl, IDisposable
	{
        private PowerSupply _powerSupply;
        /// <summary>
        /// Starts as Disconnected, so if the first refresh also sees Disconnected, nothing counts
        /// as a change and the designer's images stay in place.
        /// </summary>
        private NetworkCommunicationStatus _communicationStatus = NetworkCommunicationStatus.Disconnected;
        private bool _enableOutputControl;

        private bool _tamper;
        private bool _acInput;
        /// <summary>
        /// These four fields cache the last values drawn, so RefreshStatus can skip icons whose
        /// value has not moved.
        /// </summary>
        private DCOutputStatus _dcOutput = DCOutputStatus.On;
        private BatteryStatus _battery;

        /// <summary>
        /// The texts are copied into tooltips and menu items in the constructor, so a new value
        /// here affects only controls created afterwards.
        /// </summary>
        [Translatable]
        public static string rsOn = "Zapnout";
        [Translatable]
        public static string rsOff = "Vypnout";
        [Translatable]
        public static string rsReset = "Reset";
        [Translatable]
        public static string rsACPower = "AC napájení";
        [Translatable]
        public static string rsBattery = "Baterie";
        [Translatable]
        public static string rsDCOutput = "DC výstup";        
        [Translatable]
        public static string rsModuleName = "Stav komunikace";
        [Translatable]
        public static string rsTamper = "Narušení";
        /// <summary>
        /// The {0} placeholder receives the supply's name in menuItem2_Click, so a translation must
        /// keep it.
        /// </summary>
        [Translatable]
        public static string rsOffSourge1 = "Opravdu si přejete vypnout napájecí zdroj \"{0}\"?";
        [Translatable]
        public static string rsOffSourge2 = "Vypnutím napájení může dojít k vypnutí části nebo i celého systému.";

        private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenu1;
		private System.Windows.Forms.ToolStripMenuItem menuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItem2;
		private System.Windows.Forms.PictureBox tamper;
		private System.Windows.Forms.PictureBox acPower;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label moduleName;
		private System.Windows.Forms.PictureBox dcOutput;
		private System.Windows.Forms.PictureBox battery;
		private System.Windows.Forms.ToolStripMenuItem menuItem3;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
		
		public PowerSupplyControl(PowerSupply powerSupply, bool enableOutputControl)
		{
            InitializeComponent();
            
            this._powerSupply = powerSupply;
            _enableOutputControl = enableOutputControl;
            // The supply must not be null, because its Name is read here before any check.
            this.moduleName.Text = powerSupply.Name;
            // This subscription keeps the control reachable from the supply until Dispose removes
            // it.
            this._powerSupply.StatusChanged += new EventHandler(_powerSupply_StatusChanged);

            // Clears the tooltips the designer set from literal texts and sets them again from the
            // translatable fields.
            toolTip1.RemoveAll();
            toolTip1.SetToolTip(this.acPower, rsACPower);
            toolTip1.SetToolTip(this.battery, rsBattery);
            toolTip1.SetToolTip(this.dcOutput, rsDCOutput);
            toolTip1.SetToolTip(this.moduleName, rsModuleName);
            toolTip1.SetToolTip(this.tamper, rsTamper);
            menuItem1.Text = rsOn;
            menuItem2.Text = rsOff;
            menuItem3.Text = rsReset;
		}

		 /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public new void Dispose()
        {
            // Because the class lists IDisposable again, calls made through that interface reach
            // this method. Both paths then go through Dispose(true).
            Dispose(true);
            GC.SuppressFinalize(this);
        }        

        protected override void Dispose(bool disposing )
        {
            if (disposing)
            {
                if (this._powerSupply != null)
                {
                    // A new delegate built from the same target and method compares equal to the
                    // one added in the constructor, so this removes the subscription.
                    this._powerSupply.StatusChanged -= new EventHandler(_powerSupply_StatusChanged);
                }
                if (components != null)
                {
                    components.Dispose();
                }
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSupplyControl));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.moduleName = new System.Windows.Forms.Label();
			this.dcOutput = new System.Windows.Forms.PictureBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.battery = new System.Windows.Forms.PictureBox();
			this.tamper = new System.Windows.Forms.PictureBox();
			this.acPower = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dcOutput)).BeginInit();
			this.contextMenu1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.battery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tamper)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.acPower)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// moduleName
			// 
			this.moduleName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.moduleName.Dock = System.Windows.Forms.DockStyle.Top;
			this.moduleName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.moduleName.Location = new System.Drawing.Point(1, 0);
			this.moduleName.Name = "moduleName";
			this.moduleName.Size = new System.Drawing.Size(78, 20);
			this.moduleName.TabIndex = 0;
			this.moduleName.Text = "label1";
			this.moduleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip1.SetToolTip(this.moduleName, "Stav komunikace");
			// 
			// dcOutput
			// 
			this.dcOutput.BackColor = System.Drawing.SystemColors.Window;
			this.dcOutput.ContextMenuStrip = this.contextMenu1;
			this.dcOutput.Image = ((System.Drawing.Image)(resources.GetObject("dcOutput.Image")));
			this.dcOutput.Location = new System.Drawing.Point(60, 20);
			this.dcOutput.Name = "dcOutput";
			this.dcOutput.Size = new System.Drawing.Size(19, 19);
			this.dcOutput.TabIndex = 16;
			this.dcOutput.TabStop = false;
			this.toolTip1.SetToolTip(this.dcOutput, "DC výstup");
			// 
			// contextMenu1
			// 
			this.contextMenu1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3});
			this.contextMenu1.Name = "contextMenu1";
			this.contextMenu1.Size = new System.Drawing.Size(125, 70);
			this.contextMenu1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu1_Popup);
			// 
			// menuItem1
			// 
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.Size = new System.Drawing.Size(124, 22);
			this.menuItem1.Text = "Zapnout";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Name = "menuItem2";
			this.menuItem2.Size = new System.Drawing.Size(124, 22);
			this.menuItem2.Text = "Vypnout";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Name = "menuItem3";
			this.menuItem3.Size = new System.Drawing.Size(124, 22);
			this.menuItem3.Text = "Reset";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// battery
			// 
			this.battery.BackColor = System.Drawing.SystemColors.Window;
			this.battery.Image = ((System.Drawing.Image)(resources.GetObject("battery.Image")));
			this.battery.Location = new System.Drawing.Point(40, 20);
			this.battery.Name = "battery";
			this.battery.Size = new System.Drawing.Size(19, 19);
			this.battery.TabIndex = 15;
			this.battery.TabStop = false;
			this.toolTip1.SetToolTip(this.battery, "Baterie");
			// 
			// tamper
			// 
			this.tamper.BackColor = System.Drawing.SystemColors.Window;
			this.tamper.Image = ((System.Drawing.Image)(resources.GetObject("tamper.Image")));
			this.tamper.Location = new System.Drawing.Point(0, 20);
			this.tamper.Name = "tamper";
			this.tamper.Size = new System.Drawing.Size(19, 19);
			this.tamper.TabIndex = 14;
			this.tamper.TabStop = false;
			this.toolTip1.SetToolTip(this.tamper, "Narušení");
			// 
			// acPower
			// 
			this.acPower.BackColor = System.Drawing.SystemColors.Window;
			this.acPower.Image = ((System.Drawing.Image)(resources.GetObject("acPower.Image")));
			this.acPower.Location = new System.Drawing.Point(20, 20);
			this.acPower.Name = "acPower";
			this.acPower.Size = new System.Drawing.Size(19, 19);
			this.acPower.TabIndex = 13;
			this.acPower.TabStop = false;
			this.toolTip1.SetToolTip(this.acPower, "AC napájení");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.SystemColors.Window;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.SystemColors.Window;
			this.panel4.Controls.Add(this.moduleName);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.panel4.Size = new System.Drawing.Size(80, 19);
			this.panel4.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.dcOutput);
			this.panel1.Controls.Add(this.battery);
			this.panel1.Controls.Add(this.tamper);
			this.panel1.Controls.Add(this.acPower);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(80, 40);
			this.panel1.TabIndex = 17;
			// 
			// PowerSupplyControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.Name = "PowerSupplyControl";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(82, 102);
			this.Load += new System.EventHandler(this.PowerSupplyControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.dcOutput)).EndInit();
			this.contextMenu1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.battery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tamper)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.acPower)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void PowerSupplyControl_Load(object sender, System.EventArgs e)
		{
			// Replaces the designer height of 102 with the inner panel's 40 plus 1 pixel of
			// padding above and below: 1 + 40 + 1 = 42.
			Height = 42;
			RefreshStatus();
		}
        #region Status atributy
        private void _powerSupply_StatusChanged(object sender, EventArgs e)
        {
            RefreshStatus();
        }

        private void RefreshStatus()
        {
            if (this._powerSupply == null)
            {
                this.moduleName.BackColor = Color.WhiteSmoke;
                return;
            }

            // Without this flag, a supply that goes OK → Lost → OK with tamper still true would
            // keep the neutral tamper image. That image is drawn by the else branch below, which
            // does not update _tamper. The flag forces every icon to be redrawn on any
            // communication transition.
            bool change = this._powerSupply.CommunicationStatus != _communicationStatus;
            if (change)
                _communicationStatus = this._powerSupply.CommunicationStatus;
         
            if (this._powerSupply.CommunicationStatus == NetworkCommunicationStatus.OK)
            {
                this.moduleName.BackColor = Color.LightGreen;

                // Nastavení tamper
                if (this._powerSupply.Tamper != _tamper || change)
                {
                    // imageList1 indices: tamper uses 1 when set and 0 when clear. AC uses 3 when
                    // present and 4 when absent. DC uses 6, 7 and 5 for Overload, Off and On.
                    // Battery uses 8, 9 and 10.
                    if (this._powerSupply.Tamper)
                        this.tamper.Image = imageList1.Images[1];
                    else
                        this.tamper.Image = imageList1.Images[0];

                    _tamper = this._powerSupply.Tamper;
                }

                // Nastavení AC power
                if (this._powerSupply.ACPower != _acInput || change)
                {
                    if (this._powerSupply.ACPower)
                        this.acPower.Image = imageList1.Images[3];
                    else
                        this.acPower.Image = imageList1.Images[4];
             
                    _acInput = this._powerSupply.ACPower;
                }

                // Nastavení DC výstupu
                if (this._powerSupply.DCOutput != _dcOutput || change)
                {
                    // A DCOutput value other than these three cases leaves the previous image but
                    // still updates the cache.
                    switch (this._powerSupply.DCOutput)
                    {
                        case DCOutputStatus.Overload:
                            this.dcOutput.Image = imageList1.Images[6];
                            break;
                        case DCOutputStatus.Off:
                            this.dcOutput.Image = imageList1.Images[7];
                            break;
                        case DCOutputStatus.On:
                            this.dcOutput.Image = imageList1.Images[5];
                            break;
                    }
                    
                    _dcOutput = this._powerSupply.DCOutput;
                }

                // Nastavení Baterie
                if (this._powerSupply.BatteryStatus != _battery || change)
                {
                    // Any battery status other than OK or Discharged falls through to the same image.
                    switch (this._powerSupply.BatteryStatus)
                    {
                        case BatteryStatus.OK:
                            this.battery.Image = imageList1.Images[8];
                            break;
                        case BatteryStatus.Discharged:
                            this.battery.Image = imageList1.Images[9];
                            break;
                        default:
                            this.battery.Image = imageList1.Images[10];
                            break;
                    }

                    _battery = this._powerSupply.BatteryStatus;
                }
                
            }
            else if (change)
            {
                // Communication statuses other than Lost and Disconnected keep the previous
                // name background.
                switch (this._powerSupply.CommunicationStatus)
                {
                    case NetworkCommunicationStatus.Lost:
                        this.moduleName.BackColor = Color.Tomato;
                        break;
                    case NetworkCommunicationStatus.Disconnected:
                        this.moduleName.BackColor = Color.WhiteSmoke;
                        break;
                }

                // These fixed images are drawn without touching the cached fields. That is why the
                // change flag must force a full redraw when communication returns to OK.
                this.tamper.Image = imageList1.Images[0];
                this.acPower.Image = imageList1.Images[2];
                this.battery.Image = imageList1.Images[8];
                this.dcOutput.Image = imageList1.Images[5];
            }
        }
        #endregion

        #region ContextMenu
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Only the command is sent here. The icon changes only when the supply raises
            // StatusChanged with a new DCOutput.
            this._powerSupply.DCOn();
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Only switching off asks for confirmation. The dialog joins the two warning texts on
            // separate lines and puts the supply's name into the first one.
            if (MessageBox.Show(
                String.Format(rsOffSourge1 + Environment.NewLine + rsOffSourge2, this._powerSupply.Name)
                , DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this._powerSupply.DCOff();
            }
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            // Reset is sent immediately, with no confirmation, unlike Off.
            this._powerSupply.DCReset();
        }

        /// <summary>
        /// Runs on every opening and sets all three items to the same enabled state from the
        /// constructor flag. When output control is off, the menu still opens but every item is
        /// disabled.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (ToolStripItem item in this.contextMenu1.Items)
                item.Enabled = this._enableOutputControl;
        }
        
        #endregion

    }
}
