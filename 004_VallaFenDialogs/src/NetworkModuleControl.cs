/*
 * Shows the live state of one network module as a small tile: the module name on a coloured label,
 * two input and two relay icons, and icons for the reader, tamper, door ajar, forced door and
 * buzzer. The constructor or the Module setter subscribes to the module's StatusChanged event, and
 * each event runs RefreshStatus, which reads the module's properties and swaps images taken from
 * imageList1. RefreshStatus keeps the last drawn values in private fields, so an icon is replaced
 * only when its value or the communication status has changed. When bit 0 of the flags is set, a
 * context menu lets the user open the door while communication is OK and output control is
 * enabled. Dispose removes the event handler again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VallaFen.Komunikace;
using VallaFen.Utils;


namespace VallaFen.Dialogs
{
    /// <summary>
    /// The tile is 141 by 41 pixels. Callers either pass everything to the four-argument
    /// constructor or use the parameterless one and assign Module afterwards.
    /// </summary>
    public class NetworkModuleControl : System.Windows.Forms.UserControl, IDisposable
    {
        private System.Windows.Forms.ImageList imageList1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Label readerName;
        private PictureBox output2;
        private PictureBox output1;
        private PictureBox input2;
        private PictureBox input1;
        private IContainer components;
        private Panel panel5;
        private PictureBox beep;
        private PictureBox forcedDoor;
        private PictureBox doorAjar;
        private PictureBox tamper;
        private PictureBox reader;
        private ContextMenuStrip contextMenu1;
        private ToolTip toolTip1;

        #region Translations
        //NetworkModuleControl
        [Translatable]
        public static string rsBeep = "Bzučák";
        [Translatable]
        public static string rsDoorAjar = "Dlouho otevřené dveře";
        [Translatable]
        public static string rsForcedDoor = "Vyražené dveře";
        [Translatable]
        public static string rsInput1 = "Vstup 1";
        [Translatable]
        public static string rsInput2 = "Vstup 2";
        [Translatable]
        public static string rsOutput1 = "Relé 1";
        [Translatable]
        public static string rsOutput2 = "Relé 2";
        [Translatable]
        public static string rsReader = "Čtečka";
        [Translatable]
        public static string rsReaderName = "Stav komunikace";
        [Translatable]
        public static string rsTamper = "Narušení";
        [Translatable]
        public static string rsOpenDoor = "Otevřít dveře";
        #endregion

        #region private fields
        /// <summary>
        /// These hold the last values drawn on the icons. RefreshStatus compares the module's
        /// current values with them and replaces an image only when one differs or the
        /// communication status has just changed.
        /// </summary>
        private CardReaderStatus _readerStatus;
        private bool _input1, _input2, _output1, _output2, _tamper, _beep, _doorAjar, _forcedDoor;
        /// <summary>
        /// Set once by the constructor. It is read when the context menu opens, to decide whether
        /// its items are enabled.
        /// </summary>
        private bool _enableOutputControl;
        #endregion

        #region public properties
        private NetworkModule _module;
        /// <summary>
        /// Moves the subscription from the old module to the new one, shows the new module's name
        /// and repaints. Assigning null only detaches, and RefreshStatus then sets the label to
        /// WhiteSmoke.
        /// </summary>
        public NetworkModule Module
        {
            set
            {
                if (_module != null)
                    _module.StatusChanged -= _module_StatusChanged;
                _module = value;
                if (_module != null)
                {
                    // Removing the handler before adding it keeps at most one subscription of this
                    // handler on the module.
                    _module.StatusChanged -= _module_StatusChanged;
                    readerName.Text = _module.Name;
                    _module.StatusChanged += _module_StatusChanged;
                }
                RefreshStatus();
            }
            get
            {
                return _module;
            }
        }
        #endregion

        /// <summary>
        /// This gives a name of "-", no module, output control disabled and no context menu.
        /// </summary>
        public NetworkModuleControl()
            : this("-", null, false, 0)
        {
        }

        /// <summary>
        /// Starts as Lost, so the first RefreshStatus with an OK module counts as a change and
        /// draws every icon. If the module reports Lost at start, nothing is repainted and the
        /// designer images stay.
        /// </summary>
        private NetworkCommunicationStatus _communicationStatus = NetworkCommunicationStatus.Lost;
        public NetworkModuleControl(string name, NetworkModule networkModule, bool enableOutputControl, int flags)
        {
            InitializeComponent();
            // Clears the tooltips set by the designer so the translatable strings below replace
            // them.
            toolTip1.RemoveAll();

            toolTip1.SetToolTip(beep, NetworkModuleControl.rsBeep);
            toolTip1.SetToolTip(doorAjar, NetworkModuleControl.rsDoorAjar);
            toolTip1.SetToolTip(forcedDoor, NetworkModuleControl.rsForcedDoor);
            toolTip1.SetToolTip(input1, NetworkModuleControl.rsInput1);
            toolTip1.SetToolTip(input2, NetworkModuleControl.rsInput2);
            toolTip1.SetToolTip(output1, NetworkModuleControl.rsOutput1);
            toolTip1.SetToolTip(output2, NetworkModuleControl.rsOutput2);
            toolTip1.SetToolTip(reader, NetworkModuleControl.rsReader);
            toolTip1.SetToolTip(readerName, NetworkModuleControl.rsReaderName);
            toolTip1.SetToolTip(tamper, NetworkModuleControl.rsTamper);

            readerName.Text = name;
            // Unlike the Module setter, this assigns the field directly and keeps the name
            // argument on the label. RefreshStatus at the end does the first paint.
            _module = networkModule;
            if (_module != null)
            {
                _module.StatusChanged += _module_StatusChanged;
            }
            _enableOutputControl = enableOutputControl;

            // Only bit 0 of flags is read here. For example, flags 3 builds the open-door menu and
            // flags 2 does not.
            if ((flags & 1) == 1)
            {
                // Attaching the menu to the whole control lets a right-click anywhere on the tile
                // show it, not only on the picture boxes that already use it.
                ContextMenuStrip = contextMenu1;
                contextMenu1.Items.Clear();
                ToolStripMenuItem miOpenDoor = new ToolStripMenuItem(rsOpenDoor);
                miOpenDoor.Click += item_Click;
                contextMenu1.Items.Add(miOpenDoor);
            }

            RefreshStatus();
        }

        /// <summary>
        /// Uses _module without a null check. The Opening handler enables the item only when a
        /// module is set and communicating.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            _module.OpenDoor();
        }

        /// <summary>
        /// Hides Control.Dispose, so calls made through this type run the same path as the override
        /// below.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The module's event holds a delegate to this control. Removing it stops a disposed
        /// control from being kept reachable and repainted.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (disposing)
                {
                    if (_module != null)
                    {
                        _module.StatusChanged -= _module_StatusChanged;
                    }
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 fills the tile, and its 1-pixel padding lets its ActiveCaption colour show as a
        /// border. Inputs dock left, relays dock right, and the name label and the row of five
        /// 19-pixel status icons dock at the top between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkModuleControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.beep = new System.Windows.Forms.PictureBox();
            this.forcedDoor = new System.Windows.Forms.PictureBox();
            this.doorAjar = new System.Windows.Forms.PictureBox();
            this.tamper = new System.Windows.Forms.PictureBox();
            this.reader = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.readerName = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.output2 = new System.Windows.Forms.PictureBox();
            this.output1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.input2 = new System.Windows.Forms.PictureBox();
            this.input1 = new System.Windows.Forms.PictureBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.forcedDoor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doorAjar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tamper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reader)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.output2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.output1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.input1)).BeginInit();
            this.SuspendLayout();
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
            this.imageList1.Images.SetKeyName(11, "");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(141, 41);
            this.panel1.TabIndex = 9;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Window;
            this.panel5.Controls.Add(this.beep);
            this.panel5.Controls.Add(this.forcedDoor);
            this.panel5.Controls.Add(this.doorAjar);
            this.panel5.Controls.Add(this.tamper);
            this.panel5.Controls.Add(this.reader);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(20, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(101, 20);
            this.panel5.TabIndex = 3;
            // 
            // beep
            // 
            this.beep.BackColor = System.Drawing.SystemColors.Window;
            this.beep.ContextMenuStrip = this.contextMenu1;
            this.beep.Image = ((System.Drawing.Image)(resources.GetObject("beep.Image")));
            this.beep.Location = new System.Drawing.Point(81, 1);
            this.beep.Name = "beep";
            this.beep.Size = new System.Drawing.Size(19, 19);
            this.beep.TabIndex = 12;
            this.beep.TabStop = false;
            this.toolTip1.SetToolTip(this.beep, "Bzučák");
            // 
            // contextMenu1
            // 
            this.contextMenu1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(61, 4);
            this.contextMenu1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu1_Popup);
            // 
            // forcedDoor
            // 
            this.forcedDoor.BackColor = System.Drawing.SystemColors.Window;
            this.forcedDoor.Image = ((System.Drawing.Image)(resources.GetObject("forcedDoor.Image")));
            this.forcedDoor.Location = new System.Drawing.Point(61, 1);
            this.forcedDoor.Name = "forcedDoor";
            this.forcedDoor.Size = new System.Drawing.Size(19, 19);
            this.forcedDoor.TabIndex = 11;
            this.forcedDoor.TabStop = false;
            this.toolTip1.SetToolTip(this.forcedDoor, "Vyražené dveře");
            // 
            // doorAjar
            // 
            this.doorAjar.BackColor = System.Drawing.SystemColors.Window;
            this.doorAjar.Image = ((System.Drawing.Image)(resources.GetObject("doorAjar.Image")));
            this.doorAjar.Location = new System.Drawing.Point(41, 1);
            this.doorAjar.Name = "doorAjar";
            this.doorAjar.Size = new System.Drawing.Size(19, 19);
            this.doorAjar.TabIndex = 10;
            this.doorAjar.TabStop = false;
            this.toolTip1.SetToolTip(this.doorAjar, "Dlouho otevřené dveře");
            // 
            // tamper
            // 
            this.tamper.BackColor = System.Drawing.SystemColors.Window;
            this.tamper.Image = ((System.Drawing.Image)(resources.GetObject("tamper.Image")));
            this.tamper.Location = new System.Drawing.Point(21, 1);
            this.tamper.Name = "tamper";
            this.tamper.Size = new System.Drawing.Size(19, 19);
            this.tamper.TabIndex = 9;
            this.tamper.TabStop = false;
            this.toolTip1.SetToolTip(this.tamper, "Narušení");
            // 
            // reader
            // 
            this.reader.BackColor = System.Drawing.SystemColors.Window;
            this.reader.Image = ((System.Drawing.Image)(resources.GetObject("reader.Image")));
            this.reader.Location = new System.Drawing.Point(1, 1);
            this.reader.Name = "reader";
            this.reader.Size = new System.Drawing.Size(19, 19);
            this.reader.TabIndex = 8;
            this.reader.TabStop = false;
            this.toolTip1.SetToolTip(this.reader, "Čtečka");
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Window;
            this.panel4.Controls.Add(this.readerName);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(20, 1);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.panel4.Size = new System.Drawing.Size(101, 19);
            this.panel4.TabIndex = 2;
            // 
            // readerName
            // 
            this.readerName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.readerName.Dock = System.Windows.Forms.DockStyle.Top;
            this.readerName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.readerName.Location = new System.Drawing.Point(1, 0);
            this.readerName.Name = "readerName";
            this.readerName.Size = new System.Drawing.Size(99, 20);
            this.readerName.TabIndex = 0;
            this.readerName.Text = "label1";
            this.readerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.readerName, "Stav komunikace");
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Window;
            this.panel3.Controls.Add(this.output2);
            this.panel3.Controls.Add(this.output1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(121, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(19, 39);
            this.panel3.TabIndex = 1;
            // 
            // output2
            // 
            this.output2.ContextMenuStrip = this.contextMenu1;
            this.output2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.output2.Image = ((System.Drawing.Image)(resources.GetObject("output2.Image")));
            this.output2.Location = new System.Drawing.Point(0, 20);
            this.output2.Name = "output2";
            this.output2.Size = new System.Drawing.Size(19, 19);
            this.output2.TabIndex = 1;
            this.output2.TabStop = false;
            this.toolTip1.SetToolTip(this.output2, "Výstup 2");
            // 
            // output1
            // 
            this.output1.ContextMenuStrip = this.contextMenu1;
            this.output1.Dock = System.Windows.Forms.DockStyle.Top;
            this.output1.Image = ((System.Drawing.Image)(resources.GetObject("output1.Image")));
            this.output1.Location = new System.Drawing.Point(0, 0);
            this.output1.Name = "output1";
            this.output1.Size = new System.Drawing.Size(19, 19);
            this.output1.TabIndex = 0;
            this.output1.TabStop = false;
            this.toolTip1.SetToolTip(this.output1, "Relé 1");
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.input2);
            this.panel2.Controls.Add(this.input1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(19, 39);
            this.panel2.TabIndex = 0;
            // 
            // input2
            // 
            this.input2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.input2.Image = ((System.Drawing.Image)(resources.GetObject("input2.Image")));
            this.input2.Location = new System.Drawing.Point(0, 20);
            this.input2.Name = "input2";
            this.input2.Size = new System.Drawing.Size(19, 19);
            this.input2.TabIndex = 1;
            this.input2.TabStop = false;
            this.toolTip1.SetToolTip(this.input2, "Vstup 2");
            // 
            // input1
            // 
            this.input1.Dock = System.Windows.Forms.DockStyle.Top;
            this.input1.Image = ((System.Drawing.Image)(resources.GetObject("input1.Image")));
            this.input1.Location = new System.Drawing.Point(0, 0);
            this.input1.Name = "input1";
            this.input1.Size = new System.Drawing.Size(19, 19);
            this.input1.TabIndex = 0;
            this.input1.TabStop = false;
            this.toolTip1.SetToolTip(this.input1, "Vstup 1");
            // 
            // NetworkModuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "NetworkModuleControl";
            this.Size = new System.Drawing.Size(141, 41);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.forcedDoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doorAjar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tamper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reader)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.output2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.output1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.input2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.input1)).EndInit();
            this.ResumeLayout(false);

        }

        #region private methods
        /// <summary>
        /// Every StatusChanged from the module runs a full comparison pass.
        /// </summary>
        private void _module_StatusChanged(object sender, EventArgs e)
        {
            RefreshStatus();
        }

        /// <summary>
        /// With no module, only the label colour is reset and the icons keep whatever they last
        /// showed.
        /// </summary>
        private void RefreshStatus()
        {
            if (_module == null)
            {
                readerName.BackColor = System.Drawing.Color.WhiteSmoke;
                return;
            }
            bool commStatusChanged;
            // The transition flag forces a repaint of every icon. For example, after OK, then
            // Lost, then OK, the cached booleans may still equal the module's values, yet each
            // icon is redrawn because the status changed.
            commStatusChanged = (_communicationStatus != _module.CommunicationStatus);
            if (commStatusChanged)
                _communicationStatus = _module.CommunicationStatus;
            // In the OK state the label is set green on every call. The input and relay icons use
            // image 2 for true and image 1 for false.
            if (_module.CommunicationStatus == NetworkCommunicationStatus.OK)
            {
                readerName.BackColor = System.Drawing.Color.LightGreen;
                // For example, if Input1 was false and cached false, and becomes true, the icon
                // switches to image 2 and the cache becomes true. A second event with Input1 still
                // true changes nothing.
                if ((_module.Input1 != _input1) || commStatusChanged)
                {
                    if (_module.Input1)
                        input1.Image = imageList1.Images[2];
                    else
                        input1.Image = imageList1.Images[1];
                    _input1 = _module.Input1;
                }
                if ((_module.Input2 != _input2) || commStatusChanged)
                {
                    if (_module.Input2)
                        input2.Image = imageList1.Images[2];
                    else
                        input2.Image = imageList1.Images[1];
                    _input2 = _module.Input2;
                }
                if ((_module.Relay1 != _output1) || commStatusChanged)
                {
                    if (_module.Relay1)
                        output1.Image = imageList1.Images[2];
                    else
                        output1.Image = imageList1.Images[1];
                    _output1 = _module.Relay1;
                }
                if ((_module.Relay2 != _output2) || commStatusChanged)
                {
                    if (_module.Relay2)
                        output2.Image = imageList1.Images[2];
                    else
                        output2.Image = imageList1.Images[1];
                    _output2 = _module.Relay2;
                }
                // Only the four listed reader states have an image. Any other value leaves the
                // reader icon unchanged but still updates the cache.
                if ((_module.ReaderStatus != _readerStatus) || commStatusChanged)
                {
                    switch (_module.ReaderStatus)
                    {
                       case CardReaderStatus.None:
                            reader.Image = imageList1.Images[6];
                            break;
                        case CardReaderStatus.Valid:
                            reader.Image = imageList1.Images[7];
                            break;
                        case CardReaderStatus.Invalid:
                            reader.Image = imageList1.Images[8];
                            break;
                        case CardReaderStatus.Unknown:
                            reader.Image = imageList1.Images[9];
                            break;
                    }
                    _readerStatus = _module.ReaderStatus;
                }
                // Tamper and door ajar share the same pair of images, 4 for true and 3 for false.
                // Forced door uses image 5 for true.
                if ((_module.Tamper != _tamper) || commStatusChanged)
                {
                    if (_module.Tamper)
                        tamper.Image = imageList1.Images[4];
                    else
                        tamper.Image = imageList1.Images[3];
                    _tamper = _module.Tamper;
                }
                if ((_module.Beep != _beep) || commStatusChanged)
                {
                    if (_module.Beep)
                        beep.Image = imageList1.Images[11];
                    else
                        beep.Image = imageList1.Images[10];
                    _beep = _module.Beep;
                }
                if ((_module.DoorAjar != _doorAjar) || commStatusChanged)
                {
                    if (_module.DoorAjar)
                        doorAjar.Image = imageList1.Images[4];
                    else
                        doorAjar.Image = imageList1.Images[3];
                    _doorAjar = _module.DoorAjar;
                }
                if ((_module.ForcedDoor != _forcedDoor) || commStatusChanged)
                {
                    if (_module.ForcedDoor)
                        forcedDoor.Image = imageList1.Images[5];
                    else
                        forcedDoor.Image = imageList1.Images[3];
                    _forcedDoor = _module.ForcedDoor;
                }
            }
            else
            {//comm status bad
                // Non-OK states repaint only on the transition, so repeated Lost or Disconnected
                // reports cost nothing. Any other non-OK status leaves the label colour as it was.
                if (commStatusChanged)
                {
                    // Lost turns the label Tomato and Disconnected turns it WhiteSmoke.
                    if (_module.CommunicationStatus == NetworkCommunicationStatus.Lost)
                        readerName.BackColor = System.Drawing.Color.Tomato;
                    if (_module.CommunicationStatus == NetworkCommunicationStatus.Disconnected)
                        readerName.BackColor = System.Drawing.Color.WhiteSmoke;

                    // Every icon goes to its neutral image, but the cached fields are left alone,
                    // which is why the next change back to OK has to force a full repaint.
                    input1.Image = imageList1.Images[0];
                    input2.Image = imageList1.Images[0];
                    output1.Image = imageList1.Images[0];
                    output2.Image = imageList1.Images[0];
                    reader.Image = imageList1.Images[6];
                    tamper.Image = imageList1.Images[3];
                    beep.Image = imageList1.Images[10];
                    doorAjar.Image = imageList1.Images[3];
                    forcedDoor.Image = imageList1.Images[3];
                }

            }
        }

        /// <summary>
        /// Only writes the toggled value to the module. The icon follows when a later StatusChanged
        /// runs RefreshStatus.
        /// </summary>
        private void InvertOutput1()
        {
            if (_module != null)
                _module.Relay1 = !_module.Relay1;
        }

        private void InvertOutput2()
        {
            if (_module != null)
                _module.Relay2 = !_module.Relay2;
        }
        #endregion

        #region context menu
        /// <summary>
        /// Runs on Opening and casts each item to ToolStripMenuItem. Items are enabled only when
        /// output control is allowed, a module is set and its communication status is OK.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (ToolStripMenuItem item in contextMenu1.Items)
            {
                item.Enabled = _enableOutputControl && (_module != null) && (_module.CommunicationStatus == NetworkCommunicationStatus.OK);
            }
        }

        /// <summary>
        /// Chooses the target from the control that was right-clicked and sets it on. Any other
        /// source control leaves the module untouched.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            if (contextMenu1.SourceControl == output1)
            {
                _module.Relay1 = true;
            }
            else if (contextMenu1.SourceControl == output2)
            {
                _module.Relay2 = true;
            }
            else if (contextMenu1.SourceControl == beep)
            {
                _module.Beep = true;
            }
        }

        /// <summary>
        /// Uses the same source-control choice as the handler above, but sets the chosen relay or
        /// buzzer off.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            if (contextMenu1.SourceControl == output1)
            {
                _module.Relay1 = false;
            }
            else if (contextMenu1.SourceControl == output2)
            {
                _module.Relay2 = false;
            }
            else if (contextMenu1.SourceControl == beep)
            {
                _module.Beep = false;
            }
        }
        #endregion
    }
}
