/*
 * Records one event tied by id to a parent event, a tour, a checkpoint and a guard, with a Min/Max
 * time window, the moment it happened, a cancel time, a status and a type from the nested enums.
 * Flags packs two booleans, Deleted in bit 0x1 and AllUsersRequired in bit 0x2, and Order holds a
 * number that starts at -1. Each setter marks Changed only on a real change, and Changed raises
 * OnChanged on a false-to-true switch. Equals compares the stored values field by field.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTEvent : XmlLoadSave
    {
        #region Event Statuses Enum
        /// <summary>
        /// Values are set explicitly, so adding or reordering members does not renumber existing
        /// ones.
        /// </summary>
        public enum EventStatuses : int
        {
            Unknown = 0,
            Waiting = 1,
            Finished = 2,
            Failed = 3,
            Canceled = 4,
            FinishedManually = 5
        }
        #endregion

        #region Event Types Enum
        public enum EventTypes : int
        {
            Unknown = 0,
            StartAlert = 1,
            Started = 2,
            Checkpoint = 3,
            Finished = 4,
            FinishedManually = 5,
            AlarmCheckpoint = 6,
            AlarmStart = 7,
            Note = 8,
            StartDelayed = 9
        }
        #endregion

        #region Private Field Members
        /// <summary>
        /// Starts true; OnChanged is raised only after a caller resets it to false and a property
        /// then changes.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private int _id_Event;
        private int _id_Tour;
        private int _id_CheckPoint;
        private int _id_Guard;
        /// <summary>
        /// All four times stay at DateTime.MinValue until assigned, and Equals compares that value
        /// like any other.
        /// </summary>
        private DateTime _minDateTime = DateTime.MinValue;
        private DateTime _maxDateTime = DateTime.MinValue;
        private DateTime _eventDateTime = DateTime.MinValue;
        private DateTime _cancelDateTime = DateTime.MinValue;
        /// <summary>
        /// A new event starts as Waiting rather than Unknown.
        /// </summary>
        private EventStatuses _eventStatus = EventStatuses.Waiting;
        private EventTypes _eventType = EventTypes.Unknown;
        private string _note = string.Empty;
        private int _flags = 0;
        /// <summary>
        /// Starts at -1, while GTPathCheckPoint.Order starts at 0.
        /// </summary>
        private int _order = -1;
        #endregion

        #region Events

        public event EventHandler OnChanged;
        #endregion

        #region Constructors
        public GTEvent()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Only a false-to-true switch with a subscriber raises OnChanged; setting false is silent.
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
            set
            {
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

        [XmlSerializable]
        public int Id
        {
            get { return _id; }
            set
            {
                // Equal assignments are ignored, so there is no change mark and no event; every
                // setter here follows this rule.
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_Event
        {
            get { return _id_Event; }
            set
            {
                if (_id_Event != value)
                {
                    _id_Event = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_Tour
        {
            get { return _id_Tour; }
            set
            {
                if (_id_Tour != value)
                {
                    _id_Tour = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_Checkpoint
        {
            get { return _id_CheckPoint; }
            set
            {
                if (_id_CheckPoint != value)
                {
                    _id_CheckPoint = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_Guard
        {
            get { return _id_Guard; }
            set
            {
                if (_id_Guard != value)
                {
                    _id_Guard = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public DateTime MinDateTime
        {
            get { return _minDateTime; }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and is not stored.
                if (_minDateTime != value)
                {
                    _minDateTime = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public DateTime MaxDateTime
        {
            get { return _maxDateTime; }
            set
            {
                if (_maxDateTime != value)
                {
                    _maxDateTime = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public DateTime EventDateTime
        {
            get { return _eventDateTime; }
            set
            {
                if (_eventDateTime != value)
                {
                    _eventDateTime = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public DateTime CancelDateTime
        {
            get { return _cancelDateTime; }
            set
            {
                if (_cancelDateTime != value)
                {
                    _cancelDateTime = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public EventStatuses EventStatus
        {
            get { return _eventStatus; }
            set
            {
                if (_eventStatus != value)
                {
                    // Any status can follow any other; the setter checks only that the value
                    // differs.
                    _eventStatus = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public EventTypes EventType
        {
            get { return _eventType; }
            set
            {
                if (_eventType != value)
                {
                    _eventType = value;
                    Changed = true;
                }
            }
        }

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

        [XmlSerializable]
        public int Flags
        {
            get { return _flags; }
            set
            {
                // Assigning Flags replaces the Deleted and AllUsersRequired bits in one step.
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// GTEvent deleted flag
        /// </summary>
        public bool Deleted
        {
            get { return (_flags & 0x1) == 0x1; }
            set
            {
                // Compares with the current bit, so repeating the present state leaves Changed as
                // it is.
                if (Deleted != value)
                {
                    if (value)
                    {
                        _flags |= 0x1;
                    }
                    else
                    {
                        // Clears only bit 0x1; AllUsersRequired in bit 0x2 survives.
                        _flags &= ~0x1;
                    }
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// All Responsible Users
        /// required/optional,
        /// default is false (optional)
        /// </summary>
        public bool AllUsersRequired
        {
            // Bit 0x2, independent of Deleted: Flags 3 means both are true.
            get { return (_flags & 0x2) == 0x2; }
            set
            {
                if (AllUsersRequired != value)
                {
                    if (value)
                    {
                        _flags |= 0x2;
                    }
                    else
                    {
                        _flags &= ~0x2;
                    }
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Order
        {
            get { return _order; }
            set
            {
                if (_order != value)
                {
                    _order = value;
                    Changed = true;
                }
            }
        }
        #endregion
                
        #region Public Methods
        /// <summary>
        /// Compares thirteen properties by value; CancelDateTime takes no part, so two events
        /// differing only there are equal. This overload takes a GTEvent, so calls through an
        /// object-typed reference are not routed here. A null argument throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public bool Equals(GTEvent gtEvent)
        {
            // Returns on the first mismatch; the order of the checks changes only how soon it
            // stops.
            if(Id != gtEvent.Id) return false;
            if(Id_Event != gtEvent.Id_Event) return false;
            if(Id_Guard != gtEvent.Id_Guard) return false;
            if(Id_Checkpoint != gtEvent.Id_Checkpoint) return false;
            if(Id_Tour != gtEvent.Id_Tour) return false;
            if(EventDateTime != gtEvent.EventDateTime) return false;
            if(EventStatus != gtEvent.EventStatus) return false;
            if(EventType != gtEvent.EventType) return false;
            if(Flags != gtEvent.Flags) return false;
            if(MaxDateTime != gtEvent.MaxDateTime) return false;
            if(MinDateTime != gtEvent.MinDateTime) return false;
            // String inequality compares content ordinally, so two separate strings with the same
            // text match.
            if(Note != gtEvent.Note) return false;
            if(Order != gtEvent.Order) return false;

            return true;
        }
        #endregion
    }
}
