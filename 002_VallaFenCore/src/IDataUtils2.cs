/*
 * Defines presence areas, rules that tie a hardware controller and reader to an area, and
 * attendant workplaces, with typed CollectionBase lists for areas and rules. IDArea and
 * IDAttendantWorkplace pack boolean options into an int Flags value whose bits are read through
 * dedicated properties. Each marks itself changed when a tracked setter actually alters a value,
 * and a fresh object starts changed. Constructors write fields directly, so they never go through
 * that change check. IDAreaHWRule keeps its Direction as the whole Flags value. Its collection
 * finds rules by module address or by matching fields, filters them by area, and clones them one
 * by one.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;

namespace VallaFen.Core
{
	#region IDArea
	public class IDArea
	{
		private string _name=string.Empty;
		private string _shortcut=string.Empty;
		/// <summary>
		/// Colors are kept as hex digits without '#'; Foreground and Background add it before
		/// parsing, so these defaults give a white background and black foreground.
		/// </summary>
		private string _backgroundColor="FFFFFF";
		private string _foregroundColor="000000";

		private int _id;
		/// <summary>
		/// The properties below give meaning to bits 2, 4, 8, 16, 32, 64, 128 and 256, each toggled
		/// by its own property.
		/// </summary>
		private int _flags = 0;
		bool _changed=true;

        /// <summary>
        /// Počet osob v oblasti
        /// </summary>
        private int _presentPersonsCount;

		#region Properties
		public int Id
		{
			get{return _id;}
			set
			{
				if (_id!=value)
				{
					_id=value;
					_changed=true;
				}
			}
		}
		public string Name
		{
			get{return _name;}
			set
			{
				if (_name!=value)
				{
					_name=value;
					_changed=true;
				}
			}
		}
		public string Shortcut
		{
			get{return _shortcut;}
			set
			{
				if (_shortcut!=value)
				{
					_shortcut=value;
                    _changed=true;
				}
			}
		}
		public string BackgroundColor
		{
			get{return _backgroundColor;}
			set
			{
				if (_backgroundColor!=value)
				{
					_backgroundColor=value;
                    _changed=true;
				}
			}
		}
		public string ForegroundColor
		{
			get{return _foregroundColor;}
			set
			{
				if (_foregroundColor!=value)
				{
					_foregroundColor=value;
					_changed=true;
				}
			}
		}
		public int Flags
		{
			get{return _flags;}
			set{
				if (_flags!=value)
				{
					_flags=value;
					_changed=true;
				}
			}
		}
		public bool IsVisExit
		{
			get{return ((_flags & 2)==2);}
			// Goes through the Flags setter, so Changed is set only on a real change; e.g. flags 0
			// with IsVisExit set to true becomes 2, and setting it again changes nothing.
			set{if (value) Flags |= 2; else Flags &= ~2;}
		}
		public bool OPHidden
		{
			get{return ((_flags & 4)==4);}
			set{if (value) Flags |= 4; else Flags &= ~4;}
		}
		public bool EntryAntipassback
		{
			get{return ((_flags & 8)==8);}
			set{if (value) Flags |= 8; else Flags &= ~8;}
		}
		public bool ExitAntipassback
		{
			get{return ((_flags & 16)==16);}
			set{if (value) Flags |= 16; else Flags &= ~16;}
		}

        /// <summary>
        /// Tvrdý antipassback
        /// </summary>
		public bool HardAntipassback
		{
			get{return ((_flags & 32)==32);}
			set{if (value) Flags |= 32; else Flags &= ~32;}
		}

        /// <summary>
        /// Oblast vedená na PM2
        /// </summary>
        public bool IsPM2Area
        {
            get { return ((_flags & 64) == 64); }
            set { if (value) Flags |= 64; else Flags &= ~64; }
        }

        /// <summary>
        /// Půjčovací/vypůjčovací mechanismus
        /// </summary>
        public bool UseRentableItemsMechanism
        {
            get { return ((_flags & 128) == 128); }
            set { if (value) Flags |= 128; else Flags &= ~128; }
        }

        /// <summary>
        /// Oblast tvoří tombola
        /// </summary>
        public bool IsLotteryPresence
        {
            get { return ((_flags & 256) == 256); }
            set { if (value) Flags |= 256; else Flags &= ~256; }
        }

        /// <summary>
        /// Setters of tracked fields set this when a value differs, but PresentPersonsCount and
        /// AttendantWorkplaces never touch it.
        /// </summary>
        public bool Changed
		{
			get{return _changed;}
			set{_changed=value;}
		}

        /// <summary>
        /// Počet osob v oblasti
        /// </summary>
        public int PresentPersonsCount
        {
            get { return _presentPersonsCount; }
            set
            {
                // Unlike the other setters, a new count is stored without marking the area
                // changed.
                if (_presentPersonsCount != value)
                {
                    _presentPersonsCount = value;
                }
            }
        }

        /// <summary>
        /// Pracoviště hospodáře k oblasti
        /// </summary>
        private List<IDAttendantWorkplace> _attendantWorkplaces = new List<IDAttendantWorkplace>();
        public List<IDAttendantWorkplace> AttendantWorkplaces
        {
            get { return _attendantWorkplaces; }
            // Swaps the list reference without marking the area changed, and accepts null.
            set { _attendantWorkplaces = value; }
        }
		#endregion

		#region Constructors
		public IDArea()
		{
		}
		public IDArea(int id, string name)
			: this()
		{
			_id = id;
			_name = name;
		}

		/// <summary>
		/// Fields are assigned directly, so flags and colors are taken as given and the area keeps
		/// its initial changed state.
		/// </summary>
		public IDArea(int id, string name, string shortcut, string backgroundColor, string foregroundColor, int flags)
			: this(id, name)
		{
			_shortcut = shortcut;
			_backgroundColor = backgroundColor;
			_foregroundColor = foregroundColor;
			_flags = flags;
		}

        public IDArea(int id, string name, string shortcut, string backgroundColor, string foregroundColor, int flags, int presentPersonsCount)
            : this(id, name, shortcut, backgroundColor, foregroundColor, flags)
        {
            _presentPersonsCount = presentPersonsCount;
        }

		#endregion

		#region public members
		public string ComboBoxString
		{
			get
			{
                // Text is the shortcut alone, or the name followed by the shortcut in brackets when
                // Name is not empty, e.g. shortcut "A" and name "Hall" give "Hall (A)".
                string text = _shortcut;
				if (_name != string.Empty)
				{
                    text = _name + " (" + _shortcut + ")";
				}
				return text;
			}
		}
		public Color Foreground
		{
			get
			{
				// e.g. the stored value "000000" is parsed as "#000000", which is black.
				return ColorTranslator.FromHtml("#" + _foregroundColor);
			}
		}
		public Color Background
		{
			get
			{
				return ColorTranslator.FromHtml("#" + _backgroundColor);
			}
		}
        public override string ToString()
        {
            // Unlike ComboBoxString, both parts are always included, so an empty name with
            // shortcut "A" gives " (A)".
            return String.Format("{0} ({1})", Name, Shortcut);
        }
        #endregion public members

        /// <summary>
        /// Function for determination of performing of operation of presence area.
        /// </summary>
        public AreaPresenceFunction AreaPresenceFunction { get; set; }
    }

	public class IDAreaCollection:CollectionBase
	{
		public IDAreaCollection():base()
		{
		}

		public int Add(IDArea item)
		{
			this.List.Add(item);
			// IndexOf finds the first match, so adding an area that is already listed reports its
			// earlier position.
			return this.IndexOf(item);
		}
		public void Remove(IDArea item)
		{
			this.List.Remove(item);
			return;
		}
		public void Remove(int index)
		{
			// Removes the first occurrence of the area found at index, which is an earlier slot
			// when the same area is listed twice.
			this.List.Remove(this.List[index]);
			return;
		}
		public bool Contains(IDArea item)
		{
			return this.List.Contains(item);
		}
		/// <summary>
		/// Returns the first area whose Id matches, or null.
		/// </summary>
		public IDArea ContainsAreaId(int id)
		{
			foreach (IDArea area in List)
			{
				if (area.Id == id)
					return area;
			}
			return null;
		}
		public IDArea this[int index]
		{
			get
			{
				return this.List[index] as IDArea;
			}
		}
		public int IndexOf(IDArea item)
		{
			return this.List.IndexOf(item);
		}
	}
	#endregion


	#region IDAreaHWRule, IDAreaHWRuleCollection
	public class IDAreaHWRule : IComparable, ICloneable
	{
		public enum Directions{Entry, Exit, Internal};
		int _hwController;
		int _hwReader;
		int _idArea;
		int _keyCode = -1; //not exists
		int _flags;
        
        public IDAreaHWRule()
		{
		}
		public IDAreaHWRule(int hwController, int hwReader, int idArea, int keyCode, int flags)
			: this()
		{
			_hwController = hwController;
			_hwReader = hwReader;
			_idArea = idArea;
			_keyCode = keyCode;
			_flags = flags;
		}

		public int HWController
		{
			get{return _hwController;}
			set{_hwController=value;}
		}
		public int HWReader
		{
			get{return _hwReader;}
			set{_hwReader=value;}
		}
		public int IdArea
		{
			get{return _idArea;}
			set{_idArea=value;}
		}
		public int KeyCode
		{
			get{return _keyCode;}
			set{_keyCode=value;}
		}
		public int Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}
		public Directions Direction
		{
			get
			{
				// Flags 0 reads as Entry, 1 as Internal and 2 as Exit; any other value also reads
				// as Entry, e.g. flags 7.
				switch (_flags)
				{
                    case 0:
						return Directions.Entry;
					case 1:
						return Directions.Internal;
					case 2:
						return Directions.Exit;
				}
				return Directions.Entry;
			}
			set
			{
				// The check uses the decoded direction, so with flags 7 setting Entry leaves 7 in
				// place, while setting Exit overwrites all of Flags with 2.
				if (Direction != value)
				{
					switch (value)
					{
						case Directions.Entry:
                            _flags = 0;
							break;
						case Directions.Internal:
							_flags = 1;
							break;
						case Directions.Exit:
							_flags = 2;
							break;
					}
				}
			}
		}
		#region IComparable Members

		public int CompareTo(object obj)
		{
			// Compares controller, reader, key code and flags in that order. IdArea is not part of
			// the comparison, and an argument that is not a rule throws NullReferenceException.
			IDAreaHWRule other = obj as IDAreaHWRule;
			int result = this._hwController.CompareTo(other._hwController);
			if (result == 0) result = this._hwReader.CompareTo(other._hwReader);
			if (result == 0) result = this.KeyCode.CompareTo(other.KeyCode);
			if (result == 0) result = this.Flags.CompareTo(other.Flags);
			return result;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Copies all five values, IdArea included, into a separate rule.
			return new IDAreaHWRule(this.HWController, this.HWReader, this.IdArea, this.KeyCode, this.Flags);
		}

		#endregion
	}

	public class IDAreaHWRuleCollection:CollectionBase,ICloneable 
	{
		public IDAreaHWRuleCollection():base()
		{
		}

		public int Add(IDAreaHWRule item)
		{
			this.List.Add(item);
			// IndexOf finds the first match, so adding a rule that is already listed reports its
			// earlier position.
			return this.IndexOf(item);
		}
		public void Remove(IDAreaHWRule item)
		{
			this.List.Remove(item);
			return;
		}
		public void Remove(int index)
		{
			this.List.Remove(this.List[index]);
			return;
		}
		public bool Contains(IDAreaHWRule item)
		{
			return this.List.Contains(item);
		}
		public IDAreaHWRule this[int index]
		{
			get
			{
				return this.List[index] as IDAreaHWRule;
			}
		}
		public int IndexOf(IDAreaHWRule item)
		{
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// Matches the module's HWController and HWAddress against the rule's controller and reader
		/// only, ignoring key code, flags and area; the first hit is returned, or null.
		/// </summary>
		public IDAreaHWRule ContainsModule(IDModuleDefinition module)
		{
			foreach (IDAreaHWRule rule in List)
			{
				if ((rule.HWController == module.HWController) &&
							(rule.HWReader == module.HWAddress))
				{
					return rule;
				}
			}
			return null;
		}
		public IDAreaHWRule ContainsRule(IDAreaHWRule item)
		{
			foreach (IDAreaHWRule rule in List)
			{
				// Uses the same four fields as CompareTo, so rules for different areas with equal
				// controller, reader, key code and flags count as a match.
				if (
					(rule.HWController == item.HWController) &&
					(rule.HWReader == item.HWReader) &&
					(rule.KeyCode == item.KeyCode) &&
					(rule.Flags == item.Flags)
				)
				{
					return rule;
				}
			}
			return null;
		}

		/// <summary>
		/// The result holds the same rule objects, not copies, so editing one changes the rule in
		/// this collection too; no match gives an empty collection.
		/// </summary>
		public IDAreaHWRuleCollection GetAreaRules(int idArea)
		{
			IDAreaHWRuleCollection result = new IDAreaHWRuleCollection();
			foreach (IDAreaHWRule rule in List)
			{
			    if (rule.IdArea==idArea)
				{
				    result.Add(rule);
				}
			}
			return result;
		}

		#region ICloneable Members

		/// <summary>
		/// Unlike GetAreaRules, each rule is cloned, so editing the copy's rules leaves the rules
		/// in this collection as they were.
		/// </summary>
		public object Clone()
		{
			IDAreaHWRuleCollection result = new IDAreaHWRuleCollection();
			foreach (IDAreaHWRule rule in List)
			{
				result.Add((IDAreaHWRule)rule.Clone());
			}
			return result;
		}

		#endregion
	}
    #endregion


    /// <summary>
    /// Representation of a worker's workplace.
    /// </summary>
    public class IDAttendantWorkplace
    {
        #region Variables

        int _id;

        string _name = string.Empty;
		
        string _description = string.Empty;
        
        /// <summary>
        /// List of Ids of persons whose worker has access in this workplace.
        /// </summary>
        List<Link> _id_PersonList = new List<Link>();
        
        /// <summary>
        /// Only bit 1 is interpreted here, through IsDeleted.
        /// </summary>
        int _flags = 0;
        
        /// <summary>
        /// Free slot for caller data.
        /// </summary>
        object _tag;
		/// <summary>
		/// A new workplace counts as changed; setters set this only when a value differs, and only
		/// the Changed setter clears it.
		/// </summary>
		bool _changed = true;

        #endregion Variables

        #region Public properties

        // Id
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
		// Name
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
        // Description
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    _changed = true;
                }
            }
        }
        // List of Ids of persons whose worker has access in this workplace.
        public List<Link> Id_PersonList
        {
            get { return _id_PersonList; }
            // Replaces the list without marking the workplace changed, and accepts null.
            set { _id_PersonList = value; }
        }
		// Flags
		public int Flags
		{
			get { return _flags; }
			set
			{
				if (_flags != value)
				{
					_flags = value;
					_changed = true;
				}
			}
		}
        // Cancelled workplace?
        public bool IsDeleted
        {
            // Read-only; deleting or restoring goes through Flags, which sets Changed when the
            // value differs.
            get { return ((_flags & 1) == 1); }
        }
		// Changed
		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}
		// Tag
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}
		
        #endregion Public properties

		#region Constructor

		public IDAttendantWorkplace()
		{
		}
        /// <summary>
        /// Assigns fields directly, so the workplace stays in its initial changed state.
        /// </summary>
        public IDAttendantWorkplace(int id, string name, string description, int flags)
			: this()
		{
			_id = id;
			_name = name;
            _description = description;
			_flags = flags;
		}
		
        #endregion Constructor

        public string ComboBoxString
        {
            // Same text as ToString, so a combo box shows the description next to the name when
            // one is set.
            get{ return this.ToString(); }
        }

        public override string ToString()
        {
            // A null, empty or whitespace-only description gives the name alone; otherwise, e.g.,
            // name "Desk" and description "North" give "Desk (North)".
            if (String.IsNullOrWhiteSpace(this.Description))
            {
                return this.Name;
            }
            return String.Format("{0} ({1})", this.Name, this.Description);
        }
    }
}
