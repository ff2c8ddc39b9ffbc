/*
 * Holds a scenario's id, name, note and flags plus a list of GTTour objects. Setters mark Changed
 * only on real changes, and Deleted goes through Flags, so the change mark is set there. The
 * four-argument constructor writes fields directly, so it raises no events and leaves Changed at
 * its initial true. Edits to the Tours list are not tracked.
 */
using System;
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTScenario : XmlLoadSave
    {
        #region Private Field Members
        /// <summary>
        /// Starts true, also after the four-argument constructor.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private string _name = string.Empty;
        private string _note = string.Empty;
        private int _flags = 0;
        private List<GTTour> _tours = new List<GTTour>();
        #endregion

        #region Events

        public event EventHandler OnChanged;
        #endregion

        #region Constructors
        public GTScenario()
        {
        }
        /// <summary>
        /// A null name or note is stored as given, not replaced by an empty string.
        /// </summary>
        public GTScenario(int id, string name, string note, int flags) : this()
        {
            _id = id;
            _name = name;
            _note = note;
            _flags = flags;
        }
        #endregion

        #region Public Properties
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
                if (_id != value)
                {
                    _id = value;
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
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// GTScenario deleted flag
        /// </summary>
        public bool Deleted
        {
            get { return (_flags & 0x1) == 0x1; }
            set
            {
                // Compares with the current bit first, so repeating the present state changes
                // nothing.
                if(Deleted != value)
                {
                    if (value)
                    {
                        // Goes through the Flags setter, which sets Changed itself, so no separate
                        // mark is needed here.
                        Flags |= 0x1;
                    }
                    else
                    {
                        Flags &= ~0x1;
                    }
                }
            }
        }

        /// <summary>
        /// No setter and no XmlSerializable mark; the list is created with the object and callers
        /// change it in place.
        /// </summary>
        public List<GTTour> Tours { get { return _tours; } }
        #endregion
    }
}
