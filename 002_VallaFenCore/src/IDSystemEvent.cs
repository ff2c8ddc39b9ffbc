/*
 * Holds one configured event of a controller or one of its modules, keyed by controller, module
 * address and event code; IDSystemEventCollection.ContainsSystemEvent matches on those three. Each
 * property setter marks the object as changed only when the new value differs, so Changed tells
 * whether anything needs saving, and nothing in the class clears it except the Changed setter. The
 * confirmation flag is a bit inside Flags rather than a field of its own. TryParseCFGKey fills
 * module and event code from a configuration key and leaves the controller alone.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    /// <summary>
    /// The description of one event code of one module of one controller, with its alert text and
    /// level, operator instruction, audio file and flags.
    /// </summary>
    public class IDSystemEvent : XmlLoadSave
    {
        /// <summary>
        /// Bit of Flags (column Udalosti.Priznaky): the operator has to confirm the event with a note.
        /// </summary>
        public const int FlagConfirmationRequired = 0x01;

        private int _hwController;
        private int _hwModule;
        private int _eventID;
        private string _description = "";
        private string _alert = "";
        private int _alertLevel;
        private string _instruction = "";
        private int _idAudioFile;
        private int _flags;
        /// <summary>
        /// Starts true, so a freshly constructed event counts as changed until a caller sets
        /// Changed to false.
        /// </summary>
        private bool _changed = true;

        /// <summary>
        /// Leaves every number at zero and every text empty; IDSystemEventCollection.LoadFromXml
        /// builds events this way before filling them from XML.
        /// </summary>
        public IDSystemEvent()
        {
        }

        public IDSystemEvent(int hwController, int hwModule, int eventID, string description, string alert, int alertLevel)
        {
            _hwController = hwController;
            _hwModule = hwModule;
            _eventID = eventID;
            _description = description;
            _alert = alert;
            _alertLevel = alertLevel;
        }

        /// <summary>
        /// Chains to the six-argument constructor for the key, texts and alert level, then sets the
        /// extra fields directly, so Changed keeps its initial true.
        /// </summary>
        public IDSystemEvent(int hwController, int hwModule, int eventID, string description, string alert, int alertLevel, string instruction, int idAudioFile, int flags)
            : this(hwController, hwModule, eventID, description, alert, alertLevel)
        {
            _instruction = instruction;
            _idAudioFile = idAudioFile;
            _flags = flags;
        }

        [XmlSerializable]
        public int HWController
        {
            get { return _hwController; }
            // Comparing first keeps Changed false when a caller writes back the value already
            // held; the other setters follow the same pattern.
            set { if (_hwController != value) { _hwController = value; _changed = true; } }
        }

        [XmlSerializable]
        public int HWModule
        {
            get { return _hwModule; }
            set { if (_hwModule != value) { _hwModule = value; _changed = true; } }
        }

        [XmlSerializable]
        public int EventID
        {
            get { return _eventID; }
            set { if (_eventID != value) { _eventID = value; _changed = true; } }
        }

        [XmlSerializable]
        public string Description
        {
            get { return _description; }
            set { if (_description != value) { _description = value; _changed = true; } }
        }

        [XmlSerializable]
        public string Alert
        {
            get { return _alert; }
            set { if (_alert != value) { _alert = value; _changed = true; } }
        }

        [XmlSerializable]
        public int AlertLevel
        {
            get { return _alertLevel; }
            set { if (_alertLevel != value) { _alertLevel = value; _changed = true; } }
        }

        [XmlSerializable]
        public string Instruction
        {
            get { return _instruction; }
            set { if (_instruction != value) { _instruction = value; _changed = true; } }
        }

        [XmlSerializable]
        public int IdAudioFile
        {
            get { return _idAudioFile; }
            set { if (_idAudioFile != value) { _idAudioFile = value; _changed = true; } }
        }

        [XmlSerializable]
        public int Flags
        {
            get { return _flags; }
            set { if (_flags != value) { _flags = value; _changed = true; } }
        }

        public bool ConfirmationRequired
        {
            // True only when bit 0x01 is set, whatever other bits Flags carries.
            get { return (_flags & FlagConfirmationRequired) == FlagConfirmationRequired; }
            // Goes through Flags so Changed is set only when the bit really flips: Flags 0x06 set
            // to true becomes 0x07, while set to false it stays 0x06 and Changed is untouched.
            set { Flags = value ? _flags | FlagConfirmationRequired : _flags & ~FlagConfirmationRequired; }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public string ComboBoxString
        {
            // The event code is padded to three digits, so code 7 shows as "007 - " followed by
            // the description.
            get { return string.Format("{0} - {1}", _eventID.ToString("000"), _description); }
        }

        /// <summary>
        /// Reads the module address and event code from a key of the Events section of a controller
        /// configuration file: "module.event" (e.g. "3.45"), or the event code alone for the
        /// controller itself (module 0). Returns false for any other key.
        /// </summary>
        public bool TryParseCFGKey(string key)
        {
            if (key == null)
                return false;
            // Example: "3.45" gives ["3", "45"], so module 3 and event 45; "45" gives one part and
            // module stays 0; "1.2.3" has three parts and is refused; an empty key gives one empty
            // part, which fails to parse.
            string[] parts = key.Split('.');
            int module = 0, eventID;
            if (parts.Length > 2 || (parts.Length == 2 && !int.TryParse(parts[0], out module)) || !int.TryParse(parts[parts.Length - 1], out eventID))
                return false;
            // The properties are assigned only after both numbers parsed, so a refused key leaves
            // the event as it was.
            HWModule = module;
            EventID = eventID;
            return true;
        }

        public override string ToString()
        {
            return _description;
        }
    }
}
