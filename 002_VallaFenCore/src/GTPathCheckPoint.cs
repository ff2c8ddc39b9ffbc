/*
 * Places one checkpoint, by id, into one path, by id, at an Order position, with a Note and Flags
 * holding Deleted in bit 0x1 and AllUsersRequired in bit 0x2. It carries no Id property of its
 * own. Setters mark Changed only on real changes, and Changed raises OnChanged only on a
 * false-to-true switch.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTPathCheckPoint : XmlLoadSave
    {
        #region Private Field Members
        /// <summary>
        /// Starts true; events follow only a reset to false and a later change.
        /// </summary>
        private bool _changed = true;
        private int _id_Path;
        private int _id_Checkpoint;
        /// <summary>
        /// Starts at 0, unlike GTEvent.Order at -1.
        /// </summary>
        private int _order;
        private string _note = string.Empty;
        private int _flags = 0;
        #endregion

        #region Events

        public event EventHandler OnChanged;
        #endregion

        #region Constructors
        public GTPathCheckPoint()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting false is silent; only a false-to-true switch with a subscriber raises OnChanged.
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
        public int Id_Path
        {
            get { return _id_Path; }
            set
            {
                // Equal values are ignored, as in every setter here.
                if (_id_Path != value)
                {
                    _id_Path = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_Checkpoint
        {
            get { return _id_Checkpoint; }
            set
            {
                if (_id_Checkpoint != value)
                {
                    _id_Checkpoint = value;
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
                // Assigning Flags overwrites both Deleted and AllUsersRequired at once.
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// GTPathCheckPoint deleted flag
        /// </summary>
        public bool Deleted
        {
            get { return (_flags & 0x1) == 0x1; }
            set
            {
                // Compares with the current bit, so repeating the present state leaves Changed
                // untouched.
                if (Deleted != value)
                {
                    if (value)
                    {
                        _flags |= 0x1;
                    }
                    else
                    {
                        // Clears only bit 0x1; bit 0x2 survives.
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
            // Same bit as GTEvent.AllUsersRequired; Flags 2 means not deleted but all users
            // required.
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
                        // Clears only bit 0x2, leaving Deleted as it was.
                        _flags &= ~0x2;
                    }
                    Changed = true;
                }
            }
        }
        #endregion
    }
}
