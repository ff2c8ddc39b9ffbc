/*
 * Wraps the library door control as a map symbol with database identity, a bit-flag word and a
 * settings string, following the same change-tracking pattern as the button and register symbols.
 * Tracked setters set Changed, which raises OnChanged only on the clean-to-dirty edge; Boolean
 * options read and write bits of Flags, and the BypassForcedDoor bit is mirrored into the base
 * control. Unlike the other symbols, Setting is stored as given rather than parsed, and the public
 * redeclared HwAddress, Connector, Top and Left serve as the IGSControl members that the button
 * declares explicitly. A static counter tracks how many doors have been built.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using RALLARIO.Winform.Controls;
using APS400.Net.TCPConnector;

namespace VallaFen.Core
{
    public class GSDoorControl : DoorControl, IGSControl
    {
        /// <summary>
        /// Starts true, so a freshly built door counts as unsaved and stays silent until Changed
        /// has been cleared once.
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

        private OnClickFunction _onClickFunction;
        private int _id_LayerOpen;

        public event EventHandler OnChanged;

        private static int _counter;

        #region Properties

        public bool Changed
        {
            get { return _changed; }
            set
            {
                // Example: after a save sets Changed to false, the first edit raises OnChanged;
                // further edits before the next reset do not.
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
                // Changed is set only on a difference, while base.Note is written every time.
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
                    // Previous flags, used to tell whether the BypassForcedDoor bit itself
                    // flipped; a change confined to other bits does not touch the base control.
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
                // Routed through Flags so that Changed is raised and the bit syncing applies.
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
                // Unguarded; Flags discards an assignment that leaves the word as it was.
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
                // Setting the bit through Flags already updates the base when the bit flips; the
                // final base assignment covers the case where it was already in that state.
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

        /// <summary>
        /// Kept verbatim and compared by value; unlike the button and register symbols, no XML is
        /// parsed or produced here.
        /// </summary>
        public string Setting
        {
            get
            {
                return _setting;
            }
            set
            {
                if (_setting != value)
                {
                    _setting = value;
                    Changed = true;
                }
            }
        }

        [System.ComponentModel.Category("ReflectionInfo")]
        [System.ComponentModel.Browsable(true)]
        public string LibraryName
        {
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
        /// Marks Changed only on a real difference; being public and non-explicit, this and the
        /// other redeclared members below also answer the matching IGSControl members.
        /// </summary>
        public new byte HwAddress
        {
            get { return base.HwAddress; }
            set { if (base.HwAddress != value) { base.HwAddress = value; Changed = true; } }
        }

        /// <summary>
        /// Connector changes do not mark the door as changed.
        /// </summary>
        public new SystemConnector Connector
        {
            get { return base.Connector; }
            set { base.Connector = value; }
        }

        public new Point Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }

        /// <summary>
        /// Moves only the vertical coordinate: with Location (10, 20), Top = 50 gives (10, 50), and
        /// the resulting LocationChanged marks the door as changed.
        /// </summary>
        public new int Top
        {
            get { return base.Location.Y; }
            set { Point location = new Point(base.Location.X, value); base.Location = location; }
        }

        /// <summary>
        /// Same pattern for the horizontal coordinate: Location (10, 20) with Left = 5 becomes (5,
        /// 20).
        /// </summary>
        public new int Left
        {
            get { return base.Location.X; }
            set { Point location = new Point(value, base.Location.Y); base.Location = location; }
        }

        /// <summary>
        /// Visual only: swaps the background colour and leaves Changed untouched.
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
        /// No initializer, so a door starts at the enum's default value.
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

        /// <summary>
        /// Each construction increments a process-wide count that is never decremented and writes
        /// it to debug output.
        /// </summary>
        public GSDoorControl()
        {
            InitializeComponent();

            _counter++;
            System.Diagnostics.Debug.WriteLine(String.Format("{0}: {1}", GetType().Name, _counter));
        }

        public GSDoorControl(byte systemId, byte hwAddress, string displayName)
            : this()
        {
            this.SystemId = systemId;
            this.HwAddress = hwAddress;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Chains through the three-argument constructor, so moduleId becomes the hardware address;
        /// the remaining values then pass through their setters in this order, with Setting last.
        /// </summary>
        public GSDoorControl(int id, int id_Layer, byte systemId, byte moduleId, int eventCode, string displayName, string note, string libraryFileName, string className, int top, int left, int flags, string setting)
            : this(systemId, moduleId, displayName)
        {
            this.Id = id;
            this.Id_Layer = id_Layer;
            this.EventCode = eventCode;
            this.Note = note;
            this.Top = top;
            this.Left = left;
            // With _flags still 0 here, a flags value carrying BypassForcedDoor makes the Flags
            // setter push true into the base control.
            this.Flags = flags;
            this.Setting = setting;
        }

        #region Component Disigner Related

        /// <summary>
        /// Runs from the parameterless constructor, which the other constructors chain to, so each
        /// door gets a 5-pixel margin and the LocationChanged hook.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // GSDoorControl
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "GSDoorControl";
            this.LocationChanged += new System.EventHandler(GSDoorControl_LocationChanged);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fires for any move, including those made through Top, Left or Location, marking the door
        /// as changed.
        /// </summary>
        private void GSDoorControl_LocationChanged(object sender, EventArgs e)
        {
            Changed = true;
        }
        #endregion

        #region IGSControl interface implementations

        /// <summary>
        /// These three need explicit forwarding; the remaining interface members bind to public
        /// members of this class.
        /// </summary>
        bool IGSControl.Licensed { get => Licensed; set => Licensed = value; }
        bool IGSControl.Online { get => Online; }
        object IGSControl.Tag { get => Tag; set => Tag = value; }

        #endregion
    }
}
