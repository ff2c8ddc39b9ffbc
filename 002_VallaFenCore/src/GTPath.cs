/*
 * Holds a path's settings: a start-alert value, separate time and tolerance for the direct and
 * reverse direction, a Name, a Note and Flags, whose bit 0x1 is Deleted. The time defaults, 300
 * and 60, match GTDistance's Time and Tolerance. Each setter marks Changed only when the stored
 * value differs, and Changed raises OnChanged only on a false-to-true switch, so listeners hear
 * once per reset.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTPath : XmlLoadSave
    {
        #region Private Field Members
        /// <summary>
        /// Starts true, so edits on a new object raise nothing until a caller sets Changed to
        /// false.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private int _startAlert = 300;
        /// <summary>
        /// Direct and reverse values are separate fields with equal defaults, so changing one
        /// direction leaves the other at 300 and 60.
        /// </summary>
        private int _timeDirect = 300;
        private int _toleranceDirect = 60;
        private int _timeReverse = 300;
        private int _toleranceReverse = 60;
        private string _name = string.Empty;
        private string _note = string.Empty;
        /// <summary>
        /// Only bit 0x1 is interpreted, through Deleted; other bits are stored as given.
        /// </summary>
        private int _flags = 0;
        #endregion

        #region Events

        public event EventHandler OnChanged;
        #endregion

        #region Constructors
        public GTPath()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting false never raises OnChanged; only a false-to-true switch with a subscriber
        /// does.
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
                // An equal value is a no-op, the rule every setter here follows.
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int StartAlert
        {
            get { return _startAlert; }
            set
            {
                if (_startAlert != value)
                {
                    _startAlert = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int TimeDirect
        {
            get { return _timeDirect; }
            set
            {
                if (_timeDirect != value)
                {
                    _timeDirect = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int ToleranceDirect
        {
            get { return _toleranceDirect; }
            set
            {
                if (_toleranceDirect != value)
                {
                    _toleranceDirect = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int TimeReverse
        {
            get { return _timeReverse; }
            set
            {
                if (_timeReverse != value)
                {
                    _timeReverse = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int ToleranceReverse
        {
            get { return _toleranceReverse; }
            set
            {
                if (_toleranceReverse != value)
                {
                    _toleranceReverse = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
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
                // Assigning Flags replaces the Deleted bit along with the rest.
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// GTPath deleted flag
        /// </summary>
        public bool Deleted
        {
            // True whenever bit 0x1 is set, whatever the other bits: Flags 3 reads as deleted.
            get { return (_flags & 0x1) == 0x1; }
            set
            {
                // Compares with the current bit, so repeating the present state does not mark the
                // object changed.
                if (Deleted != value)
                {
                    if (value)
                    {
                        _flags |= 0x1;
                    }
                    else
                    {
                        // Clears only bit 0x1: Flags 5 becomes 4.
                        _flags &= ~0x1;
                    }
                    Changed = true;
                }
            }
        }
        #endregion
    }
}
