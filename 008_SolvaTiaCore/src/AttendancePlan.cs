using System;
using System.Xml;
using System.Collections.Generic;

namespace SolvaTia.Core 
{
	public class AttendancePlan 
	{
		#region vars
		/// <summary>
		/// FK (soft) nejen pro tiskovou historii.
		/// ty jsou navazany s tabulkou TPerson
		/// </summary>
		private int _idPerson;
		/// <summary>
		/// Plan jsou byty, kazdy reprezentuje skupinu planova ho dne.
		/// Ten je na indexu tak ze den x (x=1..31) je na indexu x-1 
		/// protoze 1D pole pocitanezacina indexem 0
		/// </summary>
		private byte[] _plan = new Byte[31];
		private int _month;
		private int _year;
		private string _name = "";
		#endregion // vars
		#region Properties
		public int IdPerson 
		{
			get { return _idPerson; } 
			set
			{
				if (_idPerson != value)
				{
					_changed = true;
					_idPerson = value;
				}
			}
		}
		public int Month
		{
			get { return _month; } 
			set
			{
				if (_month != value)
				{
					_changed = true;
					_month = value;
				}
			}
		}
		public int Year
		{
			get { return _year; } 
			set
			{
				if (_year != value)
				{
					_changed = true;
					_year = value;
				}
			}
		}
		/// <summary>
		/// Plan jsou byty, kazdy reprezentuje skupinu planova ho dne.
		/// Ten je na indexu tak ze den x (x=1..31) je na indexu x-1 
		/// protoze 1D pole pocitanezacina indexem 0
		/// </summary>
		public byte[] Plan
		{
			get { return _plan; }
			set
			{
				// Copies element by element into the existing 31-byte array; the value must hold
				// at least that many bytes, and extra bytes are ignored.
				for (int i = 0; i < _plan.Length; i++)
				{
					if (_plan[i] != value[i])
					{
						_plan[i] = value[i];
						_changed = true;
					}
				}
			}
		}
		public AttendancePlanStatus this[int index]
		{
			// Index is zero-based, so day 1 is index 0; values outside 0..30 throw.
			get	{ return (AttendancePlanStatus) _plan[index]; }
			set
			{
				// The byte is compared with the enum as an int, so only a real change sets
				// Changed.
				if (_plan[index] != (int)value)
				{
					_changed = true;
					_plan[index] = (byte)value;
				}
			}
		}
		public string Name
		{
			get { return _name; } 
			set
			{
				if (_name != value)
				{
					_changed = true;
					_name = value;
				}
			}
		}
		private int _flags;
		public int Flags
		{
			get { return _flags; } 
			set
			{
				if (_flags != value)
				{
					_changed = true;
					_flags = value;
				}
			}
		}
		/// <summary>
		/// Starts true, including after construction or loading, until the caller clears it.
		/// </summary>
		private bool _changed = true;
		public bool Changed
		{
			get { return _changed; }
			set
			{
				_changed = value;
			}
		}	
		#endregion // Properties
		#region Constructor
		public AttendancePlan(){}
		public AttendancePlan(int idPerson, int month, int year, 
		                      string name, byte[] plan, int flags)
		{
			_idPerson = idPerson;
			_month = month;
			_year = year;
			_name = name;
			// The caller's array is kept, not copied, so later changes to it change this plan and
			// skip Changed; its length also sets what LoadFromXml and the Plan setter expect.
			_plan = plan;
			_flags = flags;
		}		
		#endregion // Constructor
		#region Xml stuff

		  /// <summary>
		  /// Save object to XML. 
		  /// </summary>
		  /// <param name="doc">Input XmlDocument</param>
		  /// <returns>Xml Node</returns>
		  public System.Xml.XmlElement SaveToXml ( System.Xml.XmlDocument doc )
		  {
		    System.Xml.XmlElement ret = doc.CreateElement("AttendancePlan");
		    ret.SetAttribute("Name", _name);
		    ret.SetAttribute("Flags", _flags.ToString());
		    ret.SetAttribute("Month", _month.ToString());
		    ret.SetAttribute("Year", _year.ToString());
		    // The day plan is written as one Base64 text node; LoadFromXml reads it back from
		    // InnerText.
		    ret.AppendChild(doc.CreateTextNode(Convert.ToBase64String(_plan)));
		    return ret;
		  }
		  
		  /// <summary>
		  /// Load object from Xml.
		  /// </summary>
		  /// <param name="xmlIn">Node containing object data.</param>
		  public void LoadFromXml ( XmlNode xmlIn )
		  {
		    XmlAttributeCollection attribs = xmlIn.Attributes;
		    // Missing attributes leave the current values; present ones must parse as int or
		    // Int32.Parse throws.
		    if (attribs["Name"] != null)
		      _name = attribs["Name"].Value;
		    if (attribs["Flags"] != null)
		      _flags = Int32.Parse( attribs["Flags"].Value );
		    if (attribs["Month"] != null)
		      _month = Int32.Parse( attribs["Month"].Value );
		    if (attribs["Year"] != null)
		      _year = Int32.Parse( attribs["Year"].Value );

				//Base64
				byte[] buf = null;
				// Invalid Base64 throws after the attributes above have already been applied.
				buf = Convert.FromBase64String(xmlIn.InnerText);
				
				// Only a buffer of exactly the plan's length is accepted, 31 bytes for the default
				// array. Loading never sets Changed.
				if(buf.Length == _plan.Length)
					buf.CopyTo(_plan, 0);
				else
					throw new ArgumentOutOfRangeException("AttendancePlan");
		  }		
		#endregion // Xml Stuff

		public enum AttendancePlanFlag
		{
			Use = 1
		}
	}
}
