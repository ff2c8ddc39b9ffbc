/*
 * Wraps the library button control as a map symbol with database identity (Id, layer, event code),
 * a bit-flag word and an XML settings string. The identity, flag, note, name and setting setters
 * funnel into Changed, which raises OnChanged only when the control goes from clean to dirty, so a
 * host that clears Changed after saving hears about the next edit once. Boolean options are views
 * over Flags, and the BypassForcedDoor bit is mirrored into the base control whenever it flips.
 * Moving the control also marks it changed, and the explicit IGSControl members forward to the
 * inherited control's properties.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using APS400.Net.TCPConnector;
using RALLARIO.Winform.Controls;

namespace VallaFen.Core
{
    public class GSButtonControl : ButtonControl, IGSControl
    {
        /// <summary>
        /// Starts true, so a new control counts as unsaved and no OnChanged fires until Changed has
        /// been reset to false once.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private int _id_Layer;
        private int _eventCode;

        private int _flags;

        private string _setting = string.Empty;

        private bool _highlighted;

        private string _userEventName = string.Empty;
        private string _mapName = string.Empty;

        /// <summary>
        /// Buttons default to this click action; the door and register controls leave the field at
        /// the enum's default value.
        /// </summary>
        private OnClickFunction _onClickFunction = OnClickFunction.Activate400UserEventOrMiniPlusOpenDoor;
        private int _id_LayerOpen;

        public event EventHandler OnChanged;

        #region Properties

        public bool Changed
        {
            get { return _changed; }
            set
            {
                // Acts only on a real transition, and only the false-to-true edge raises
                // OnChanged: false→true fires once, a further true→true does nothing, and
                // true→false is silent.
                if (_changed != value)
                {
                    _changed = value;

                    if (OnChanged != null && value)
                    {
                        OnChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public int Id
        {
            get { return _id; }
            set { if (_id != value) { _id = value; Changed = true; } }
        }

        public int Id_Layer
        {
            get { return _id_Layer; }
            set { if (_id_Layer != value) { _id_Layer = value; Changed = true; } }
        }

        public int EventCode
        {
            get { return _eventCode; }
            set { if (_eventCode != value) { _eventCode = value; Changed = true; } }
        }

        public new string Note
        {
            get { return base.Note; }
            set
            {
                // Changed follows an actual difference, but the base value is written in every
                // case.
                if (Note != value)
                {
                    Changed = true;
                }

                base.Note = value;
            }
        }

        public new string DisplayName
        {
            get { return base.DisplayName; }
            set
            {
                if (base.DisplayName != value)
                {
                    Changed = true;
                }

                base.DisplayName = value;
            }
        }

        public int Flags
        {
            get { return _flags; }
            set
            {
                if (_flags != value)
                {
                    // The old word is kept to detect whether the BypassForcedDoor bit flipped;
                    // e.g. 0 → BypassForcedDoor pushes true into the base control, while a change
                    // to some other bit leaves the base alone.
                    int flags = _flags;

                    _flags = value;

                    Changed = true;

                    if ((flags & (int)ControlFlags.BypassForcedDoor) != (_flags & (int)ControlFlags.BypassForcedDoor))
                    {
                        base.BypassForcedDoor = this.BypassForcedDoor;
                    }
                }
            }
        }

        public bool Deleted
        {
            get { return (_flags & (int)ControlFlags.Deleted) == (int)ControlFlags.Deleted; }
            set
            {
                if (value != this.Deleted)
                {
                    // Goes through Flags so the change also marks the control as changed.
                    if (value == true)
                    {
                        this.Flags |= (int)ControlFlags.Deleted;
                    }
                    else
                    {
                        this.Flags &= ~(int)ControlFlags.Deleted;
                    }
                }
            }
        }

        public bool MiniPlusOpenDoorEnabled
        {
            get { return (_flags & (int)ControlFlags.MiniPlusOpenDoorEnabled) == (int)ControlFlags.MiniPlusOpenDoorEnabled; }
            set
            {
                if (this.MiniPlusOpenDoorEnabled != value)
                {
                    if (value == true)
                    {
                        this.Flags |= (int)ControlFlags.MiniPlusOpenDoorEnabled;
                    }
                    else
                    {
                        this.Flags &= ~(int)ControlFlags.MiniPlusOpenDoorEnabled;
                    }
                }
            }
        }

        public bool ConfirmationRequired
        {
            get { return (_flags & (int)ControlFlags.ConfirmationRequired) == (int)ControlFlags.ConfirmationRequired; }
            set
            {
                // No early check here; an assignment that leaves the bit as it was reaches Flags
                // with an equal word and is ignored there.
                if (value)
                {
                    this.Flags |= (int)ControlFlags.ConfirmationRequired;
                }
                else
                {
                    this.Flags &= ~(int)ControlFlags.ConfirmationRequired;
                }
            }
        }

        public bool ConfirmationNoteRequired
        {
            get { return (_flags & (int)ControlFlags.ConfirmationNoteRequired) == (int)ControlFlags.ConfirmationNoteRequired; }
            set
            {
                if (value)
                {
                    this.Flags |= (int)ControlFlags.ConfirmationNoteRequired;
                }
                else
                {
                    this.Flags &= ~(int)ControlFlags.ConfirmationNoteRequired;
                }
            }
        }

        public new bool BypassForcedDoor
        {
            get { return (_flags & (int)ControlFlags.BypassForcedDoor) == (int)ControlFlags.BypassForcedDoor; }
            set
            {
                // Flags syncs the base only when the bit flips; the base assignment below also
                // runs when it did not, so both end up in step.
                if (value)
                {
                    this.Flags |= (int)ControlFlags.BypassForcedDoor;
                }
                else
                {
                    this.Flags &= ~(int)ControlFlags.BypassForcedDoor;
                }

                base.BypassForcedDoor = value;
            }
        }

        public string Setting
        {
            get
            {
                try
                {
                    // The XML is rebuilt from the control's current state on each read, as a root
                    // element named DocumentElement wrapping the single node that SaveToXml
                    // returns; the stored _setting is not used here.
                    XmlDocument document = new XmlDocument();

                    document.AppendChild(document.CreateElement("DocumentElement"));
                    document.DocumentElement.AppendChild(this.SaveToXml(document));

                    return document.InnerXml;
                }
                catch
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    // Compared against the last string assigned, not against the getter's output,
                    // so assigning the same text twice loads it once.
                    if (_setting != value)
                    {
                        XmlDocument document = new XmlDocument();

                        // Parsing or loading failures propagate to the caller before _setting and
                        // Changed are touched.
                        document.LoadXml(value);

                        // Reads the first child of the root, matching the shape the getter
                        // produces.
                        this.LoadFromXml(document.DocumentElement.FirstChild);

                        _setting = value;
                        Changed = true;
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        [System.ComponentModel.Category("ReflectionInfo")]
        [System.ComponentModel.Browsable(true)]
        public string LibraryName
        {
            // File name of the assembly that defines the runtime type, which for a subclass may
            // differ from this assembly.
            get { return Path.GetFileName(GetType().Assembly.Location); }
        }

        [System.ComponentModel.Category("ReflectionInfo")]
        [System.ComponentModel.Browsable(true)]
        public string ClassName
        {
            get { return GetType().Name; }
        }

        public new byte SystemId
        {
            get { return base.SystemId; }
            set { if (base.SystemId != value) { base.SystemId = value; Changed = true; } }
        }

        /// <summary>
        /// A visual cue only: it swaps the background colour and does not mark the control as
        /// changed.
        /// </summary>
        public bool Highlighted
        {
            get { return _highlighted; }
            set
            {
                if (_highlighted != value)
                {
                    _highlighted = value;

                    if (value)
                    {
                        this.BackColor = Color.LightGoldenrodYellow;
                    }
                    else
                    {
                        this.BackColor = Color.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// UserEventName and MapName are plain values whose changes do not set Changed.
        /// </summary>
        public string UserEventName
        {
            get { return _userEventName; }
            set { _userEventName = value; }
        }

        public string MapName
        {
            get { return _mapName; }
            set { _mapName = value; }
        }

        public OnClickFunction OnClickFunction
        {
            get { return _onClickFunction; }
            set
            {
                if (_onClickFunction != value)
                {
                    _onClickFunction = value;
                    Changed = true;
                }
            }
        }

        public int Id_LayerOpen
        {
            get { return _id_LayerOpen; }
            set
            {
                if (_id_LayerOpen != value)
                {
                    _id_LayerOpen = value;
                    Changed = true;
                }
            }
        }

        #endregion

        public GSButtonControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Values go through the setters, but Changed is already true from construction, so no
        /// OnChanged fires here.
        /// </summary>
        public GSButtonControl(byte systemId, byte eventCode, string displayName)
            : this()
        {
            this.SystemId = systemId;
            this.EventCode = eventCode;
            this.DisplayName = displayName;
        }

        #region Component Disigner Related

        /// <summary>
        /// Called from the constructor, so the LocationChanged handler is wired on every instance.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // GSButtonControl
            this.Name = "GSButtonControl";
            this.LocationChanged += new System.EventHandler(GSButtonControl_LocationChanged);

            this.ResumeLayout(false);

        }

        /// <summary>
        /// Any change of position marks the control as changed.
        /// </summary>
        private void GSButtonControl_LocationChanged(object sender, EventArgs e)
        {
            Changed = true;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Calls made through a base-class reference bypass this member but reach the same base
        /// Refresh.
        /// </summary>
        public new void Refresh()
        {
            base.Refresh();
        }

        #endregion

        #region IGSControl interface implementations

        /// <summary>
        /// Each explicit member forwards to the inherited control property of the same name; Online
        /// is read-only through the interface.
        /// </summary>
        byte IGSControl.HwAddress { get => HwAddress; set => HwAddress = value; }
        int IGSControl.Top { get => Top; set => Top = value; }
        int IGSControl.Left { get => Left; set => Left = value; }
        bool IGSControl.Licensed { get => Licensed; set => Licensed = value; }
        bool IGSControl.Online { get => Online; }
        SystemConnector IGSControl.Connector { get => Connector; set => Connector = value; }
        object IGSControl.Tag { get => Tag; set => Tag = value; }

        #endregion
    }
}
