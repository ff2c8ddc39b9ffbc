/*
 * A user control that shows a picture above a caption for a device reached through a
 * SystemConnector. The picture switches between a default image and an offline image, depending on
 * the connector's slave-device communication status. Assigning Connector moves the status-changed
 * subscription, and that event calls RefreshStatus. RefreshStatus is also called from DisplayName,
 * Licensed, BypassForcedDoor, Refresh and ButtonControl_StatusChanged; it moves onto the UI thread
 * and redraws the label and image. The two images round-trip through XML as base64 text. Mouse,
 * click and key events from the child picture box and label are re-raised as this control's own
 * events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using APS400.Net.TCPConnector;

namespace RALLARIO.Winform.Controls
{
    public partial class ButtonControl : UserControl
    {
        private string _displayName = string.Empty;
        private string _note = string.Empty;
        private byte _systemId;
        private byte _hwAddress;
        private SystemConnector _connector;
        /// <summary>
        /// Starts true, so the first assignment of true causes no refresh.
        /// </summary>
        private bool _licensed = true;
        private bool _bypassForcedDoor;

        public ButtonControl()
        {
            InitializeComponent();

            // The control paints itself entirely within WM_PAINT into a back buffer, which reduces
            // flicker when the image is swapped; UpdateStyles applies the new styles at once.
            this.SetStyle(
              ControlStyles.UserPaint |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.DoubleBuffer,
              true);

            this.UpdateStyles();
        }


        /// <summary>
        /// Chaining to the default constructor creates the child controls before LoadFromXml
        /// replaces the images. Any exception from loading reaches the caller unchanged.
        /// </summary>
        public ButtonControl(XmlNode node)
            : this()
        {
            try
            {
                LoadFromXml(node);
            }
            catch
            {
                throw;
            }
        }

        [Browsable(true)]
        [Category("Connection")]
        public byte SystemId
        {
            get { return _systemId; }
            set
            {
                _systemId = value;
            }
        }

        [Browsable(true)]
        [Category("Connection")]
        public byte HwAddress
        {
            get { return _hwAddress; }
            set
            {
                _hwAddress = value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                // The title update and refresh happen only when the value changes, but the tooltip
                // text below is rewritten on every assignment.
                if (value != _displayName)
                {
                    _displayName = value;
                    toolTip1.ToolTipTitle = value;
                    RefreshStatus(this, EventArgs.Empty);
                }
                // An empty note shows "-" on the picture box and panel. The label gets no tooltip.
                if (_note == string.Empty)
                {
                    toolTip1.SetToolTip(pictureBoxValue, "-");
                    toolTip1.SetToolTip(panel1, "-");
                }
                else
                {
                    toolTip1.SetToolTip(pictureBoxValue, _note);
                    toolTip1.SetToolTip(panel1, _note);
                }              
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
                if (_note == string.Empty)
                {
                    toolTip1.SetToolTip(pictureBoxValue, "-");
                    toolTip1.SetToolTip(panel1, "-");
                }
                else
                {
                    toolTip1.SetToolTip(pictureBoxValue, _note);
                    toolTip1.SetToolTip(panel1, _note);
                }
            }
        }

        [Browsable(true)]
        [Category("Status")]
        public bool CommunicationOK
        {
            // Mirrors Online; it has no backing field and no setter.
            get { return Online; }
        }

        [Browsable(true)]
        [Category("Connection")]
        public SystemConnector Connector
        {
            get { return _connector; }
            set
            {
                // The old connector is unhooked before it is replaced so it can no longer trigger
                // refreshes. Assigning the same connector again does nothing, which avoids a
                // second subscription.
                if (value != _connector)
                {
                    if (_connector != null)
                    {
                        _connector.SlaveDeviceConnectionStatusChanged -=
                            new EventHandler(_connector_SlaveDeviceConnectionStatusChanged);
                    }

                    _connector = value;
                    if (_connector != null)
                    {
                        _connector.SlaveDeviceConnectionStatusChanged +=
                            new EventHandler(_connector_SlaveDeviceConnectionStatusChanged);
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
                    // The setter may run on a worker thread; Invoke blocks until the UI thread has
                    // refreshed.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new EventHandler(RefreshStatus), new object[] { this, EventArgs.Empty });
                    }
                    else
                    {
                        RefreshStatus(this, EventArgs.Empty);
                    }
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
                // Refreshes on every assignment, even when the value is unchanged.
                RefreshStatus(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Assigning either image does not redraw; the picture changes at the next RefreshStatus.
        /// </summary>
        private Image _defaultImage = RALLARIO.Winform.Controls.Properties.Resources.GT_Play_32;
        [Browsable(true), Category("Button")]
        public Image DefaultImage
        {
            get { return _defaultImage; }
            set { _defaultImage = value; }
        }

        private Image _offlineImage = RALLARIO.Winform.Controls.Properties.Resources.GT_Play_32_gray;
        [Browsable(true), Category("Button")]
        public Image OfflineImage
        {
            get { return _offlineImage; }
            set { _offlineImage = value; }
        }

        /// <summary>
        /// Saves setting.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public XmlElement SaveToXml(XmlDocument doc)
        {
            try
            {
                // The root element is named after the runtime type, so a subclass writes its own
                // name. A null image writes no element.
                XmlElement root = doc.CreateElement(GetType().Name);

                if (_offlineImage != null)
                {
                    XmlNode node = doc.CreateElement("OfflineImage");
                    node.AppendChild(doc.CreateTextNode(_offlineImage.ToBase64String()));
                    root.AppendChild(node);
                }

                if (_defaultImage != null)
                {
                    XmlNode node = doc.CreateElement("DefaultImage");
                    node.AppendChild(doc.CreateTextNode(_defaultImage.ToBase64String()));
                    root.AppendChild(node);
                }

                return root;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Load setting from xml.
        /// </summary>
        /// <param name="node">The node.</param>
        public void LoadFromXml(XmlNode node)
        {
            try
            {
                // Child elements with other names are ignored, and a missing element keeps the
                // current image. If a name repeats, the last one wins. Loading does not redraw.
                foreach (XmlNode item in node.ChildNodes)
                {
                    if (item.Name == "OfflineImage")
                    {
                        _offlineImage = item.InnerText.ImageFromBase64String();
                    }
                    else if (item.Name == "DefaultImage")
                    {
                        _defaultImage = item.InnerText.ImageFromBase64String();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The connector may raise this event on another thread; RefreshStatus handles the
        /// marshalling.
        /// </summary>
        private void _connector_SlaveDeviceConnectionStatusChanged(object sender, EventArgs e)
        {
            RefreshStatus(this, EventArgs.Empty);
        }

        public bool Online
        {
            get
            {
                // With no connector the button is always shown as offline.
                if (_connector == null)
                    return false;
                return (_connector.SlaveDeviceCommunicationStatus == TCPConnector.SlaveDeviceCommunicationStatuses.Success);
            }
        }

        /// <summary>
        /// Refreshes the description and the image for the current status.
        /// </summary>
        public void RefreshStatus(object sender, EventArgs e)
        {
            // The re-entrant call arrives on the UI thread, so it takes the else branch.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(RefreshStatus), new object[] { sender, e });
            }
            else
            {
                // Any failure here is swallowed, leaving the previous caption and image on screen.
                try
                {
                    labelDescription.Text = DisplayName;

                    if (!Online)
                    {
                        pictureBoxValue.Image = _offlineImage;
                    }
                    else
                    {
                        pictureBoxValue.Image = _defaultImage;
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// A public handler that can be attached to any external status event; it ignores its
        /// arguments and redraws.
        /// </summary>
        public void ButtonControl_StatusChanged(object sender, EventArgs e)
        {
            RefreshStatus(this, EventArgs.Empty);
        }

        #region Inherite Control
        // Inherit and decorate OnClick
        private void Control_Click(object sender, EventArgs e)
        {
            // Re-raising through the control's own On methods means that subscribers to this
            // control's events also receive events from the child picture box and label, with this
            // control as sender.
            this.OnClick(e);
        }

        // Inherit and decorate OnDoubleClick
        private void Control_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        // Inherit and decorate OnMouseClick
        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        // Inherit and decorate OnMouseDoubleClick
        private void Control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }

        // Inherit and decorate OnPreviewKeyDown
        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.OnPreviewKeyDown(e);
        }

        // Inherit and decorate OnMouseEnter
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        // Inherit and decorate OnMouseHover
        private void Control_MouseHover(object sender, EventArgs e)
        {
            this.OnMouseHover(e);
        }

        // Inherit and decorate OnMouseLeave
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        /// <summary>
        /// Child coordinates are converted through screen space into this control's client space.
        /// For example, labelDescription sits at (0,43), so a press at (10,5) inside the label is
        /// reported as (10,48).
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // computed the current clicked point based on the relative location.
            Point p = (sender as Control).PointToScreen(e.Location);
            p = this.PointToClient(p);
            // Button, click count and wheel delta are copied unchanged; only the position differs.
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            this.OnMouseDown(args);
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            // The same child-to-control conversion as in Control_MouseDown.
            Point p = (sender as Control).PointToScreen(e.Location);
            p = this.PointToClient(p);
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            this.OnMouseMove(args);
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // The same conversion, so MouseUp positions match those from MouseDown.
            Point p = (sender as Control).PointToScreen(e.Location);
            p = this.PointToClient(p);
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            this.OnMouseUp(args);
        }
        #endregion

        /// <summary>
        /// Base Refresh is not called; this only re-runs RefreshStatus and swallows its exceptions.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                RefreshStatus(this, EventArgs.Empty);
            }
            catch
            {
                
            }
        }
    }
}
