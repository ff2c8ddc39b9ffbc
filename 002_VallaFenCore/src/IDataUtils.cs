/*
 * Holds access cards and access groups, each with a typed CollectionBase list. An IDAccessGroup
 * keeps identity fields and a fixed 64-byte rights table. Any setter call that alters a value sets
 * its Changed flag, which starts true and is only cleared through the Changed setter. Groups are
 * ordered field by field through Compare. A group saves itself as an AccessGroup XML element with
 * its rights as Base64 text and is rebuilt through its XmlNode constructor.
 * IDAccessGroupCollection reads and writes an AccessGroupCollection element through those group
 * methods, and adds lookups by Id and an in-place sort by Number.
 */
using System;
using System.Xml;
using System.Collections;


namespace VallaFen.Core
{
	/// <summary>
	/// Karta
	/// </summary>
	public class IDAccessCard
	{
		/// <summary>
		/// Group number of the card; it starts at 0 and no range is enforced here.
		/// </summary>
		private byte _group;
		/// <summary>
		/// Each card starts with its own new IDCardCode, so default-built cards never share a code
		/// object; the Code setter can replace it with any instance, null included.
		/// </summary>
		private IDCardCode _code = new IDCardCode();
		/// <summary>
		/// Every new card starts with the same preset PIN until PIN is assigned.
		/// </summary>
		private string _pin="1234";

		public IDAccessCard()
		{
		}
		/// <summary>
		/// Kód karty
		/// </summary>
		public IDCardCode Code
		{
			get{return _code;}
			set{_code=value;}
		}

		/// <summary>
		/// PIN
		/// </summary>
		public string PIN
		{
			get{return _pin;}
			set{_pin=value;}
		}

		/// <summary>
		/// Číslo skupiny
		/// </summary>
		public byte GroupNumber
		{
			get{return _group;}
			set{_group=value;}
		}
	}

	public class IDAccessCardCollection:CollectionBase
	{
		public IDAccessCardCollection():base()
		{
		}

		public int Add(IDAccessCard item)
		{
			this.List.Add(item);
			// IndexOf finds the first matching position, so adding a card that is already listed
			// returns its earlier index rather than the new last slot.
			return this.IndexOf(item);
		}
		public void Remove(IDAccessCard item)
		{
			this.List.Remove(item);
			return;
		}
		public void Remove(int index)
		{
			// Removal goes by value: the entry at index is fetched and its first occurrence
			// removed, which is an earlier slot when the same card appears twice; an index out of
			// range throws ArgumentOutOfRangeException.
			this.List.Remove(this.List[index]);
			return;
		}
		public bool Contains(IDAccessCard item)
		{
			return this.List.Contains(item);
		}
		public IDAccessCard this[int index]
		{
			get
			{
				return this.List[index] as IDAccessCard;
			}
		}
		public int IndexOf(IDAccessCard item)
		{
			return this.List.IndexOf(item);
		}
	}

	/// <summary>
	/// Přístupová skupina
	/// </summary>
	public class IDAccessGroup:IComparer
	{
		/// <summary>
		/// Message passed to ArgumentException when Compare gets an argument that is not an
		/// IDAccessGroup.
		/// </summary>
		public static string rsErrorNoCompareAcessGroup="Porovnání lze provést jen mezi instancemi třídy 'IDAccessGroup'.";
		#region Parameters
		
		int _id;
		int _hwController;
		string _name="";
		byte _number=1;
		byte _ezsUser=1;
		/// <summary>
		/// The table is always 64 bytes; constructors and LoadFromXml copy into this array instead
		/// of replacing it, so Rights returns the same live array, and writes made through it do
		/// not set Changed.
		/// </summary>
		byte[] _rights = new byte[64];
		private bool _changed=true;
		#endregion //Parameters

		#region Constructor
		public IDAccessGroup()
		{
			for (int i = 0; i<64;i++)
			{
				_rights[i]=0;
			}
		}
		public IDAccessGroup(
			int id, 
			int hwController, 
			string name,
			byte number, 
			byte ezsUser, 
			byte[] rights):this()
		{
			_id = id;
			_hwController = hwController;
			_name = name;
			_number = number;
			_ezsUser = ezsUser;
			// Fills _rights from index 0: a shorter array leaves the remaining bytes zero, a
			// longer one makes CopyTo throw ArgumentException, and null throws
			// NullReferenceException.
			rights.CopyTo(_rights, 0);

		}

