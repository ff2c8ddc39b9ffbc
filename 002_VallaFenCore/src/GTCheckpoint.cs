/*
 * Describes a checkpoint by id, system id, module id, name, note and flags, with change tracking
 * through Changed. Each tracked setter marks the checkpoint changed only when the value differs,
 * and OnChanged fires only on the clean-to-dirty transition. Deleted is a bit view over the flags
 * word.
 */
using System;
using System.Xml.Serialization;
using RALLARIO.Winform.Controls;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTCheckpoint : XmlLoadSave
    {
        /// <summary>
        /// Starts true, so a new checkpoint is unsaved and stays silent until Changed is cleared
        /// once.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private int _systemId;
        private int _moduleId;
        private string _name = string.Empty;
        private string _note = string.Empty;
        private int _flags;

        public event EventHandler OnChanged;

        #region Properties

        public bool Changed
        {
            get { return _changed; }
            set
            {
                // Example: with Changed false, a Name change raises OnChanged; a following Note
                // change finds Changed already true and raises nothing.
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

        /// <summary>
        /// Attributed members compare before writing, so equal values, including equal strings,
        /// leave Changed alone.
        /// </summary>
        [XmlSerializable()]
        public int Id
        {
            get { return _id; }
            set { if (_id != value) { _id = value; Changed = true; } }
        }

        [XmlSerializable()]
        public int SystemId
        {
            get { return _systemId; }
            set { if (_systemId != value) { _systemId = value; Changed = true; } }
        }

        [XmlSerializable()]
        public int ModuleId
        {
            get { return _moduleId; }
            set { if (_moduleId != value) { _moduleId = value; Changed = true; } }
        }

        [XmlSerializable()]
        public string Name
        {
            get { return _name; }
            set { if (_name != value) { _name = value; Changed = true; } }
        }

        [XmlSerializable()]
        public string Note
        {
            get { return _note; }
            set { if (_note != value) { _note = value; Changed = true; } }
        }

        /// <summary>
        /// Raw flags word; Deleted reads and writes one bit of it.
        /// </summary>
        [XmlSerializable()]
        public int Flags
        {
            get { return _flags; }
            set { if (_flags != value) { _flags = value; Changed = true; } }
        }

        public bool Deleted
        {
            get
            {
                return (_flags & (int)ControlFlags.Deleted) == (int)ControlFlags.Deleted;
            }
            // Writes _flags directly, bypassing the Flags setter, and raises Changed itself.
            set
            {
                // Guarded so that assigning the current state does not raise Changed.
                if (this.Deleted != value)
                {
                    if (value == true)
                    {
                        this._flags |= (int)ControlFlags.Deleted;
                    }
                    else
                    {
                        this._flags &= ~(int)ControlFlags.Deleted;
                    }

                    Changed = true;
                }
            }
        }

        #endregion

        public GTCheckpoint()
        {
        }

        /// <summary>
        /// Assigns fields directly, so no setter runs and Changed keeps its initial true; flags may
        /// already include the Deleted bit.
        /// </summary>
        public GTCheckpoint(int id, int systemId, int moduleId, string name, string note, int flags)
            : this()
        {
            _id = id;
            _systemId = systemId;
            _moduleId = moduleId;
            _name = name;
            _note = note;
            _flags = flags;
        }

    }
}
