/*
 * Holds one timed leg between two checkpoint ids: an expected Time and a Tolerance in seconds, a
 * Name, a Note, and a Flags word whose bit 0x1 is exposed as Deleted. Each setter compares with
 * the stored value and, only on a real change, sets Changed, which raises OnChanged on a
 * false-to-true switch. Static helpers format a second count as minutes:seconds and convert
 * between a DateTime and whole seconds counted from 2000-01-01 00:00.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTDistance : XmlLoadSave
    {
        #region Private Field Members
        /// <summary>
        /// Starts true, so a fresh object already counts as changed and its first edits raise no
        /// event; OnChanged fires only after a caller resets this to false and a property then
        /// changes.
        /// </summary>
        private bool _changed = true;
        /// <summary>
        /// DateTime.MinValue here means the base date has not been built yet; Y2K fills it on first
        /// read and reuses it afterwards.
        /// </summary>
        private static DateTime _y2K = DateTime.MinValue;
        private int _id;
        private int _id_CheckpointFrom;
        private int _id_CheckpointTo;
        private string _name = string.Empty;
        private string _note = string.Empty;
        /// <summary>
        /// Seconds; the default 300 formats as "5:00" through GetTimeString.
        /// </summary>
        private int _time = 300;
        /// <summary>
        /// Seconds as well; the default 60 formats as "1:00".
        /// </summary>
        private int _tolerance = 60;
        private int _flags = 0;
        #endregion

        #region Events

        public event EventHandler OnChanged;
        #endregion

        #region Constructors
        public GTDistance()
        {
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Setting false never raises the event; setting true raises OnChanged only when the flag
        /// was false, so many edits between two resets give one notification.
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
                // Assigning the value already held does nothing, so it neither marks the object
                // changed nor raises OnChanged; the other setters follow the same rule.
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_CheckpointFrom
        {
            get { return _id_CheckpointFrom; }
            set
            {
                if (_id_CheckpointFrom != value)
                {
                    _id_CheckpointFrom = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_CheckpointTo
        {
            get { return _id_CheckpointTo; }
            set
            {
                if (_id_CheckpointTo != value)
                {
                    _id_CheckpointTo = value;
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
        public int Time
        {
            get { return _time; }
            set
            {
                if (_time != value)
                {
                    _time = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Tolerance
        {
            get { return _tolerance; }
            set
            {
                if (_tolerance != value)
                {
                    _tolerance = value;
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
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// GTDistance deleted flag
        /// </summary>
        public bool Deleted
        {
            get { return (_flags & 0x1) == 0x1; }
            set
            {
                // Compares with the current bit, so setting the state it already has leaves
                // Changed untouched.
                if (Deleted != value)
                {
                    if (value)
                    {
                        _flags |= 0x1;
                    }
                    else
                    {
                        // ~0x1 clears only the lowest bit: Flags 3 becomes 2, so the other bits
                        // survive.
                        _flags &= ~0x1;
                    }
                    Changed = true;
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Integer division and remainder, with minutes never folded into hours: 125 gives "2:05",
        /// 3700 gives "61:40".
        /// </summary>
        public static string GetTimeString(int timeInSecs)
        {
            return string.Format("{0}:{1:00}", timeInSecs / 60, timeInSecs % 60);
        }

        public string GetTimeString()
        {
            return GetTimeString(_time);
        }

        public string GetToleranceString()
        {
            return GetTimeString(_tolerance);
        }

        /// <summary>
        /// Built on first read as 2000-01-01 00:00 with unspecified DateTimeKind; it is the base
        /// for both GetSeconds and GetValue.
        /// </summary>
        public static DateTime Y2K
        {
            get
            {
                if(_y2K == DateTime.MinValue)
                {
                    _y2K = new DateTime( 2000, 1, 1, 00, 0, 0 );
                }
                return _y2K;
            }
        }

        public static int GetSeconds( DateTime value )
        {
            // TotalSeconds is a double and the cast drops the fraction toward zero: 2000-01-01
            // 00:01:30.9 gives 90, dates before 2000 give negatives, and int covers about 68 years
            // either side.
            return (int)(value - Y2K).TotalSeconds;
        }

        public static DateTime GetValue( int seconds )
        {
            // Inverse of GetSeconds: 90 gives 2000-01-01 00:01:30.
            return Y2K.AddSeconds( (double)seconds );
        }
        #endregion
    }
}