		/// <summary>
		/// The rights table is zeroed by this() first, so a node without an AccessRights child
		/// yields a group with no rights set.
		/// </summary>
		public IDAccessGroup(XmlNode node):this()
		{
			LoadFromXml(node);
		}
		#endregion //Constructor

		#region Pulic properties 
		/// <summary>
		/// Index must be 0 to 63; a write marks the group changed only when the byte differs.
		/// </summary>
		public byte this[int Index]
		{
			get{return _rights[Index];}
			set{
				if (_rights[Index]!=value)
				{
					_rights[Index]=value;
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
		public byte Number
		{
			get{return _number;}
			set
			{
				if (_number!=value)
				{
					_number=value;
					_changed=true;
				}
			}
		}
		public int HWController
		{
			get{return _hwController;}
			set
			{
				if (_hwController!=value)
				{
					_hwController=value;
					_changed=true;
				}
			}
		}
		public byte EZSUser
		{
			get{return _ezsUser;}
			set
			{
				if (_ezsUser!=value)
				{
					_ezsUser=value;
					_changed=true;
				}
			}
		}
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
		public bool Changed
		{
			get{return _changed;}
			set{_changed=value;}
		}
		public byte[] Rights
		{
			get{return _rights;}
		}
		#endregion //Public properties

		#region public methods
		/// <summary>
		/// The number is padded to three digits, e.g. number 7 and name "Gate" give "007 - Gate".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} - {1}", _number.ToString("000"), _name);
		}

		/// <summary>
		/// The class declares only IComparer; this method compares the group with value by passing
		/// both to Compare.
		/// </summary>
		public int CompareTo(object value)
		{
			return Compare(this, value);
		}
		/// <summary>
		/// Order is Id, Number, EZSUser, HWController, Name by string.Compare, then rights bytes by
		/// index; each step returns the raw difference, e.g. Ids 5 and 3 give 2, and 0 means all
		/// fields and all 64 bytes match.
		/// </summary>
		public int Compare(object x, object y)
		{
			if (!(x is IDAccessGroup))
				throw new ArgumentException(rsErrorNoCompareAcessGroup,"x");
			if (!(y is IDAccessGroup))
				throw new ArgumentException(rsErrorNoCompareAcessGroup,"y");


			int result = ((x as IDAccessGroup).Id - (y as IDAccessGroup).Id);
			if (result!=0)
				return result;

			result = ((x as IDAccessGroup).Number - (y as IDAccessGroup).Number);
			if (result!=0)
				return result;

			result = ((x as IDAccessGroup).EZSUser - (y as IDAccessGroup).EZSUser);
			if (result!=0)
				return result;

			result = ((x as IDAccessGroup).HWController - (y as IDAccessGroup).HWController);
			if (result!=0)
				return result;

			result = string.Compare((x as IDAccessGroup).Name, (y as IDAccessGroup).Name);
			if (result!=0)
				return result;

			for (int i=0; i<(x as IDAccessGroup).Rights.Length; i++)
			{
				result = ((x as IDAccessGroup).Rights[i] - (y as IDAccessGroup).Rights[i]);
				if (result!=0)
					return result;
			}


			return 0;
		}

		#endregion

		#region Save,Load,XML
		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement nodeAccessGroup = doc.CreateElement("AccessGroup");

			nodeAccessGroup.SetAttribute("ID", _id.ToString());
			nodeAccessGroup.SetAttribute("Name", _name);
			nodeAccessGroup.SetAttribute("Number", _number.ToString());
			nodeAccessGroup.SetAttribute("UserCode", _ezsUser.ToString());
			nodeAccessGroup.SetAttribute("ControllerHardwareAddress", _hwController.ToString());

			XmlNode nodeRights = doc.CreateElement("AccessRights");
			nodeAccessGroup.AppendChild(nodeRights);
			// The right settings are stored in the Base64 representation
			nodeRights.AppendChild(doc.CreateTextNode(Convert.ToBase64String(_rights)));
			return nodeAccessGroup;
		}

		public void LoadFromXml(XmlNode xmlIn)
		{
            try
            {
                XmlAttributeCollection theAttributes = xmlIn.Attributes;
                // A missing attribute makes the indexer return null and ends in
                // NullReferenceException, while text that Parse rejects or that exceeds a byte
                // throws; all of these are caught below.
                _id = int.Parse(theAttributes["ID"].Value);
                _name = theAttributes["Name"].Value;
                _number = byte.Parse(theAttributes["Number"].Value);
                _ezsUser = byte.Parse(theAttributes["UserCode"].Value);
                _hwController = int.Parse(theAttributes["ControllerHardwareAddress"].Value);
                // read rest of the node
                XmlNodeList nodeList = xmlIn.ChildNodes;

                foreach (XmlNode innerNode in nodeList)
                {
                    // Only children named AccessRights are read; if several exist, each is decoded
                    // in turn and the last one leaves its bytes in _rights.
                    if (innerNode.Name == "AccessRights")
                    {
                        // only the Base64-encoded string is to be read
                        byte[] rights = null;
                        rights = Convert.FromBase64String(innerNode.InnerText);

                        // Decoded rights must be exactly 64 bytes, the length SaveToXml writes;
                        // any other length is rejected instead of being partly copied.
                        if (rights.Length == _rights.Length)
                        {
                            rights.CopyTo(_rights, 0);
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("AccessRights");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, the length check included, reaches the caller as a plain
                // Exception with only the original message, and fields parsed before the failure
                // keep their new values.
                throw new Exception(ex.Message);
            }
        }

		#endregion
	}

	/// <summary>
	/// Kolekce přístupových skupin
	/// </summary>
	public class IDAccessGroupCollection:CollectionBase
	{
		/// <summary>
		/// Highest access-group number, as many as a module's offline rights hold (IDOfflineAccess.Rights, 128 bytes).
		/// </summary>
		public const int MAX_GROUP = 128;

		public IDAccessGroupCollection():base()
		{
		}
		/// <summary>
		/// Free slot for caller data; it is not written to XML.
		/// </summary>
		object _tag;
		public object Tag
		{
			get{return _tag;}
			set{_tag=value;}
		}
		public int Add(IDAccessGroup item)
		{
			this.List.Add(item);
			return this.IndexOf(item);
		}

		public void Remove(IDAccessGroup item)
		{
			this.List.Remove(item);
		}
		public void Remove(int index)
		{
			this.List.Remove(this.List[index]);
		}

		public bool Contains(IDAccessGroup item)
		{
			return this.List.Contains(item);
		}
		/// <summary>
		/// Matches by Id alone, not by reference or other fields, returning the first stored group
		/// with that Id or null.
		/// </summary>
		public IDAccessGroup ContainsGroup(IDAccessGroup item)
		{
			return ContainsGroupId(item.Id);
		}
		public IDAccessGroup ContainsGroupId(int id)
		{
			foreach (IDAccessGroup group in List)
			{
				if (group.Id==id)
					return group;
			}
			return null;
		}
		/// <summary>
		/// Returns the position of the first group with the given Id, or -1 when none matches.
		/// </summary>
		public int IDAccessGroup(int id)
		{
			for(int i=0; i < Count; i++)
			{
				if((List[i] as IDAccessGroup).Id==id)
					return i;
			}
			return -1;
		}
		public IDAccessGroup this[int index]
		{
			get
			{
				return this.List[index] as IDAccessGroup;
			}
		}
		public int IndexOf(IDAccessGroup item)
		{
			return this.List.IndexOf(item);
		}
		private class NumberSortHelper:IComparer
		{
			public int Compare(object x, object y)
			{
				return ((IDAccessGroup)x).Number.CompareTo(((IDAccessGroup)y).Number);
			}
		}
		/// <summary>
		/// Sorts InnerList directly, so CollectionBase's change hooks are not invoked;
		/// ArrayList.Sort is not stable, so groups sharing a Number may change their relative
		/// order.
		/// </summary>
		public void SortByNumber()
		{
			IComparer comparer = new NumberSortHelper();
			this.InnerList.Sort(comparer);
		}
		#region Save,Load,XML
		/// <summary>
		/// Children follow the current list order, one AccessGroup element per group.
		/// </summary>
		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement nodeMain = doc.CreateElement("AccessGroupCollection");

			foreach (IDAccessGroup accessGroup in List)
			{
				nodeMain.AppendChild(accessGroup.SaveToXml(doc));
			}
			return nodeMain;
		}

		public void LoadFromXml(XmlNode xmlIn)
		{
			// Appends to whatever the collection already holds, without clearing it or checking
			// for duplicate Ids; other child names are skipped, and a malformed group throws out
			// of the loop with earlier groups already added.
			foreach (XmlNode innerNode in xmlIn.ChildNodes)
			{
				if (innerNode.Name == "AccessGroup")
				{
					Add(new IDAccessGroup(innerNode));
				}
			}
		}
		#endregion

	}
}
