/*
 * Defines three log lookup entities (operations, records and record types), each with an Id, a
 * Name and a Changed flag, plus a typed CollectionBase list for each. Setters mark an entity
 * changed only when the value differs. Constructors write fields directly, leaving Changed at its
 * initial true. ToString returns Name, so each entity appears as its name when converted to text.
 * IDLogRecord also carries a record-type number and declares the LogRecordTypes codes. The three
 * collections behave alike: Add reports the first matching index, and removing by index removes by
 * value.
 */
using System;

namespace VallaFen.Core
{
    #region IDLogOperation
    public class IDLogOperation
    {
        #region Vlastnosti

        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    _changed = true;
                }
            }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Starts true, and its setter assigns without comparing, so callers must clear it to mark
        /// the operation unchanged.
        /// </summary>
        private bool _changed = true;
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
        #endregion

        #region Konstruktory

        public IDLogOperation() : base()
        {
        }

        /// <summary>
        /// Sets fields directly, bypassing the setters, so Changed keeps its initial true.
        /// </summary>
        public IDLogOperation(int id, string name) : this()
        {
            _id = id;
            _name = name;
        }
        #endregion

        #region Přepis metody ToString

        /// <summary>
        /// Returns Name, which is the empty string for a default-constructed operation.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

    }
    #endregion

    #region IDLogOperationCollection

    public class IDLogOperationCollection : System.Collections.CollectionBase
    {
        public IDLogOperationCollection() : base()
        {
        }

        #region Public Function - Add, Remove, Contains, IndexOf

        public int Add(IDLogOperation item)
        {
            this.List.Add(item);
            // IndexOf returns the first equal element, so adding an item already present reports
            // its earlier index.
            return IndexOf(item);
        }

        public void Remove(IDLogOperation item)
        {
            this.List.Remove(item);
        }

        public void Remove(int index)
        {
            // Looks the element up by index and then removes it by value. An index out of range
            // throws, and a repeated item is removed at its first position.
            this.List.Remove(List[index]);
        }

        public bool Contains(IDLogOperation item)
        {
            return this.List.Contains(item);
        }
        #endregion

        #region Public Property - Item

        public new IDLogOperation this[int index]
        {
            // The as cast returns null rather than throwing if the slot holds another type.
            get { return List[index] as IDLogOperation; }
        }
        #endregion

        #region Public Property - IndexOf

        public int IndexOf(IDLogOperation item)
        {
            return this.List.IndexOf(item);
        }
        #endregion
    }
    #endregion

    #region IDLogRecord
    public class IDLogRecord
    {
        /// <summary>
        /// Record-type codes of the log, in the order of LogEntryRecordTypeDescription (0 to 35).
        /// </summary>
        public enum LogRecordTypes
        {
            BaseOperation = 0,
            ComponentModule = 1,
            Person = 2,
            Card = 3,
            Reason = 4,
            AccessGroup = 5,
            TimePlan = 6,
            Holiday = 7,
            RidiciModul = 8,
            SitoviModul = 9,
            Camera = 10,
            CameraRule = 11,
            CheckPoint = 12,
            Route = 13,
            Period = 14,
            Patrol = 15,
            Scenario = 16,
            ManagementStation = 17,
            DisplayIcon = 18,
            DisplayState = 19,
            DigitalLuggage = 20,
            DigitalDevice = 21,
            Activity = 22,
            Training = 23,
            Instruction = 24,
            Instructor = 25,
            Intruder = 26,
            Visit = 27,
            VisitState = 28,
            Vehicle = 29,
            VehicleType = 30,
            Location = 31,
            VeldadexRule = 32,
            VeldadexSourceArea = 33,
            VeldadexBuilding = 34,
            VeldadexDestinationArea = 35
        }

        #region Vlastnosti

        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    _changed = true;
                }
            }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// A plain int defaulting to 0, and nothing here ties it to LogRecordTypes or checks that
        /// it lies in 0 to 35.
        /// </summary>
        private int _idRecordType = 0;
        public int IdRecordType
        {
            get { return _idRecordType; }
            set
            {
                if (_idRecordType != value)
                {
                    _idRecordType = value;
                    _changed = true;
                }
            }
        }

        private bool _changed = true;
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
        #endregion

        #region Konstruktory

        public IDLogRecord() : base()
        {
        }

        /// <summary>
        /// Arguments come in the order record type, Id, name. Fields are set directly, so Changed
        /// stays true.
        /// </summary>
        public IDLogRecord(int idRecordType, int id, string name) : this()
        {
            _idRecordType = idRecordType;
            _id = id;
            _name = name;
        }
        #endregion

        #region Přepis metody ToString

        public override string ToString()
        {
            return Name;
        }
        #endregion

    }
    #endregion

    #region IDLogRecordCollection

    public class IDLogRecordCollection : System.Collections.CollectionBase
    {
        public IDLogRecordCollection() : base()
        {
        }

        #region Public Function - Add, Remove, Contains, IndexOf

        public int Add(IDLogRecord item)
        {
            this.List.Add(item);
            // Returns the first index of an equal item, so a duplicate add reports the earlier
            // position.
            return IndexOf(item);
        }

        public void Remove(IDLogRecord item)
        {
            this.List.Remove(item);
        }

        public void Remove(int index)
        {
            // Removes by value after indexing, so a duplicate is removed at its first position.
            this.List.Remove(List[index]);
        }

        public bool Contains(IDLogRecord item)
        {
            return this.List.Contains(item);
        }
        #endregion

        #region Public Property - Item

        public new IDLogRecord this[int index]
        {
            // Returns null instead of throwing when the slot holds something other than an
            // IDLogRecord.
            get { return List[index] as IDLogRecord; }
        }
        #endregion

        #region Public Property - IndexOf

        public int IndexOf(IDLogRecord item)
        {
            return this.List.IndexOf(item);
        }
        #endregion
    }
    #endregion

    #region IDLogRecordType
    public class IDLogRecordType
    {
        #region Vlastnosti

        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    _changed = true;
                }
            }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Starts true and is set without comparing, so callers must clear it to mark the type
        /// unchanged.
        /// </summary>
        private bool _changed = true;
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
        #endregion

        #region Konstruktory

        public IDLogRecordType()
            : base()
        {
        }

        public IDLogRecordType(int id, string name)
            : this()
        {
            // Fills fields directly, so Changed keeps its initial true.
            _id = id;
            _name = name;
        }
        #endregion

        #region Přepis metody ToString

        public override string ToString()
        {
            return Name;
        }
        #endregion

    }
    #endregion

    #region IDLogRecordTypeCollection

    public class IDLogRecordTypeCollection : System.Collections.CollectionBase
    {
        public IDLogRecordTypeCollection() : base()
        {
        }

        #region Public Function - Add, Remove, Contains, IndexOf

        public int Add(IDLogRecordType item)
        {
            this.List.Add(item);
            // Returns the first index of an equal item, so a duplicate add reports the earlier
            // position.
            return IndexOf(item);
        }

        public void Remove(IDLogRecordType item)
        {
            this.List.Remove(item);
        }

        public void Remove(int index)
        {
            // Removes by value after indexing, so a duplicate is removed at its first position.
            this.List.Remove(List[index]);
        }

        public bool Contains(IDLogRecordType item)
        {
            return this.List.Contains(item);
        }
        #endregion

        #region Public Property - Item

        public new IDLogRecordType this[int index]
        {
            // The as cast gives null for an element of another type instead of throwing.
            get { return List[index] as IDLogRecordType; }
        }
        #endregion

        #region Public Property - IndexOf

        public int IndexOf(IDLogRecordType item)
        {
            return this.List.IndexOf(item);
        }
        #endregion
    }
    #endregion
}
