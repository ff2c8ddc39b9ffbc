/*
 * Holds the in-memory EHS records: trainings, trainers, passed trainings, request permissions,
 * visits, visit members, visit status changes and places, each a flat set of ids, dates, texts and
 * a Flags word. Every tracked setter goes through EHSItem.Set, which writes only when the value
 * differs and then sets Changed. Changed raises OnChanged only when it steps from false to true.
 * Deleted, Closed, Expired and the training Unit are views over Flags, so toggling them counts as
 * an edit like any other.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace VallaFen.Core
{
    // The EHS (essential health and safety) records as IDDatabase reads and writes them. In every
    // Flags bit 0x01 marks a deleted row.

    /// <summary>
    /// Base of the EHS records: Changed raises OnChanged when it turns true, as EHSWork does.
    /// </summary>
    public abstract class EHSItem : IChanged, ICloneable
    {
        /// <summary>
        /// Backing field of Changed; Set never writes it directly, so every mark passes through the
        /// notifying setter.
        /// </summary>
        private bool _changed;
        public event EventHandler OnChanged;

        public bool Changed
        {
            get { return _changed; }
            set
            {
                // Reassigning the current value does nothing, so further edits on a record that is
                // already changed raise no more OnChanged until a caller resets Changed to false.
                if (_changed != value)
                {
                    _changed = value;
                    // Resetting to false notifies no one; only the step into the changed state
                    // does.
                    if (_changed)
                        OnChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Write-if-different used by every tracked property of the subclasses; the default
        /// comparer compares strings by content and DateTime by value, so assigning an equal copy
        /// leaves Changed untouched.
        /// </summary>
        protected void Set<T>(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                Changed = true;
            }
        }

        /// <summary>
        /// The raw flags word, which the subclass constructors also write through the Flags
        /// property, so it can set Changed while a record is being built.
        /// </summary>
        private int _flags;
        public int Flags { get { return _flags; } set { Set(ref _flags, value); } }

        public bool Deleted
        {
            get { return (_flags & 0x01) == 0x01; }
            // Goes through Flags so the change is tracked; for example Flags 0x06 with Deleted =
            // true becomes 0x07, and Deleted = false returns it to 0x06 with the other bits kept.
            set { Flags = value ? _flags | 0x01 : _flags & ~0x01; }
        }

        /// <summary>
        /// True only when all bits of the mask are on, so a two-bit mask such as 0x06 needs both,
        /// and a mask of 0 always yields true.
        /// </summary>
        protected bool GetFlag(int bit)
        {
            return (_flags & bit) == bit;
        }

        /// <summary>
        /// Sets or clears the whole mask in one Flags write, so it counts as a single edit.
        /// </summary>
        protected void SetFlag(int bit, bool value)
        {
            Flags = value ? _flags | bit : _flags & ~bit;
        }

        /// <summary>
        /// Free slot for caller data; assigning it does not set Changed.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Shallow copy; Tag and the OnChanged subscribers are shared with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A training (table ehsSkoleni). Validity counts Unit, which Flags holds in bits 1 and 2
    /// (0x06): 0 years, 1 months, 2 days.
    /// </summary>
    public class EHSTraining : EHSItem
    {
        /// <summary>
        /// Not a field of its own: Unit below packs this value into bits 1 and 2 of Flags.
        /// </summary>
        public enum EHSTrainingUnit
        {
            Years = 0,
            Month = 1,
            Days = 2
        }

        private int _id;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private int _validity;

        public EHSTraining()
        {
        }

        /// <summary>
        /// Texts are stored as passed, bypassing the empty-string defaults, so a null given here
        /// stays null.
        /// </summary>
        public EHSTraining(int id, string name, string description, int flags, int validity)
        {
            _id = id;
            _name = name;
            _description = description;
            Flags = flags;
            _validity = validity;
            // Undoes the mark the Flags write above may have set, so a record built from stored
            // values starts unchanged and its first later edit raises OnChanged.
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
        public int Validity { get { return _validity; } set { Set(ref _validity, value); } }

        public EHSTrainingUnit Unit
        {
            // Example: Flags 0x05 gives (0x05 >> 1) & 3 = 2, Days; with both bits on the result is
            // 3, which has no named member.
            get { return (EHSTrainingUnit)((Flags >> 1) & 0x3); }
            // Clears bits 1 and 2, then writes the new two bits, keeping Deleted and higher bits;
            // for example Flags 0x07 set to Month gives (0x07 & ~0x06) | (1 << 1) = 0x03. Values
            // above 3 are cut to their low two bits.
            set { Flags = (Flags & ~0x06) | (((int)value & 0x3) << 1); }
        }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>
    /// A person entitled to give a training until ValidTo (table ehsSkolitel).
    /// </summary>
    public class EHSTrainer : EHSItem
    {
        private int _id;
        private int _id_EHSTraining;
        private int _id_Person;
        /// <summary>
        /// A new trainer defaults to valid until today at midnight; the value constructor
        /// overwrites it.
        /// </summary>
        private DateTime _validTo = DateTime.Today;
        private string _description = string.Empty;

        public EHSTrainer()
        {
        }

        public EHSTrainer(int id, int idEHSTraining, int idPerson, DateTime validTo, string description, int flags)
        {
            _id = id;
            _id_EHSTraining = idEHSTraining;
            _id_Person = idPerson;
            _validTo = validTo;
            _description = description;
            Flags = flags;
            // As in every value constructor here, clearing Changed last makes the loaded record
            // start clean.
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public int Id_EHSTraining { get { return _id_EHSTraining; } set { Set(ref _id_EHSTraining, value); } }
        public int Id_Person { get { return _id_Person; } set { Set(ref _id_Person, value); } }
        public DateTime ValidTo { get { return _validTo; } set { Set(ref _validTo, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
    }

    /// <summary>
    /// A training a person passed with a trainer, valid until ValidTo (table ehsProskoleni).
    /// </summary>
    public class EHSAppliedTraining : EHSItem
    {
        private int _id;
        private int _id_EHSTraining;
        private int _id_Person;
        /// <summary>
        /// Ties the passed training to the trainer who gave it, besides the training and the
        /// person.
        /// </summary>
        private int _id_EHSTrainer;
        /// <summary>
        /// Defaults to today at midnight for a record created empty.
        /// </summary>
        private DateTime _validTo = DateTime.Today;
        private string _description = string.Empty;

        public EHSAppliedTraining()
        {
        }

        public EHSAppliedTraining(int id, int idEHSTraining, int idPerson, int idEHSTrainer, DateTime validTo, string description, int flags)
        {
            _id = id;
            _id_EHSTraining = idEHSTraining;
            _id_Person = idPerson;
            _id_EHSTrainer = idEHSTrainer;
            _validTo = validTo;
            _description = description;
            Flags = flags;
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public int Id_EHSTraining { get { return _id_EHSTraining; } set { Set(ref _id_EHSTraining, value); } }
        public int Id_Person { get { return _id_Person; } set { Set(ref _id_Person, value); } }
        public int Id_EHSTrainer { get { return _id_EHSTrainer; } set { Set(ref _id_EHSTrainer, value); } }
        public DateTime ValidTo { get { return _validTo; } set { Set(ref _validTo, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
    }

    /// <summary>
    /// A person's permission to request (contract) an activity until ValidTo (table ehsZadavatel).
    /// </summary>
    public class EHSRequestPermission : EHSItem
    {
        private int _id;
        /// <summary>
        /// Points at an EHSWork row rather than a training.
        /// </summary>
        private int _id_EHSWork;
        private int _id_Person;
        private DateTime _validTo = DateTime.Today;
        private string _description = string.Empty;

        public EHSRequestPermission()
        {
        }

        public EHSRequestPermission(int id, int idEHSWork, int idPerson, DateTime validTo, string description, int flags)
        {
            _id = id;
            _id_EHSWork = idEHSWork;
            _id_Person = idPerson;
            _validTo = validTo;
            _description = description;
            Flags = flags;
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public int Id_EHSWork { get { return _id_EHSWork; } set { Set(ref _id_EHSWork, value); } }
        public int Id_Person { get { return _id_Person; } set { Set(ref _id_Person, value); } }
        public DateTime ValidTo { get { return _validTo; } set { Set(ref _validTo, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
    }

    /// <summary>
    /// A registered visit (table ehsNavsteva). Flags: 0x01 deleted, 0x02 closed, 0x04 expired; the
    /// Id_Mail* fields are the mails sent at its milestones (0 none).
    /// </summary>
    public class EHSContract : EHSItem
    {
        /// <summary>
        /// These bits overlap the bits EHSTraining uses for Unit; each class reads Flags in its own
        /// way, so the meanings don't mix.
        /// </summary>
        public const int FlagClosed = 0x02;
        public const int FlagExpired = 0x04;

        private int _id;
        private int _id_ResponsiblePerson;
        private int _id_Folder;
        private int _id_Route;
        private int _id_ContractingPerson;
        private DateTime _from = DateTime.Today;
        private DateTime _to = DateTime.Today;
        private string _name = string.Empty;
        private string _place = string.Empty;
        private string _description = string.Empty;
        private int _id_MailStarted;
        private int _id_MailNearEnd;
        private int _id_MailEnded;
        private int _id_MailExpired;
        private int _id_MailCreated;

        public EHSContract()
        {
        }

        public EHSContract(int id, int idResponsiblePerson, int idFolder, int idRoute, int idContractingPerson, DateTime from, DateTime to,
            string name, string place, string description, int flags,
            int idMailStarted, int idMailNearEnd, int idMailEnded, int idMailExpired, int idMailCreated)
        {
            _id = id;
            _id_ResponsiblePerson = idResponsiblePerson;
            _id_Folder = idFolder;
            _id_Route = idRoute;
            _id_ContractingPerson = idContractingPerson;
            _from = from;
            _to = to;
            _name = name;
            _place = place;
            _description = description;
            Flags = flags;
            _id_MailStarted = idMailStarted;
            _id_MailNearEnd = idMailNearEnd;
            _id_MailEnded = idMailEnded;
            _id_MailExpired = idMailExpired;
            _id_MailCreated = idMailCreated;
            // Cleared after all fields, including the five mail ids, are in place.
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public int Id_ResponsiblePerson { get { return _id_ResponsiblePerson; } set { Set(ref _id_ResponsiblePerson, value); } }
        public int Id_Folder { get { return _id_Folder; } set { Set(ref _id_Folder, value); } }
        public int Id_Route { get { return _id_Route; } set { Set(ref _id_Route, value); } }
        public int Id_ContractingPerson { get { return _id_ContractingPerson; } set { Set(ref _id_ContractingPerson, value); } }
        public DateTime From { get { return _from; } set { Set(ref _from, value); } }
        public DateTime To { get { return _to; } set { Set(ref _to, value); } }
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public string Place { get { return _place; } set { Set(ref _place, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
        public int Id_MailStarted { get { return _id_MailStarted; } set { Set(ref _id_MailStarted, value); } }
        public int Id_MailNearEnd { get { return _id_MailNearEnd; } set { Set(ref _id_MailNearEnd, value); } }
        public int Id_MailEnded { get { return _id_MailEnded; } set { Set(ref _id_MailEnded, value); } }
        public int Id_MailExpired { get { return _id_MailExpired; } set { Set(ref _id_MailExpired, value); } }
        public int Id_MailCreated { get { return _id_MailCreated; } set { Set(ref _id_MailCreated, value); } }

        /// <summary>
        /// Both go through SetFlag, so toggling either marks the visit changed; for example Flags
        /// 0x01 with Closed = true becomes 0x03, and Expired = true then gives 0x07.
        /// </summary>
        public bool Closed { get { return GetFlag(FlagClosed); } set { SetFlag(FlagClosed, value); } }
        public bool Expired { get { return GetFlag(FlagExpired); } set { SetFlag(FlagExpired, value); } }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>
    /// A person taking part in a registered visit from From to To (table ehsNavsteva_Osoba); its
    /// key is the pair (contract, person).
    /// </summary>
    public class EHSContractMember : EHSItem
    {
        private int _id_EHSContract;
        private int _id_Person;
        private DateTime _from = DateTime.Today;
        private DateTime _to = DateTime.Today;
        private string _description = string.Empty;

        public EHSContractMember()
        {
        }

        public EHSContractMember(int idEHSContract, int idPerson, DateTime from, DateTime to, string description, int flags)
        {
            _id_EHSContract = idEHSContract;
            _id_Person = idPerson;
            _from = from;
            _to = to;
            _description = description;
            Flags = flags;
            Changed = false;
        }

        /// <summary>
        /// Rebuilt from the two ids on every read, so it follows edits to Id_EHSContract and
        /// Id_Person; it has no setter of its own.
        /// </summary>
        public Relationship Id { get { return new Relationship(_id_EHSContract, _id_Person); } }
        public int Id_EHSContract { get { return _id_EHSContract; } set { Set(ref _id_EHSContract, value); } }
        public int Id_Person { get { return _id_Person; } set { Set(ref _id_Person, value); } }
        public DateTime From { get { return _from; } set { Set(ref _from, value); } }
        public DateTime To { get { return _to; } set { Set(ref _to, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
    }

    /// <summary>
    /// A status change of a registered visit (table ehsNavsteva_NavstevaStav).
    /// </summary>
    public class EHSContractStatus : EHSItem
    {
        private int _id;
        private int _id_EHSContract;
        private int _id_Person;
        private EHSStatuses _ehsStatus;
        /// <summary>
        /// Defaults to the current local date and time, not to midnight as the dates of the other
        /// records do.
        /// </summary>
        private DateTime _dateTime = DateTime.Now;
        private string _description = string.Empty;

        public EHSContractStatus()
        {
        }

        public EHSContractStatus(int id, int idEHSContract, int idPerson, EHSStatuses ehsStatus, DateTime dateTime, string description, int flags)
        {
            _id = id;
            _id_EHSContract = idEHSContract;
            _id_Person = idPerson;
            _ehsStatus = ehsStatus;
            _dateTime = dateTime;
            _description = description;
            Flags = flags;
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public int Id_EHSContract { get { return _id_EHSContract; } set { Set(ref _id_EHSContract, value); } }
        public int Id_Person { get { return _id_Person; } set { Set(ref _id_Person, value); } }
        public EHSStatuses EHSStatus { get { return _ehsStatus; } set { Set(ref _ehsStatus, value); } }
        public DateTime DateTime { get { return _dateTime; } set { Set(ref _dateTime, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }

        public override string ToString()
        {
            // The timestamp uses a fixed pattern with the invariant culture, so the text is the
            // same on any machine culture; Flags is printed as a decimal number.
            return string.Format("{0}, {1}, {2}, {3}, \"{4}\", \"{5}\", \"{6}\", {7}", GetType().Name, _id, _id_EHSContract, _id_Person, _ehsStatus,
                _dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), _description, Flags);
        }
    }

    /// <summary>
    /// A place of registered visits (table ehsMisto) with the persons responsible for it.
    /// </summary>
    public class EHSPlace : EHSItem
    {
        private int _id;
        private string _name = string.Empty;
        private string _description = string.Empty;

        public EHSPlace()
        {
        }

        public EHSPlace(int id, string name, string description, int flags)
        {
            _id = id;
            _name = name;
            _description = description;
            Flags = flags;
            Changed = false;
        }

        public int Id { get { return _id; } set { Set(ref _id, value); } }
        public string Name { get { return _name; } set { Set(ref _name, value); } }
        public string Description { get { return _description; } set { Set(ref _description, value); } }
        /// <summary>
        /// Not routed through Set: replacing the list or adding and removing links leaves Changed
        /// alone, and a Clone shares this same list.
        /// </summary>
        public List<Link> Id_PersonList { get; set; } = new List<Link>();

        public override string ToString()
        {
            return _name;
        }
    }
}
