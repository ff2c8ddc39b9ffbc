using System;
using System.IO;
using RALLARIO.XmlLoadSave;
using System.Collections.Generic;
using System.Drawing;

namespace VallaFen.Core
{
    /// <summary>
    /// Patrol guard plan.
    /// </summary>
    public class GTTour : XmlLoadSave, ICloneable
    {
        #region Variables

        private bool _changed;

        private int _id;

        /// <summary>
        /// Id of the patrol path which the tour follows.
        /// </summary>
        private int _id_Path;

        private TourTypes _tourType;

        private int _maxTourTime;

        /// <summary>
        /// Moment of command for issuing the tour to the guards.
        /// </summary>
        private DateTime _alert;

        /// <summary>
        /// Moment of start, i.e. moment of the first action within the tour (usually initial check-in of the guards).
        /// </summary>
        private DateTime _start;

        private TourStatuses _tourStatus;

        private string _note;

        private int _flags;

        #endregion Variables

        public event EventHandler OnChanged;

        // Is changed? 
        public bool Changed
        {
            get { return _changed; }
            set
            {
                if (_changed != value)
                {
                    _changed = value;
                    // Raises the event only when the value changes from false to true; clearing
                    // the flag raises nothing.
                    if ((OnChanged != null) && (value))
                    {
                        OnChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        // Id
        [XmlSerializable]
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }
        // Id of the patrol path which the tour follows.
        [XmlSerializable]
        public int Id_Path
        {
            get { return _id_Path; }
            set
            {
                if (_id_Path != value)
                {
                    _id_Path = value;
                    Changed = true;
                }
            }
        }
        // Type of tour following the path.
        [XmlSerializable]
        public TourTypes TourType
        {
            get { return _tourType; }
            set
            {
                if (_tourType != value)
                {
                    _tourType = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// Maximum time in seconds for overcoming of the path within the tour.
        /// </summary>
        [XmlSerializable]
        public int MaxTourTime
        {
            get { return _maxTourTime; }
            set
            {
                if (_maxTourTime != value)
                {
                    _maxTourTime = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// Moment of command for issuing the tour to the guards.
        /// </summary>
        [XmlSerializable]
        public DateTime Alert
        {
            get { return _alert; }
            set
            {
                if (_alert != value)
                {
                    _alert = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// Moment of start, i.e. moment of the first action within the tour (usually initial check-in of the guards).
        /// </summary>
        [XmlSerializable]
        public DateTime Start
        {
            get { return _start; }
            set
            {
                if (_start != value)
                {
                    _start = value;
                    Changed = true;
                }
            }
        }
        // Status of operation of tour.
        [XmlSerializable]
        public TourStatuses TourStatus
        {
            get { return _tourStatus; }
            set
            {
                if (_tourStatus != value)
                {
                    _tourStatus = value;
                    Changed = true;
                }
            }
        }
        // Free note on the tour.
        [XmlSerializable]
        public string Note
        {
            get { return _note; }
            set
            {
                if (_note != value)
                {
                    _note = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// <br>0x01 - Deleted item</br>
        /// <br>0x02 - Required to be serviced by all the users</br>
        /// <br>0x04 - Scenario?</br>
        /// </summary>
        [XmlSerializable]
        public int Flags
        {
            get { return _flags; }
            set
            {
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }
        // Is item deleted?
        public bool Deleted
        {
            get { return (_flags & 0x01) == 0x01; }
            set
            {
                // Writes through Flags, so Changed is raised and OnChanged fires only on a real
                // change.
                if (Deleted != value)
                {
                    if (value)
                    {
                        Flags = Flags | 0x01;
                    }
                    else
                    {
                        Flags = Flags & ~0x01;
                    }
                }
            }
        }
        /// <summary>
        /// Is plan intended for all servicing users?
        /// </summary>
        public bool AllUsersRequired
        {
            get { return (_flags & 0x02) == 0x02; }
            set
            {
                if (AllUsersRequired != value)
                {
                    if (value)
                    {
                        Flags = Flags | 0x02;
                    }
                    else
                    {
                        Flags = Flags & ~0x02;
                    }
                }
            }
        }
        public bool Scenario
        {
            get { return (_flags & 0x04) == 0x04; }
            set
            {
                if (value != Scenario)
                {
                    if (value)
                    {
                        Flags = Flags | 0x04;
                    }
                    else
                    {
                        Flags = Flags & ~0x04;
                    }
                }
            }
        }

        public GTTour()
        {
            _changed = true;
            // By default the alert is set five minutes before a start one day from now, e.g. for a
            // start of 10:00 tomorrow the alert is 09:55.
            _alert = DateTime.Now.AddDays(1).AddMinutes(-5);
            _start = DateTime.Now.AddDays(1);
            _note = String.Empty;
        }
        public GTTour(int id, int id_Path, TourTypes tourType, int maxTourTime, DateTime alert, DateTime start, TourStatuses tourStatus, string note, int flags)
            : this()
        {
            // Fields are set directly after this() has already set _changed to true, so the
            // instance stays marked changed and OnChanged does not fire.
            _id = id;
            _id_Path = id_Path;
            _tourType = tourType;
            _maxTourTime = maxTourTime;
            _alert = alert;
            _start = start;
            _tourStatus = tourStatus;
            _note = note;
            _flags = flags;
        }

        /// <summary>
        /// Types of tour - path following order.
        /// </summary>
        public enum TourTypes
        {
            Direct,
            Reverse,
            Random,
        }

        /// <summary>
        /// Status of operation of tour.
        /// </summary>
        public enum TourStatuses
        {
            BeforeStart = 0x00,
            StartAlert = 0x01,
            NotStartedInTime = 0x02,
            Started = 0x03,
            Finished = 0x04,
            Alarm = 0x05,
            /// <summary>
            /// 0xFF stands apart from the status values 0 to 5.
            /// </summary>
            None = 0xFF,
        }

        /// <summary>
        /// Gets backcolor of item.
        /// </summary>
        /// <returns>Backcolor of item.</returns>
        public Color GetStatusBackColor()
        {
            // Any status without its own case, including BeforeStart, Finished and None, keeps
            // SteelBlue.
            Color color = Color.SteelBlue;
            switch (_tourStatus)
            {
                case GTTour.TourStatuses.StartAlert:
                {
                    color = Color.Gold;
                    break;
                }
                case GTTour.TourStatuses.NotStartedInTime:
                {
                    color = Color.Tomato;
                    break;
                }
                case GTTour.TourStatuses.Started:
                {
                    color = Color.SteelBlue;
                    break;
                }
                case GTTour.TourStatuses.Alarm:
                {
                    color = Color.Tomato;
                    break;
                }
            }
            return color;
        }
        /// <summary>
        /// Gets forecolor of item.
        /// </summary>
        /// <returns>Forecolor of item.</returns>
        public Color GetStatusForeColor()
        {
            // Any status without its own case keeps black text.
            Color color = Color.Black;
            switch (_tourStatus)
            {
                case GTTour.TourStatuses.NotStartedInTime:
                {
                    color = Color.White;
                    break;
                }
                case GTTour.TourStatuses.Started:
                {
                    color = Color.White;
                    break;
                }
                case GTTour.TourStatuses.Finished:
                {
                    color = Color.White;
                    break;
                }
                case GTTour.TourStatuses.Alarm:
                {
                    color = Color.White;
                    break;
                }
            }
            return color;
        }

        #region ICloneable Members

        /// <summary>
        /// Creates item copy.
        /// </summary>
        /// <returns>Item copy (GTTour).</returns>
        public object Clone()
        {
            // Copies the fields only. Subscribers to OnChanged are not carried over, and the copy
            // starts with Changed set to true.
            return new GTTour(_id, _id_Path, _tourType, _maxTourTime, _alert, _start, _tourStatus, _note, _flags);
        }

        #endregion
    }
    /// <summary>
    /// Tour with all related information.
    /// </summary>
    public class GTTourInfo : GTTour
    {
        #region Variables

        private DateTime _serverDateTime = DateTime.MinValue;

        private GTPath _path;

        /// <summary>
        /// List of guards assigned.
        /// </summary>
        private List<IDPerson> _guards;
        
        /// <summary>
        /// List of tour events.
        /// </summary>
        private List<GTEvent> _events = new List<GTEvent>();

        #endregion Variables

        // Server time - for synchronization.
        public DateTime ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }
        // Loaded path to be followed.
        public GTPath Path
        {
            get { return _path; }
            set
            {
                // Compares references, so assigning an equal but separate object still counts as a
                // change.
                if (_path != value)
                {
                    _path = value;
                    Changed = true;
                }
            }
        }
        // List of tour events.
        public List<GTEvent> Events
        {
            get { return _events; }
            set
            {
                if (_events != value)
                {
                    _events = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// List of guards assigned.
        /// </summary>
        public List<IDPerson> Guards
        {
            get { return _guards; }
            set
            {
                if (_guards != value)
                {
                    _guards = value;
                    Changed = true;
                }
            }
        }

        public GTTourInfo()
        {
        }
    }
}
