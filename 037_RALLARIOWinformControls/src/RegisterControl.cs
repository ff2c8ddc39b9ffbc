/*
 * Displays one byte register read from a connector's SystemController: the register at position
 * Index - 1 is shown as a number over an image chosen by the first RegisterValueSetting whose
 * Value matches, plus a description built from DisplayName and that setting's text. New values
 * arrive through the connector's RegistersChanged event, the Value setter or Refresh, and every
 * path ends in RefreshStatus, which marshals itself onto the UI thread. Child controls forward
 * clicks, keys and mouse events so the composite behaves as one control to its host. SaveToXml and
 * LoadFromXml round-trip the value settings, the two images, ShowValue and Index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RALLARIO.Winform.Controls
{
    public partial class RegisterControl : UserControl
    {
        /// <summary>
        /// Null means no register has been read yet; RefreshStatus then shows "?" and the offline
        /// image.
        /// </summary>
        private byte? _value;
        private byte _index = 1;
        private byte _systemId = 0;
        private bool _bypassForcedDoor = false;

        private APS400.Net.TCPConnector.SystemConnector _connector;

        private string _displayName = String.Empty;
        private string _note = String.Empty;

        private Image _defaultImage;
        private Image _offlineImage;
        private bool _licensed = true;

        private List<RegisterValueSetting> _valueSettings = new List<RegisterValueSetting>();

        [Browsable(true)]
        [Category("Register")]
        public byte? Value
        {
            get { return _value; }
            set
            {
                // RefreshStatus is called with null event args here, which it does not read.
                _value = value;
                RefreshStatus(this, null);
            }
        }

        [Browsable(true)]
        [Category("Register")]
        [RALLARIO.XmlLoadSave.XmlSerializable()]
        public byte Index
        {
            get { return _index; }
            set
            {
                // Clamped to 1..250 because readers index Registers[Index - 1]; for example 0
                // becomes 1 (slot 0) and 255 becomes 250 (slot 249).
                if (value < 1)
                    _index = 1;
                else if (value > 250)
                    _index = 250;
                else
                    _index = value;
            }
        }

        [Browsable(true)]
        [Category("Connection")]
        public byte SystemId
        {
            get { return _systemId; }
            set { _systemId = value; }
        }

        [Browsable(true)]
        [Category("Register")]
        public bool ShowValue
        {
            // Stored directly in the label's Visible flag, so there is no backing field to
            // serialize or reset.
            get { return labelValue.Visible; }
            set { labelValue.Visible = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                // The title and repaint happen only on change, but the tooltip texts below are
                // reapplied on every assignment.
                if (value != _displayName)
                {
                    _displayName = value;
                    toolTip1.ToolTipTitle = value;
                    RefreshStatus(this, EventArgs.Empty);
                }

                // Only an exactly empty note shows "-"; any other note text is used as is on all
                // three children.
                if (_note == String.Empty) 
                {
                    this.toolTip1.SetToolTip(this.pictureBoxValue, "-");
                    this.toolTip1.SetToolTip(this.labelValue, "-");
                    this.toolTip1.SetToolTip(this.panel1, "-");
                }
                else
                {
                    this.toolTip1.SetToolTip(this.pictureBoxValue, _note);
                    this.toolTip1.SetToolTip(this.labelValue, _note);
                    this.toolTip1.SetToolTip(this.panel1, _note);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public string Note
        {
            get { return _note; }
            set 
            { 
                _note = value;

                // Same tooltip rule as in DisplayName: an empty note is shown as "-".
                if (_note == String.Empty) 
                {
                    this.toolTip1.SetToolTip(this.pictureBoxValue, "-");
                    this.toolTip1.SetToolTip(this.labelValue, "-");
                    this.toolTip1.SetToolTip(this.panel1, "-");
                }
                else
                {
                    this.toolTip1.SetToolTip(this.pictureBoxValue, _note);
                    this.toolTip1.SetToolTip(this.labelValue, _note);
                    this.toolTip1.SetToolTip(this.panel1, _note);
                }
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public bool BypassForcedDoor
        {
            get { return _bypassForcedDoor; }
            set
            {
                _bypassForcedDoor = value;
                RefreshStatus(this, EventArgs.Empty); 
            }
        }

        [Browsable(true)]
        [Category("Connection")]
        public APS400.Net.TCPConnector.SystemConnector Connector
        {
            get { return _connector; }
            set
            {
                // The old connector's handlers are removed before the field is replaced; otherwise
                // it would keep pushing values into this control.
                if (value != _connector)
                {
                    if (_connector != null)
                    {
                        _connector.SystemController.RegistersChanged -= new EventHandler(SystemController_RegistersChanged);
                        _connector.SlaveDeviceConnectionStatusChanged -= new EventHandler(_connector_SlaveDeviceConnectionStatusChanged);
                    }

                    _connector = value;

                    if (_connector != null)
                    {
                        _connector.SystemController.RegistersChanged += new EventHandler(SystemController_RegistersChanged);
                        _connector.SlaveDeviceConnectionStatusChanged += new EventHandler(_connector_SlaveDeviceConnectionStatusChanged);
                        // Asks the connector for fresh registers so the new subscription delivers
                        // a first value without waiting for a change.
                        _connector.RefreshControllerRegisters();
                    }
                }
            }
        }

        public bool Licensed
        {
            get { return _licensed; }
            set 
            {
                if (_licensed != value)
                {
                    _licensed = value;
                    // The setter may run off the UI thread, so the repaint is marshalled with
                    // Invoke.
                    if (this.InvokeRequired) { this.Invoke(new EventHandler(RefreshStatus), new object[] { this, EventArgs.Empty }); }
                    else { RefreshStatus(this, EventArgs.Empty); }
                }
            }
        }

        public bool Online
        {
            get
            {
                // Online only with a connector whose slave-device status is NoError; any other
                // status counts as offline.
                if (_connector == null)
                    return false;
                else                  
                    return (_connector.SlaveDeviceCommunicationStatus == APS400.Net.TCPConnector.TCPConnector.SlaveDeviceCommunicationStatuses.NoError);
            }
        }

        [Browsable(true)]
        [Category("Register")]
        public Image DefaultImage
        {
            get { return _defaultImage; }
            set { _defaultImage = value; }
        }

        [Browsable(true)]
        [Category("Register")]
        public Image OfflineImage
        {
            get { return _offlineImage; }
            set { _offlineImage = value; }
        }

        [Browsable(true)]
        [Category("Register")]
        public List<RegisterValueSetting> ValueSettings
        {
            // Read-only reference to the live list: callers edit it in place, and edits show only
            // on the next RefreshStatus.
            get { return _valueSettings; }
        }

        public RegisterControl()
        {
            InitializeComponent();
            // Making the transparent label a child of the picture box lets the image show through
            // behind the number.
            labelValue.Parent = this.pictureBoxValue;

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        public RegisterControl(System.Xml.XmlNode node)
            : this()
        {
            try
            {
                LoadFromXml(node);
            }
            catch { throw; }
        }

        void _connector_SlaveDeviceConnectionStatusChanged(object sender, EventArgs e)
        {
            RefreshStatus(sender, e);
        }

        void SystemController_RegistersChanged(object sender, EventArgs e)
        {
            // The sender is expected to be the SystemController; the register at Index - 1 is
            // taken, and any failure is rethrown to the raiser.
            try
            {
                Value = (sender as APS400.Net.TCPConnector.SystemController).Registers[Index - 1];
                RefreshStatus(this, EventArgs.Empty);
            }
            catch { throw; }
        }

        /// <summary>
        /// Overrides the base repaint: it rereads the register so the Value setter repaints; any
        /// failure, such as no connector, is ignored.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                Value = _connector.SystemController.Registers[Index - 1];
            }
            catch
            { }
        }

        public void RefreshStatus(object sender, EventArgs e)
        {
            // Called from connector events on other threads; it re-enters itself on the UI thread
            // and returns so the body runs only there.
            if (this.InvokeRequired) { this.Invoke(new EventHandler(RefreshStatus), new object[] { sender, e }); return; }
            try
            {
                // A missing value or an offline connection both show "?" with the offline image,
                // whatever ValueSettings holds.
                if (!_value.HasValue || !Online)
                {
                    this.labelValue.Text = "?";
                    this.pictureBoxValue.Image = this._offlineImage;
                    labelDescription.Text = DisplayName;
                }
                else
                {
                    this.labelValue.Text = _value.ToString();

                    // Find returns the first matching entry, so if the list holds duplicates the
                    // earlier one wins.
                    RegisterValueSetting setting = _valueSettings.Find(delegate(RegisterValueSetting item)
                    {
                        return (item.Value == (int)_value.Value);
                    });

                    if (setting != null)
                    {
                        // A match without its own image falls back to DefaultImage rather than
                        // keeping the previous picture.
                        if (setting.Image != null)
                            this.pictureBoxValue.Image = setting.Image;
                        else
                            this.pictureBoxValue.Image = this._defaultImage;

                        // For example, DisplayName "Pump" and value 3 with a setting whose Text is
                        // "Open" gives "Pump" and "Open" on two lines.
                        if (!String.IsNullOrEmpty(setting.Text))
                            labelDescription.Text = DisplayName + "\r\n" + setting.Text;
                        else
                            labelDescription.Text = DisplayName;
                    }
                    else
                    {
                        this.pictureBoxValue.Image = this._defaultImage;
                        labelDescription.Text = DisplayName;
                    }
                }
            }
            catch
            {
                // Any error while updating shows "!!!" and resets the description to the bare
                // name.
                labelValue.Text = "!!!";
                labelDescription.Text = DisplayName;
            }
        }

        private void Control_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void Control_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        private void Control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }

        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.OnPreviewKeyDown(e);
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void Control_MouseHover(object sender, EventArgs e)
        {
            this.OnMouseHover(e);
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        /// <summary>
        /// Child controls report positions relative to themselves; going through screen coordinates
        /// converts them to this control's client area. A press at (5, 2) in labelDescription,
        /// which sits at (0, 43), is forwarded as (5, 45).
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {

            Point pt = (sender as Control).PointToScreen(e.Location);
            pt = this.PointToClient(pt);
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
            this.OnMouseDown(args);
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = (sender as Control).PointToScreen(e.Location);
            pt = this.PointToClient(pt);
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
            this.OnMouseMove(args);
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            Point pt = (sender as Control).PointToScreen(e.Location);
            pt = this.PointToClient(pt);
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
            this.OnMouseUp(args);
        }

        public System.Xml.XmlElement SaveToXml(System.Xml.XmlDocument doc)
        {
            try
            {
                // The element is named after the runtime type, so a subclass writes its own
                // element name.
                System.Xml.XmlElement node = doc.CreateElement(GetType().Name);

                foreach (RegisterValueSetting item in _valueSettings)
                {
                    // Each value setting writes its own child element, in list order.
                    node.AppendChild(item.SaveToXml(doc));
                }

                if (_offlineImage != null)
                {
                    System.Xml.XmlNode imgNode = doc.CreateElement("OfflineImage");
                    // Images are stored as Base64 text via the ToBase64String extension; a null
                    // image writes no element.
                    imgNode.AppendChild(doc.CreateTextNode(_offlineImage.ToBase64String()));
                    node.AppendChild(imgNode);
                }

                if (_defaultImage != null)
                {
                    System.Xml.XmlNode imgNode = doc.CreateElement("DefaultImage");
                    imgNode.AppendChild(doc.CreateTextNode(_defaultImage.ToBase64String()));
                    node.AppendChild(imgNode);
                }

                // Only ShowValue and Index are written as attributes.
                node.SetAttribute("ShowValue", ShowValue.ToString());
                node.SetAttribute("Index", Index.ToString());
                return node;
            }
            catch { throw; }
        }

        public void LoadFromXml(System.Xml.XmlNode node)
        {
            try
            {
                bool showValue;
                byte index;

                // Children with other names are ignored.
                foreach (System.Xml.XmlNode item in node.ChildNodes)
                {
                    if (item.Name == typeof(RegisterValueSetting).Name)
                    {
                        RegisterValueSetting setting = new RegisterValueSetting(item);

                        // A setting whose Value is already in the list, whether loaded earlier or
                        // added before, is skipped, so the first one kept wins.
                        if (ValueSettings.FirstOrDefault(p => p.Value == setting.Value) == null)
                            _valueSettings.Add(setting);
                    }
                    else if (item.Name == "OfflineImage")
                    {
                        _offlineImage = item.InnerText.ImageFromBase64String();
                    }
                    else if (item.Name == "DefaultImage")
                    {
                        _defaultImage = item.InnerText.ImageFromBase64String();
                    }
                }

                if (node.Attributes["ShowValue"] != null)
                {
                    // A missing or unparsable attribute leaves the current value unchanged.
                    if (Boolean.TryParse(node.Attributes["ShowValue"].Value, out showValue))
                        ShowValue = showValue;
                }

                if (node.Attributes["Index"] != null)
                {
                    // The parsed byte goes through the Index setter and is clamped to 1..250.
                    if (Byte.TryParse(node.Attributes["Index"].Value, out index))
                        Index = index;
                }
            }
            catch
            { throw; }
        }
    }
}
