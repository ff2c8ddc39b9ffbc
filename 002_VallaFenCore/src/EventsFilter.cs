/*
 * Defines a saved events filter and a typed list of such filters. Each EventsFilterItem
 * round-trips its seven fields as attributes of an EventsFilterItem element and turns its active
 * fields into an SQL condition on the Archiv table. EventsFilterItemCollection writes a parent
 * element holding one child per item and reads those children back into new items.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace VallaFen.Core
{
	public class EventsFilterItem
	{

		private string _name = "";
		public string Name
		{	get{return _name;}
			set {_name = value;}
		}

		private int _idPerson = -1;
		public int IDPerson
		{	get{return _idPerson;}
			set {_idPerson = value;}
		}

		/// <summary>
		/// -0xff, that is -255, passes none of the tests in ToSqlCondition, so a new item adds no
		/// controller or module filter.
		/// </summary>
		private int _controllerAddress = -0xff;
		public int ControllerAddress
		{	get{return _controllerAddress;}
			set {_controllerAddress = value;}
		}

		private int _moduleAddress = -0xff;
		public int ModuleAddress
		{	get{return _moduleAddress;}
			set {_moduleAddress = value;}
		}

		private int _eventID = -1;
		public int EventID
		{	get{return _eventID;}
			set {_eventID = value;}
		}

		private string _cardCode = "";
		public string CardCode
		{	get{return _cardCode;}
			set {_cardCode = value;}
		}

		private bool _enabled = true;
		public bool Enabled
		{	get{return _enabled;}
			set {_enabled = value;}
		}
		public EventsFilterItem()
		{
		}

		public EventsFilterItem(XmlNode xmlIn)
		{
			LoadFromXml(xmlIn);
		}

		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement("EventsFilterItem");
			e.SetAttribute("EventID", _eventID.ToString());
			e.SetAttribute("IDPerson", _idPerson.ToString());
			e.SetAttribute("ControllerAddress", _controllerAddress.ToString());
			e.SetAttribute("ModuleAddress", _moduleAddress.ToString());
			e.SetAttribute("Name", _name);
			e.SetAttribute("CardCode", _cardCode);
			e.SetAttribute("Enabled", _enabled.ToString());
			return e;
		}

		public void LoadFromXml(XmlNode xmlIn)
		{
			// Every attribute must be present and parseable: a missing one makes attr[...] null
			// and the .Value read throws, and bad numbers or booleans throw from Parse.
			XmlAttributeCollection attr = xmlIn.Attributes;
			_eventID = int.Parse(attr["EventID"].Value);
			_idPerson = int.Parse(attr["IDPerson"].Value);
			_controllerAddress = int.Parse(attr["ControllerAddress"].Value);
			_moduleAddress = int.Parse(attr["ModuleAddress"].Value);
			_name = attr["Name"].Value;
			_cardCode = attr["CardCode"].Value;
			_enabled = bool.Parse(attr["Enabled"].Value);
		}

		public string ToSqlCondition()
		{
			// Each active field adds one test, joined with " and ", and an item left at its
			// defaults returns an empty string. IDPerson and ControllerAddress count only above
			// zero; EventID counts from zero up.
			string s = "";
			if (_idPerson > 0)
			{
				s = "Archiv.ID_Osoba = " + _idPerson.ToString();
			}

			if (_controllerAddress > 0)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.HWRidiciModul = " + _controllerAddress.ToString();
			}

			// Module codes: zero or more filters one address; -1 selects 1 through 64, -2 selects
			// 71 through 78, -3 selects 101 through 108, and -4 selects address 0. Other negatives
			// add nothing.
			if (_moduleAddress >= 0)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.HWSitovyModul = " + _moduleAddress.ToString();
			}
			else if (_moduleAddress == -1)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.HWSitovyModul > 0 and  Archiv.HWSitovyModul < 65";
			}
			else if (_moduleAddress == -2)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.HWSitovyModul > 70 and  Archiv.HWSitovyModul < 79";
			}
			else if (_moduleAddress == -3)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.HWSitovyModul > 100 and  Archiv.HWSitovyModul < 109";
			}
			else if (_moduleAddress == -4)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.HWSitovyModul = 0";
			}
			

			if (_eventID > -1)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				s += "Archiv.KodUdalosti = " + _eventID.ToString();
			}

			if (_cardCode.Length > 0)
			{
				if (s.Length > 0)
				{
					s += " and ";
				}
				// The card code is left-padded with '0' to 16 characters and upper-cased, so "1a"
				// becomes "000000000000001A". Single quotes are doubled because the value is
				// placed inside the quoted SQL literal.
				s += "Archiv.KodKarty = '" + _cardCode.PadLeft(16, '0').ToUpper().Replace("'", "''") + "'";
			}

			return s;
		}

		public override string ToString()
		{
			return _name;
		}
	}


	public class EventsFilterItemCollection: System.Collections.CollectionBase
	{
		public EventsFilterItemCollection()
		{
		}

		#region Collection math

		public int Add(EventsFilterItem item)
		{
			// Returns IndexOf, which finds the first equal entry, so adding an item that is
			// already in the list reports its earlier index.
			this.List.Add(item);
			return this.IndexOf(item);
		}

		public void Remove(EventsFilterItem item)
		{
			this.List.Remove(item);
		}
		public void Remove(int index)
		{
			// Removes by value, so the first entry equal to the one at index is the one taken out.
			this.List.Remove(this.List[index]);
		}
		public bool Contains(EventsFilterItem item)
		{
			return List.Contains(item);
		}

		public EventsFilterItem this[int index]
		{ 
			get
			{
				return List[index] as EventsFilterItem;
			}
		}

		public int IndexOf(EventsFilterItem item)
		{
			return List.IndexOf(item);
		}
		#endregion

		#region 

		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement myElement = doc.CreateElement("EventsFilterItemCollection");
			
		
			foreach (EventsFilterItem item in this.List)
			{
				myElement.AppendChild(item.SaveToXml(doc));
				
			}

			return myElement;
		}


		public void LoadFromXml(XmlNode xmlIn)
		{
			// Appends to whatever the collection already holds, and skips child nodes with other
			// names.
			foreach (XmlNode childNode in xmlIn.ChildNodes)
			{
			
				if (childNode.Name == "EventsFilterItem")
				{
					Add(new EventsFilterItem(childNode));
				}
			}		
		}

		#endregion

	}



}
