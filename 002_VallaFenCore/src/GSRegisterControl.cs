/*
 * Wraps the library register control as a map symbol with database identity (Id, layer, event
 * code), a bit-flag word and an XML settings string. Tracked setters mark Changed, which raises
 * OnChanged only on the transition from clean to dirty, and the Boolean options are bit views over
 * Flags, with the BypassForcedDoor bit mirrored into the base control. The Setting property
 * round-trips the control's own XML state, and moving the control marks it changed. HwAddress
 * reads 0 and ignores writes.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml;
using RALLARIO.Winform.Controls;
using System.IO;
using APS400.Net.TCPConnector;

namespace VallaFen.Core
{
    public class GSRegisterControl : RegisterControl, IGSControl
    {
        /// <summary>
        /// Initially true, so a new register is unsaved and raises no OnChanged until Changed has
        /// been set false once.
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
        /// No initializer, so a register starts at the enum's default value, unlike the button's
        /// explicit default.
        /// </summary>
        private OnClickFunction _onClickFunction;
        private int _id_LayerOpen;

        /// <summary>
        /// Raised from the Changed setter with EventArgs.Empty, once per clean-to-dirty transition.
        /// </summary>
        public event EventHandler OnChanged;

        #region Properties

        public bool Changed
        {
            get { return _changed; }
            set
            {
                // Acts only on a real transition; true→true is a no-op and true→false is silent,
                // so only the first edit after a reset notifies.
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
                // The base value is written in every case; Changed follows only an actual
                // difference.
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
                    // Old word kept so the BypassForcedDoor bit can be compared: e.g. going from
                    // BypassForcedDoor to 0 pushes false into the base control.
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
                // Goes through Flags, so Changed fires and the bypass sync check runs.
                if (value != this.Deleted)
                {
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
                // The guard turns repeated assignments of the same value into no-ops before Flags
                // is reached.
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
                // No guard; a no-op assignment is filtered out by Flags.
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
                // Flags syncs the base only on a flip of the bit; the closing base assignment also
                // applies the value when the bit was already in that state.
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
                    // Built fresh from SaveToXml on every read: a root named DocumentElement
                    // holding one node; _setting is not consulted.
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
                    // Compared with the last string successfully assigned, so reassigning it skips
                    // parsing.
                    if (_setting != value)
                    {
                        XmlDocument document = new XmlDocument();

                        // Malformed XML or a load failure propagates to the caller, leaving
                        // _setting and Changed as they were.
                        document.LoadXml(value);

                        // Takes the first child of the root, the same shape the getter emits.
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
            // File name of the assembly defining the runtime type, not necessarily this one.
            get { return Path.GetFileName(GetType().Assembly.Location); }
        }

        [System.ComponentModel.Category("ReflectionInfo")]
        [System.ComponentModel.Browsable(true)]
        public string ClassName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Sets Changed only when the id actually differs.
        /// </summary>
        public new byte SystemId
        {
            get { return base.SystemId; }
            set { if (base.SystemId != value) { base.SystemId = value; Changed = true; } }
        }

        /// <summary>
        /// Hides the base address: reads 0 and discards assigned values, and being public it also
        /// answers the IGSControl member.
        /// </summary>
        public new byte HwAddress
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Visual only; does not mark the register as changed.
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
        /// Not tracked: assignments here do not set Changed.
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

        /// <summary>
        /// Only a different value marks the register changed.
        /// </summary>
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

        public GSRegisterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The index goes to the base control's Index; Changed is already true, so these setter
        /// calls raise no event.
        /// </summary>
        public GSRegisterControl(byte systemId, byte index, string displayName)
            : this()
        {
            this.SystemId = systemId;
            this.Index = index;
            this.DisplayName = displayName;
        }

        #region Component Disigner Related

        /// <summary>
        /// Called from the default constructor; wires the LocationChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // GSRegisterControl
            this.Name = "GSRegisterControl";
            this.LocationChanged += new System.EventHandler(GSRegisterControl_LocationChanged);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Any position change marks the register as changed.
        /// </summary>
        private void GSRegisterControl_LocationChanged(object sender, EventArgs e)
        {
            Changed = true;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Calls through a base-class reference skip this member but reach the same base Refresh.
        /// </summary>
        public new void Refresh()
        {
            base.Refresh();
        }

        #endregion

        #region IGSControl interface implementations

        /// <summary>
        /// Forward interface members to the inherited control; Online is read-only, and HwAddress
        /// is covered by the public member above.
        /// </summary>
        int IGSControl.Top { get => Top; set => Top = value; }
        int IGSControl.Left { get => Left; set => Left = value; }
        bool IGSControl.Licensed { get => Licensed; set => Licensed = value; }
        bool IGSControl.Online { get => Online; }
        SystemConnector IGSControl.Connector { get => Connector; set => Connector = value; }
        object IGSControl.Tag { get => Tag; set => Tag = value; }
        #endregion
    }
}
