/*
 * Holds one EHS work record that is saved through XmlLoadSave: an id, a name, a description, a
 * bit-flag word and four lists of Link references. Scalar setters write only when the value
 * differs and then set Changed, whose setter raises OnChanged just on the step from false to true.
 * The lists, Tag, RandomData and the constructors bypass this tracking. Deleted and
 * AssignAutomatically read and write bits of Flags, so toggling them goes through the same
 * tracking.
 */
using System;
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	public class EHSWork : XmlLoadSave, IChanged, IDatabaseTest, ICloneable
	{
		private bool		_changed;
		public event EventHandler OnChanged;
		public bool Changed
		{
			get { return _changed; }
			set
			{ 
				// Setting false is silent, and setting true while already true raises nothing, so
				// listeners get one event per run of edits until something clears the flag.
				if (_changed != value)
				{
					_changed = value;
					if (_changed)
						OnChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		private int _id;
		[XmlSerializable]
		public int Id
		{	get {return _id;}
			set
			{
				if (_id != value)
				{	_id = value;
					Changed = true;
				}
			}
		}
        /// <summary>
        /// The dynamic cast converts at run time, so the object must hold a value implicitly
        /// convertible to int, such as a boxed int; the public Id setter then applies change
        /// tracking.
        /// </summary>
        object IDatabaseTest.Id { get { return this._id; } set { Id = (dynamic)value; } }

        private string _name = string.Empty;
		[XmlSerializable]
		public string Name
		{	get {return _name;}
			set
			{
				if (_name!= value)
				{	_name = value;
					Changed = true;
				}
			}			
		}

		private string _description = string.Empty;
		[XmlSerializable]
		public string Description
		{	get {return _description;}
			set
			{
				if (_description != value)
				{	_description = value;
					Changed = true;
				}
			}			
		}

		private int _flags;
		[XmlSerializable]
		public int Flags
		{	get {return _flags;}
			set
			{
				if (_flags!=value)
				{	_flags = value;
					Changed = true;
				}
			}
		}
		
		public bool Deleted
		{	get {return  (_flags & 1) == 1;}
			// Bit 1 is Deleted and bit 2 is AssignAutomatically; with Flags 3, clearing Deleted
			// gives 3 & ~1 = 2, and because the write goes through Flags, Changed is raised.
			set {if (value == true) Flags = Flags | 1; else Flags = Flags & ~1;}
		}
		
		public bool AssignAutomatically
		{	get {return  (_flags & 2) == 2;}
			set {if (value == true) Flags = Flags | 2; else Flags = Flags	& ~2;}
		}
        

        /// <summary>
        /// The list setters replace the whole list without setting Changed, and edits inside a list
        /// are not tracked either.
        /// </summary>
        private List<Link> _id_EHSTrainingList = new List<Link>();
        [XmlSerializable]
        public List<Link> Id_EHSTrainingList
        {
            get { return _id_EHSTrainingList; }
            set { _id_EHSTrainingList = value; }
        }

        private List<Link> _id_FolderList = new List<Link>();
        [XmlSerializable]
        public List<Link> Id_FolderList
        {
            get { return _id_FolderList; }
            set { _id_FolderList = value; }
        }

        private List<Link> _id_EHSContractList = new List<Link>();
        [XmlSerializable]
        public List<Link> Id_EHSContractList
        {
            get { return _id_EHSContractList; }
            set { _id_EHSContractList = value; }
        }

        private List<Link> _id_EHSRequestPermissionList = new List<Link>();
        [XmlSerializable]
        public List<Link> Id_EHSRequestPersmissionList
        {
            get { return _id_EHSRequestPermissionList; }
            set { _id_EHSRequestPermissionList = value; }
        }
        public EHSWork()
		{
		}

		/// <summary>
		/// Fields are written directly, so a new record keeps Changed false and raises no event.
		/// </summary>
		public EHSWork(int id, string name, string description, int flags)
			: this()
		{
			_id = id;
			_name = name;
			_description = description;
			_flags = flags;
		}

		public override string ToString()
		{
			return String.Format("{0}, {1}, \"{2}\", \"{3}\", {4}",
				GetType().Name, _id, _name, _description, _flags);
		}

		public void RandomData(Random random)
		{			
			_name = EHSDoplnitPoSlouceniSLanrabex.RandomString(20, random);
			_description = EHSDoplnitPoSlouceniSLanrabex.RandomString(200, random);
		}

		private object _tag;
		public object Tag
		{	get { return _tag; }
			set { _tag = value; }
		}
        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone shares the four Link lists and Tag with
        /// the original, and it also copies the OnChanged delegate.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }
    }
}
