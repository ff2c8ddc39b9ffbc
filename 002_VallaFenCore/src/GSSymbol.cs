/*
 * Holds one symbol placed on a layer: its ids, texts, position, a flag word and a settings string,
 * with change tracking. Each property setter writes its field only when the new value differs,
 * then sets Changed. Changed raises OnChanged only when it moves from false to true, so listeners
 * are told once per clean-to-dirty transition until Changed is reset to false. Deleted and
 * MiniPlusOpenDoorEnabled read and write single bits of Flags through the Flags setter, so
 * toggling either one also marks the symbol changed. The full constructor writes the fields
 * directly and raises nothing.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GSSymbol : XmlLoadSave
    {
        /// <summary>
        /// Starts true, so a new symbol already counts as changed. Edits made before Changed is
        /// reset to false raise no OnChanged.
        /// </summary>
        private bool _changed = true;

        private int _id;
        private int _id_Layer;
        private int _systemId;
        private int _moduleId;
        private int _eventCode;

        private string _name = string.Empty;
        private string _note = string.Empty;
        private string _libraryFileName = string.Empty;
        private string _className = string.Empty;
        /// <summary>
        /// Top and Left are plain ints, and their setters apply no range check.
        /// </summary>
        private int _top;
        private int _left;
        private int _flags;
        private string _setting = string.Empty;

        #region Public events

        /// <summary>
        /// Raised only from the Changed setter, never by the constructors.
        /// </summary>
        public event EventHandler OnChanged;

        #endregion

        #region Public properties

        public bool Changed
        {
            get { return _changed; }
            // Setting false, or setting the current value, is silent; only a false-to-true change
            // invokes OnChanged. Example: with Changed false, setting Name to "A" raises once, and
            // then setting Top to 5 raises nothing because Changed is already true.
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
                // The equality guard keeps an assignment of the same value from marking the symbol
                // changed; every property setter below repeats this pattern.
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Id_Layer
        {
            get { return _id_Layer; }
            set
            {
                if (_id_Layer != value)
                {
                    _id_Layer = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int SystemId
        {
            get { return _systemId; }
            set
            {
                if (_systemId != value)
                {
                    _systemId = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int ModuleId
        {
            get { return _moduleId; }
            set
            {
                if (_moduleId != value)
                {
                    _moduleId = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int EventCode
        {
            get { return _eventCode; }
            set
            {
                if (_eventCode != value)
                {
                    _eventCode = value;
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
                // Strings are compared by value, so assigning an equal string is a no-op, while
                // null differs from the empty-string default and does mark a change.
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
        public string LibraryFileName
        {
            get { return _libraryFileName; }
            set
            {
                if (_libraryFileName != value)
                {
                    _libraryFileName = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public string ClassName
        {
            get { return _className; }
            set
            {
                if (_className != value)
                {
                    _className = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Top
        {
            get { return _top; }
            set
            {
                if (_top != value)
                {
                    _top = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Left
        {
            get { return _left; }
            set
            {
                if (_left != value)
                {
                    _left = value;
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
        /// Bit 0x1 of Flags. It carries no [XmlSerializable] attribute itself; its state is stored
        /// in Flags, which does.
        /// </summary>
        public bool Deleted
        {
            get { return (_flags & 0x1) == 0x1; }
            set
            {
                if (value != this.Deleted)
                {
                    if (value)
                    {
                        // Goes through the Flags property rather than _flags, so the change is
                        // recorded and OnChanged can fire. Example: Flags 0x2 becomes 0x3.
                        this.Flags |= 0x1;
                    }
                    else
                    {
                        // Clears only bit 0x1, so Flags 0x3 becomes 0x2 and the other bits are
                        // untouched.
                        this.Flags &= ~0x1;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 0x2 of Flags, handled the same way as Deleted; the two bits are independent of each
        /// other.
        /// </summary>
        public bool MiniPlusOpenDoorEnabled
        {
            get { return (_flags & 0x2) == 0x2; }
            set
            {
                if (this.MiniPlusOpenDoorEnabled != value)
                {
                    if (value)
                    {
                        this.Flags |= 0x2;
                    }
                    else
                    {
                        this.Flags &= ~0x2;
                    }
                }
            }
        }


        [XmlSerializable]
        public string Setting
        {
            get { return _setting; }
            set
            {
                if (_setting != value)
                {
                    _setting = value;
                    Changed = true;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an empty instance.
        /// </summary>
        public GSSymbol() : base()
        {
        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        /// <param name="id">The symbol id.</param>
        /// <param name="id_Layer">The layer id.</param>
        /// <param name="systemId">The type of the symbol.</param>
        /// <param name="moduleId">The id of the represented module or 0.</param>
        /// <param name="name">A string thst describes the symbol.</param>
        /// <param name="note">The notes attached to the symbol.</param>
        /// <param name="libraryFileName">The name of the library that contains the symbol.</param>
        /// <param name="className">The full class name of the symbol.</param>
        /// <param name="top">The top position within the layer (including the layer margin).</param>
        /// <param name="left">The left position within the layer (including the layer margin).</param>
        /// <param name="flags">Symbol flags.</param>
        /// <param name="setting">Symbol specific settings.</param>
        public GSSymbol(int id, int id_Layer, int systemId, int moduleId, int eventCode, string name,
            string note, string libraryFileName, string className, int top, int left, int flags, string setting) :
            this()
        {
            // Fields are assigned directly, bypassing the setters, so Changed keeps its initial
            // true and OnChanged is not raised.
            _id = id;
            _id_Layer = id_Layer;
            _systemId = systemId;
            _moduleId = moduleId;
            _eventCode = eventCode;
            _name = name;
            _note = note;
            _libraryFileName = libraryFileName;
            _className = className;
            _top = top;
            _left = left;
            _flags = flags;
            _setting = setting;
        }
        #endregion
    }
}
