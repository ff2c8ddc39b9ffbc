/*
 * Describes a named item belonging to a system and module, with a note and a flag word. Every
 * setter marks Changed only when the value really differs, and OnChanged fires only when Changed
 * goes from false to true.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class BOItem : XmlLoadSave
    {
        public event EventHandler OnChanged;
        private bool _changed = true;
        /// <summary>
        /// Initialised to true, so a freshly created item counts as changed until someone resets it
        /// to false.
        /// </summary>
        public bool Changed { get { return _changed; } set { if (_changed != value) { _changed = value; if (OnChanged != null & value) OnChanged(this, EventArgs.Empty); } } }

        private int _id;
        [XmlSerializable()]
        public int Id { get { return _id; } set { if (_id != value) { _id = value; Changed = true; } } }

        private string _name = String.Empty;
        [XmlSerializable()]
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


        private int _systemId;
        [XmlSerializable()]
        public int SystemId { get { return _systemId; } set { if (_systemId != value) { _systemId = value; Changed = true; } } }


        private int _moduleId;
        [XmlSerializable()]
        public int ModuleId { get { return _moduleId; } set { if (_moduleId != value) { _moduleId = value; Changed = true; } } }


        private string _note = String.Empty;
        [XmlSerializable()]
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

        private int _flags;
        [XmlSerializable()]
        public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; Changed = true; } } }
        /// <summary>
        /// Bit 0x01 of the flag word. It writes _flags directly rather than going through Flags, so
        /// it sets Changed itself; for example, flags 0x04 with Deleted set to true become 0x05.
        /// </summary>
        public bool Deleted { get { return (_flags & 0x01) == 0x01; } set { if (Deleted != value) { if (value) _flags |= 0x01;  else _flags &= ~0x01;  Changed = true; } } }
        

        public BOItem() { }
    }
}
