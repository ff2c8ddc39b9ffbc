/*
 * Displays one network module's live status as a small panel: a caption, two input and two output
 * indicators, and a row of reader, tamper, door ajar, door forced and beep indicators. A
 * communicator calls StatusChanged with a NetworkReader. The handler moves to the UI thread,
 * copies each reader flag into its indicator, picks the panel background from the two link
 * statuses, and raises a sound request when the overall communication status changes. The same
 * OnSoundRequest event also carries sound requests from the child indicators. GetColorSetting and
 * SetColorSetting save and restore every indicator's colour and sound settings as XML, matched by
 * the child controls' names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using APS400.Net.TCPConnector;
using RALLARIO.Winform.Translations;

namespace RALLARIO.Winform.Controls
{
    /// <summary>
    /// this control will show the status of the network module.
    /// </summary>
    public class NetworkModuleControl : UserControl, ITranslatable, IComparable, ISoundControl
    {
        /// <summary>
        /// Colours applied to this panel's background in StatusChanged. The field is never
        /// replaced, so SetColorSetting loads into this same instance.
        /// </summary>
        private CommunicationColorSetting _communicationColorSetting = new CommunicationColorSetting();
        /// <summary>
        /// Chooses the sound raised when the communication status changes. Unlike the colour
        /// setting, callers may swap it out through the property.
        /// </summary>
        private CommunicationSoundSetting _communicationSoundSetting = new CommunicationSoundSetting();
        private byte _moduleId;
        private byte _systemId;
        /// <summary>
        /// Last status that raised a sound. It starts at the enum's default value, so the first
        /// update that resolves to a different status raises a sound.
        /// </summary>
        private CommunicationStatuses _communicationStatus;
        private ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Kept separately so Hint can skip calling SetToolTip again when the same text is
        /// assigned.
        /// </summary>
        private string _hint = string.Empty;
        /// <summary>
        /// Raised both for this panel's own status changes and for requests bubbled up from the
        /// child indicators.
        /// </summary>
        public event SoundRequestEventHandler OnSoundRequest;

        /// <summary>
        /// Child controls created and laid out by InitializeComponent. The indicators' Name values
        /// are also the XML element names used by GetColorSetting and SetColorSetting.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelCaption;
        private TableLayoutPanel tableLayoutPanel2;
        private InputControl inputControl1;
        private InputControl inputControl2;
        private OutputControl outputControl1;
        private OutputControl outputControl2;
        private TamperControl tamperControl;
        private DoorAjarControl doorAjarControl;
        private DoorForcedControl doorForcedControl;
        private BeepControlControl beepControl;
        private ReaderControl readerControl;

        #region Designer Properties

        /// <summary>
        /// Hidden from the property grid and get-only, so callers change colours by modifying the
        /// returned instance.
        /// </summary>
        [Browsable(false)]
        public CommunicationColorSetting CommunicationColorSetting
        {
            get { return _communicationColorSetting; }
        }

        [Browsable(false)]
        public CommunicationSoundSetting CommunicationSoundSetting { get { return _communicationSoundSetting; } set { _communicationSoundSetting = value; } }
        
        /// <summary>
        /// The caption is stored only in the label, so CompareTo and sorting order controls by this
        /// text.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.labelCaption.Text;
            }
            set
            {
                if (this.labelCaption.Text != value)
                {
                    this.labelCaption.Text = value;
                }
            }
        }

        /// <summary>
        /// The tooltip is attached to the caption label only, not to the indicators.
        /// </summary>
        public string Hint
        {
            get { return _hint; }
            set
            {
                if (_hint != value)
                {
                    _hint = value;
                    _toolTip.SetToolTip(this.labelCaption, _hint);
                }
            }
        }

        #endregion Designer Properties

        #region Network Properties

        /// <summary>
        /// Gets or sets the moduleID.
        /// </summary>
        public byte ModuleId
        {
            get
            {
                return _moduleId;
            }
            set
            {
                _moduleId = value;
            }
        }

        /// <summary>
        /// Gets or sets the systemId.
        /// </summary>
        public byte SystemId { get { return _systemId; } set { _systemId = value; } }

        #endregion Network Properties

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because the indicator fields are null until it
        /// creates them. The eight listed indicators forward their sound requests through this
        /// control; readerControl is not wired here.
        /// </summary>
        public NetworkModuleControl()
        {
            InitializeComponent();
            inputControl1.OnSoundRequest += SoundRequest;
            inputControl2.OnSoundRequest += SoundRequest;
            outputControl1.OnSoundRequest += SoundRequest;
            outputControl2.OnSoundRequest += SoundRequest;
            tamperControl.OnSoundRequest += SoundRequest;
            doorAjarControl.OnSoundRequest += SoundRequest;
            doorForcedControl.OnSoundRequest += SoundRequest;
            beepControl.OnSoundRequest += SoundRequest;
        }
        #endregion Constructor
        
        #region Private Method
        /// <summary>
        /// Keeps the original sender, so a handler can tell which indicator, or this panel, asked
        /// for the sound. With no subscriber the request is dropped.
        /// </summary>
        private void SoundRequest(object sender, SoundTypes soundType)
        {
            if (OnSoundRequest != null)
                OnSoundRequest(sender, soundType);
        }
        
        #endregion Private Method
        
        #region XML

        /// <summary>
        /// Get the setting from xml.
        /// </summary>
        /// <param name="doc">An instance of <see cref="XmlDocument"/>.</param>
        public XmlElement GetColorSetting(XmlDocument doc)
        {
            // Element name is this control's Name followed by the module and system ids as
            // two-digit uppercase hex. For example, Name "NetworkModuleControl" with module 10 and
            // system 3 gives "NetworkModuleControl0A03", so each module gets its own element in a
            // shared document.
            XmlElement moduleElement = doc.CreateElement(this.Name + _moduleId.ToString("X2") + _systemId.ToString("X2"));
            XmlElement ControlElement;
            // One child element per indicator, named after the indicator, holding its colour
            // setting followed by its sound setting.
            ControlElement = doc.CreateElement(inputControl1.Name);
            ControlElement.AppendChild(inputControl1.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(inputControl1.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(inputControl2.Name);
            ControlElement.AppendChild(inputControl2.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(inputControl2.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(outputControl1.Name);
            ControlElement.AppendChild(outputControl1.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(outputControl1.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(outputControl2.Name);
            ControlElement.AppendChild(outputControl2.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(outputControl2.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            // The reader element carries only a colour setting; no sound setting is written for
            // it.
            ControlElement = doc.CreateElement(readerControl.Name);
            ControlElement.AppendChild(readerControl.ColorSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(tamperControl.Name);
            ControlElement.AppendChild(tamperControl.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(tamperControl.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(doorAjarControl.Name);
            ControlElement.AppendChild(doorAjarControl.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(doorAjarControl.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(doorForcedControl.Name);
            ControlElement.AppendChild(doorForcedControl.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(doorForcedControl.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            ControlElement = doc.CreateElement(beepControl.Name);
            ControlElement.AppendChild(beepControl.ColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(beepControl.SoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            // The panel's own communication settings are stored under the caption label's name
            // rather than this control's name.
            ControlElement = doc.CreateElement(labelCaption.Name);
            ControlElement.AppendChild(CommunicationColorSetting.SaveToXml(doc));
            ControlElement.AppendChild(CommunicationSoundSetting.SaveToXml(doc));
            moduleElement.AppendChild(ControlElement);
            return moduleElement;
        }

        /// <summary>
        /// Set the setting from xml.
        /// </summary>
        /// <param name="node">An instance of <see cref="XmlNode"/>.</param>
        public void SetColorSetting(XmlNode node)
        {
            // The caller picks the module node; its name is not checked here. Child nodes whose
            // names match no indicator are ignored, so a renamed indicator silently loses its
            // saved settings.
            foreach (XmlNode controlNode in node.ChildNodes)
            {
                if (controlNode.Name == inputControl1.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        // A setting node is loaded only when its name equals the runtime type name
                        // of the setting object it targets. Any other node is skipped.
                        if (settingNode.Name == inputControl1.ColorSetting.GetType().Name)
                        {
                            inputControl1.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == inputControl1.SoundSetting.GetType().Name)
                        {
                            inputControl1.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == inputControl2.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == inputControl2.ColorSetting.GetType().Name)
                        {
                            inputControl2.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == inputControl2.SoundSetting.GetType().Name)
                        {
                            inputControl2.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == outputControl1.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == outputControl1.ColorSetting.GetType().Name)
                        {
                            outputControl1.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == outputControl1.SoundSetting.GetType().Name)
                        {
                            outputControl1.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == outputControl2.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == outputControl2.ColorSetting.GetType().Name)
                        {
                            outputControl2.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == outputControl2.SoundSetting.GetType().Name)
                        {
                            outputControl2.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                // Mirrors GetColorSetting: only a colour setting is read for the reader.
                if (controlNode.Name == readerControl.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == readerControl.ColorSetting.GetType().Name)
                        {
                            readerControl.ColorSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == tamperControl.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == tamperControl.ColorSetting.GetType().Name)
                        {
                            tamperControl.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == tamperControl.SoundSetting.GetType().Name)
                        {
                            tamperControl.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == doorAjarControl.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == doorAjarControl.ColorSetting.GetType().Name)
                        {
                            doorAjarControl.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == doorAjarControl.SoundSetting.GetType().Name)
                        {
                            doorAjarControl.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == doorForcedControl.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == doorForcedControl.ColorSetting.GetType().Name)
                        {
                            doorForcedControl.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == doorForcedControl.SoundSetting.GetType().Name)
                        {
                            doorForcedControl.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                if (controlNode.Name == beepControl.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == beepControl.ColorSetting.GetType().Name)
                        {
                            beepControl.ColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == beepControl.SoundSetting.GetType().Name)
                        {
                            beepControl.SoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
                // Restores the panel's own settings, saved under the caption label's name.
                if (controlNode.Name == labelCaption.Name)
                {
                    foreach (XmlNode settingNode in controlNode.ChildNodes)
                    {
                        if (settingNode.Name == CommunicationColorSetting.GetType().Name)
                        {
                            CommunicationColorSetting.LoadFromXml(settingNode);
                        }
                        else if (settingNode.Name == CommunicationSoundSetting.GetType().Name)
                        {
                            CommunicationSoundSetting.LoadFromXml(settingNode);
                        }
                    }
                }
            }
        }
        #endregion XML

        /// <summary>
        /// Controls may only be touched on the thread that created them. Invoke is synchronous, so
        /// the communicator's thread waits until this update has finished on the UI thread.
        /// </summary>
        public void StatusChanged(object sender, EventArgs e)
        {
            //when the communication occurred these method will be called by the communicator
            //that will be created before.

            if (InvokeRequired)
            {
                Invoke(new EventHandler(StatusChanged), new object[] { sender, e });
                return;
            }
            CommunicationStatuses tmpStatus;
            // Any sender other than a NetworkReader takes the final else branch. There, every
            // indicator goes Offline and the background uses the offline colour, but the stored
            // status and any sound are left unchanged.
            if (sender is NetworkReader)
            {
                NetworkReader reader = sender as NetworkReader;
                //communication ok,get the status.
                if (reader.CommunicationStatus == NetworkReader.NetworkCommunicationStatuses.CommunicationOk
                && reader.SlaveDeviceCommunicationStatus == TCPConnector.SlaveDeviceCommunicationStatuses.CommunicationOk)
                {
                    // Indicators show live values only when both the network link and the slave
                    // device report CommunicationOk. Otherwise every indicator is set to Offline.
                    tmpStatus = CommunicationStatuses.Online;
                    //input status.
                    inputControl1.Status = reader.Input1 ? IOStatuses.On : IOStatuses.Off;
                    inputControl2.Status = reader.Input2 ? IOStatuses.On : IOStatuses.Off;
                    //output status.
                    outputControl1.Status = reader.Output1 ? IOStatuses.On : IOStatuses.Off;
                    outputControl2.Status = reader.Output2 ? IOStatuses.On : IOStatuses.Off;
                    //reader status.
                    switch (reader.ReaderStatus)
                    {
                        case NetworkReader.ReaderStatuses.None:
                            readerControl.Status = ReaderStatuses.None;
                            break;
                        case NetworkReader.ReaderStatuses.Valid:
                            readerControl.Status = ReaderStatuses.Valid;
                            break;
                        case NetworkReader.ReaderStatuses.Invalid:
                            readerControl.Status = ReaderStatuses.Invalid;
                            break;
                        case NetworkReader.ReaderStatuses.Unknown:
                            readerControl.Status = ReaderStatuses.Unknown;
                            break;
                        default:
                            break;
                    }
                    //tamper status.
                    tamperControl.Status = reader.Tamper ? IOStatuses.On : IOStatuses.Off;
                    //door ajar status.
                    doorAjarControl.Status = reader.DoorAjar ? IOStatuses.On : IOStatuses.Off;
                    //door forced status.
                    doorForcedControl.Status = reader.ForcedDoor ? IOStatuses.On : IOStatuses.Off;
                    //beep status.
                    beepControl.Status = reader.Beep ? IOStatuses.On : IOStatuses.Off;
                }
                else
                {
                    tmpStatus = CommunicationStatuses.Offline;
                    inputControl1.Status = IOStatuses.Offline;
                    inputControl2.Status = IOStatuses.Offline;
                    outputControl1.Status = IOStatuses.Offline;
                    outputControl2.Status = IOStatuses.Offline;
                    readerControl.Status = ReaderStatuses.Offline;
                    tamperControl.Status = IOStatuses.Offline;
                    doorAjarControl.Status = IOStatuses.Offline;
                    doorForcedControl.Status = IOStatuses.Offline;
                    beepControl.Status = IOStatuses.Offline;
                }
                // The status that decides background and sound is set here. For example, slave OK
                // and network CommunicationLost gives every indicator Offline above, status Lost
                // and the lost background colour. A failed slave gives Offline whatever the
                // network status is.
                if (reader.SlaveDeviceCommunicationStatus == TCPConnector.SlaveDeviceCommunicationStatuses.CommunicationOk)
                {
                    //apply the different color for different communication status.
                    switch (reader.CommunicationStatus)
                    {
                        case NetworkReader.NetworkCommunicationStatuses.CommunicationOk:
                            tmpStatus = CommunicationStatuses.Online;
                            this.BackColor = CommunicationColorSetting.OnlineBackgroundColor;
                            break;
                        case NetworkReader.NetworkCommunicationStatuses.CommunicationLost:
                            tmpStatus = CommunicationStatuses.Lost;
                            BackColor = CommunicationColorSetting.LostBackgroundColor;
                            break;
                        default:
                            tmpStatus = CommunicationStatuses.Offline;
                            BackColor = CommunicationColorSetting.OfflineBackgroundColor;
                            break;
                    }
                }
                else
                {
                    tmpStatus = CommunicationStatuses.Offline;
                    BackColor = _communicationColorSetting.OfflineBackgroundColor;
                }
                // A sound is requested only on a change. Repeated updates with the same resolved
                // status stay silent; for example, Online, Online, Lost plays one sound for Online
                // (if it differs from the initial value) and one for Lost.
                if (tmpStatus != _communicationStatus)
                {
                    _communicationStatus = tmpStatus;
                    SoundRequest(this, CommunicationSoundSetting.GetCurrentSoud(tmpStatus));
                }
            }
            else
            {
                inputControl1.Status = IOStatuses.Offline;
                inputControl2.Status = IOStatuses.Offline;
                outputControl1.Status = IOStatuses.Offline;
                outputControl2.Status = IOStatuses.Offline;
                readerControl.Status = ReaderStatuses.Offline;
                tamperControl.Status = IOStatuses.Offline;
                doorAjarControl.Status = IOStatuses.Offline;
                doorForcedControl.Status = IOStatuses.Offline;
                beepControl.Status = IOStatuses.Offline;
                BackColor = CommunicationColorSetting.OfflineBackgroundColor;
            }
        }

        #region IComparable Members

        /// <summary>
        /// obj is expected to be another NetworkModuleControl. The comparison is the
        /// culture-sensitive string comparison of the two captions.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.Text.CompareTo((obj as NetworkModuleControl).Text);
        }

        #endregion


        #region Comparison


        /// <summary>
        /// Matches the Comparison delegate shape so it can be passed directly to a list's Sort,
        /// ordering modules by caption.
        /// </summary>
        public static int CompareNetworkControlsByName(NetworkModuleControl x, NetworkModuleControl y)
        {
            return x.CompareTo(y);
        }
        #endregion

        #region Designer

        /// <summary>
        /// The components container holds designer-created components. Child controls are released
        /// by the base UserControl disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 170 by 50 panel with 1 pixel padding. Inside is a 3-column grid with 24 pixel
        /// side columns: the inputs sit on the left, the outputs on the right, the caption top
        /// centre, and a five-column strip bottom centre holding reader, tamper, door ajar, door
        /// forced and beep. Every indicator starts Offline with a grey background. Each colour
        /// setting pairs a hex string with the matching Color value. Layout is suspended while the
        /// children are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NetworkModuleControl));
            AlarmColorSetting tamperColorSetting = new AlarmColorSetting();
            AlarmColorSetting doorAjarColorSetting = new AlarmColorSetting();
            AlarmColorSetting doorForcedColorSetting = new AlarmColorSetting();
            IOColorSetting beepColorSetting = new IOColorSetting();
            IOColorSetting input1ColorSetting = new IOColorSetting();
            IOColorSetting input2ColorSetting = new IOColorSetting();
            IOColorSetting output1ColorSetting = new IOColorSetting();
            IOColorSetting output2ColorSetting = new IOColorSetting();
            ReaderColorSetting readerColorSetting = new ReaderColorSetting();
            Color grey = Color.FromArgb(238, 238, 238);
            Color red = Color.FromArgb(255, 0, 0);
            Color green = Color.FromArgb(0, 255, 0);
            Color yellow = Color.FromArgb(255, 255, 0);
            AnchorStyles allSides = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelCaption = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tamperControl = new TamperControl();
            this.doorAjarControl = new DoorAjarControl();
            this.doorForcedControl = new DoorForcedControl();
            this.beepControl = new BeepControlControl();
            this.inputControl1 = new InputControl();
            this.inputControl2 = new InputControl();
            this.outputControl1 = new OutputControl();
            this.outputControl2 = new OutputControl();
            this.readerControl = new ReaderControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Controls.Add(this.labelCaption, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.inputControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.inputControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.outputControl1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.outputControl2, 2, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new Size(168, 48);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // labelCaption
            // 
            this.labelCaption.Anchor = allSides;
            this.labelCaption.Location = new Point(24, 0);
            this.labelCaption.Margin = new Padding(0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new Size(120, 24);
            this.labelCaption.TabIndex = 4;
            this.labelCaption.Text = "NetworkModule";
            this.labelCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            for (int column = 0; column < 5; column++)
            {
                this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            }
            this.tableLayoutPanel2.Controls.Add(this.tamperControl, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.doorAjarControl, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.doorForcedControl, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.beepControl, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.readerControl, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(24, 24);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(120, 24);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // tamperControl
            // 
            this.tamperControl.Anchor = allSides;
            this.tamperControl.BackColor = grey;
            this.tamperControl.BackgroundImage = (Image)resources.GetObject("tamperControl.BackgroundImage");
            this.tamperControl.BackgroundImageLayout = ImageLayout.Center;
            tamperColorSetting.AlarmBackground = "FF0000";
            tamperColorSetting.AlarmBackgroundColor = red;
            tamperColorSetting.InactiveBackground = "EEEEEE";
            tamperColorSetting.InactiveBackgroundColor = grey;
            tamperColorSetting.OfflineBackground = "EEEEEE";
            tamperColorSetting.OfflineBackgroundColor = grey;
            this.tamperControl.ColorSetting = tamperColorSetting;
            this.tamperControl.Location = new Point(24, 0);
            this.tamperControl.Margin = new Padding(0);
            this.tamperControl.Name = "tamperControl";
            this.tamperControl.Size = new Size(24, 24);
            this.tamperControl.Status = IOStatuses.Offline;
            this.tamperControl.TabIndex = 1;
            // 
            // doorAjarControl
            // 
            this.doorAjarControl.Anchor = allSides;
            this.doorAjarControl.BackColor = grey;
            this.doorAjarControl.BackgroundImage = (Image)resources.GetObject("doorAjarControl.BackgroundImage");
            this.doorAjarControl.BackgroundImageLayout = ImageLayout.Center;
            doorAjarColorSetting.AlarmBackground = "FF0000";
            doorAjarColorSetting.AlarmBackgroundColor = red;
            doorAjarColorSetting.InactiveBackground = "EEEEEE";
            doorAjarColorSetting.InactiveBackgroundColor = grey;
            doorAjarColorSetting.OfflineBackground = "EEEEEE";
            doorAjarColorSetting.OfflineBackgroundColor = grey;
            this.doorAjarControl.ColorSetting = doorAjarColorSetting;
            this.doorAjarControl.Location = new Point(48, 0);
            this.doorAjarControl.Margin = new Padding(0);
            this.doorAjarControl.Name = "doorAjarControl";
            this.doorAjarControl.Size = new Size(24, 24);
            this.doorAjarControl.Status = IOStatuses.Offline;
            this.doorAjarControl.TabIndex = 2;
            // 
            // doorForcedControl
            // 
            this.doorForcedControl.Anchor = allSides;
            this.doorForcedControl.BackColor = grey;
            this.doorForcedControl.BackgroundImage = (Image)resources.GetObject("doorForcedControl.BackgroundImage");
            this.doorForcedControl.BackgroundImageLayout = ImageLayout.Center;
            doorForcedColorSetting.AlarmBackground = "FF0000";
            doorForcedColorSetting.AlarmBackgroundColor = red;
            doorForcedColorSetting.InactiveBackground = "EEEEEE";
            doorForcedColorSetting.InactiveBackgroundColor = grey;
            doorForcedColorSetting.OfflineBackground = "EEEEEE";
            doorForcedColorSetting.OfflineBackgroundColor = grey;
            this.doorForcedControl.ColorSetting = doorForcedColorSetting;
            this.doorForcedControl.Location = new Point(72, 0);
            this.doorForcedControl.Margin = new Padding(0);
            this.doorForcedControl.Name = "doorForcedControl";
            this.doorForcedControl.Size = new Size(24, 24);
            this.doorForcedControl.Status = IOStatuses.Offline;
            this.doorForcedControl.TabIndex = 3;
            // 
            // beepControl
            // 
            this.beepControl.Anchor = allSides;
            this.beepControl.BackColor = grey;
            this.beepControl.BackgroundImage = (Image)resources.GetObject("beepControl.BackgroundImage");
            this.beepControl.BackgroundImageLayout = ImageLayout.Center;
            beepColorSetting.OffBackground = "00FF00";
            beepColorSetting.OffBackgroundColor = green;
            beepColorSetting.OfflineBackground = "EEEEEE";
            beepColorSetting.OfflineBackgroundColor = grey;
            beepColorSetting.OnBackground = "FF0000";
            beepColorSetting.OnBackgroundColor = red;
            this.beepControl.ColorSetting = beepColorSetting;
            this.beepControl.Location = new Point(96, 0);
            this.beepControl.Margin = new Padding(0);
            this.beepControl.Name = "beepControl";
            this.beepControl.Size = new Size(24, 24);
            this.beepControl.Status = IOStatuses.Offline;
            this.beepControl.TabIndex = 4;
            // 
            // inputControl1
            // 
            this.inputControl1.Anchor = allSides;
            this.inputControl1.BackColor = grey;
            this.inputControl1.BackgroundImage = (Image)resources.GetObject("inputControl1.BackgroundImage");
            this.inputControl1.BackgroundImageLayout = ImageLayout.Center;
            input1ColorSetting.OffBackground = "00FF00";
            input1ColorSetting.OffBackgroundColor = green;
            input1ColorSetting.OfflineBackground = "EEEEEE";
            input1ColorSetting.OfflineBackgroundColor = grey;
            input1ColorSetting.OnBackground = "FF0000";
            input1ColorSetting.OnBackgroundColor = red;
            this.inputControl1.ColorSetting = input1ColorSetting;
            this.inputControl1.Location = new Point(0, 0);
            this.inputControl1.Margin = new Padding(0);
            this.inputControl1.Name = "inputControl1";
            this.inputControl1.Size = new Size(24, 24);
            this.inputControl1.Status = IOStatuses.Offline;
            this.inputControl1.TabIndex = 6;
            // 
            // inputControl2
            // 
            this.inputControl2.Anchor = allSides;
            this.inputControl2.BackColor = grey;
            this.inputControl2.BackgroundImage = (Image)resources.GetObject("inputControl2.BackgroundImage");
            this.inputControl2.BackgroundImageLayout = ImageLayout.Center;
            input2ColorSetting.OffBackground = "00FF00";
            input2ColorSetting.OffBackgroundColor = green;
            input2ColorSetting.OfflineBackground = "EEEEEE";
            input2ColorSetting.OfflineBackgroundColor = grey;
            input2ColorSetting.OnBackground = "FF0000";
            input2ColorSetting.OnBackgroundColor = red;
            this.inputControl2.ColorSetting = input2ColorSetting;
            this.inputControl2.Location = new Point(0, 24);
            this.inputControl2.Margin = new Padding(0);
            this.inputControl2.Name = "inputControl2";
            this.inputControl2.Size = new Size(24, 24);
            this.inputControl2.Status = IOStatuses.Offline;
            this.inputControl2.TabIndex = 7;
            // 
            // outputControl1
            // 
            this.outputControl1.Anchor = allSides;
            this.outputControl1.BackColor = grey;
            this.outputControl1.BackgroundImage = (Image)resources.GetObject("outputControl1.BackgroundImage");
            this.outputControl1.BackgroundImageLayout = ImageLayout.Center;
            output1ColorSetting.OffBackground = "00FF00";
            output1ColorSetting.OffBackgroundColor = green;
            output1ColorSetting.OfflineBackground = "EEEEEE";
            output1ColorSetting.OfflineBackgroundColor = grey;
            output1ColorSetting.OnBackground = "FF0000";
            output1ColorSetting.OnBackgroundColor = red;
            this.outputControl1.ColorSetting = output1ColorSetting;
            this.outputControl1.Location = new Point(144, 0);
            this.outputControl1.Margin = new Padding(0);
            this.outputControl1.Name = "outputControl1";
            this.outputControl1.Size = new Size(24, 24);
            this.outputControl1.Status = IOStatuses.Offline;
            this.outputControl1.TabIndex = 8;
            // 
            // outputControl2
            // 
            this.outputControl2.Anchor = allSides;
            this.outputControl2.BackColor = grey;
            this.outputControl2.BackgroundImage = (Image)resources.GetObject("outputControl2.BackgroundImage");
            this.outputControl2.BackgroundImageLayout = ImageLayout.Center;
            output2ColorSetting.OffBackground = "00FF00";
            output2ColorSetting.OffBackgroundColor = green;
            output2ColorSetting.OfflineBackground = "EEEEEE";
            output2ColorSetting.OfflineBackgroundColor = grey;
            output2ColorSetting.OnBackground = "FF0000";
            output2ColorSetting.OnBackgroundColor = red;
            this.outputControl2.ColorSetting = output2ColorSetting;
            this.outputControl2.Location = new Point(144, 24);
            this.outputControl2.Margin = new Padding(0);
            this.outputControl2.Name = "outputControl2";
            this.outputControl2.Size = new Size(24, 24);
            this.outputControl2.Status = IOStatuses.Offline;
            this.outputControl2.TabIndex = 9;
            // 
            // readerControl
            // 
            this.readerControl.Anchor = allSides;
            this.readerControl.BackColor = grey;
            this.readerControl.BackgroundImage = (Image)resources.GetObject("readerControl.BackgroundImage");
            this.readerControl.BackgroundImageLayout = ImageLayout.Center;
            readerColorSetting.InvalidBackground = "FFFF00";
            readerColorSetting.InvalidBackgroundColor = yellow;
            readerColorSetting.NoneBackground = "EEEEEE";
            readerColorSetting.NoneBackgroundColor = grey;
            readerColorSetting.OfflineBackground = "EEEEEE";
            readerColorSetting.OfflineBackgroundColor = grey;
            readerColorSetting.UnknownBackground = "FF0000";
            readerColorSetting.UnknownBackgroundColor = red;
            readerColorSetting.ValidBackground = "00FF00";
            readerColorSetting.ValidBackgroundColor = green;
            this.readerControl.ColorSetting = readerColorSetting;
            this.readerControl.Location = new Point(0, 0);
            this.readerControl.Margin = new Padding(0);
            this.readerControl.Name = "readerControl";
            this.readerControl.Size = new Size(24, 24);
            this.readerControl.Status = ReaderStatuses.Offline;
            this.readerControl.TabIndex = 5;
            // 
            // NetworkModuleControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NetworkModuleControl";
            this.Padding = new Padding(1);
            this.Size = new Size(170, 50);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region ITranslatable Members
        /// <summary>
        /// Static strings marked with the Translatable attribute. They belong to the type, so they
        /// are shared by every instance.
        /// </summary>
        [Translatable]
        static string rsInput1On = "Input 1 On";
        [Translatable]
        static string rsInput1Off = "Input 1 Off";
        [Translatable]
        static string rsInput2On = "Input 2 On";
        [Translatable]
        static string rsInput2Off = "Input 2 Off";

        /// <summary>
        /// Hands this instance to TranslationManager, which builds the name and value collection.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        /// <summary>
        /// Hands this instance to TranslationManager to load the translated strings.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }
        #endregion
    }
}
