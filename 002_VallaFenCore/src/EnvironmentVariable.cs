/*
 * Holds a named integer setting with a description, serialized through XmlLoadSave; setters mark
 * Changed only on a real difference, and the constructor writes fields without tracking.
 */
using RALLARIO.XmlLoadSave;
using System;

namespace VallaFen.Core
{
	public class EnvironmentVariable : RALLARIO.XmlLoadSave.XmlLoadSave 	
	{
		/// <summary>
		/// Changed starts true, so OnChanged fires only after something sets it to false and a
		/// later edit sets it true again.
		/// </summary>
		private bool _changed = true; 

		public EnvironmentVariable()
		{
		}

		public event EventHandler OnChanged;
		public bool Changed
		{	get {return _changed;}
			set
			{	if (_changed != value)
				{	_changed = value; 
					if (OnChanged != null)
						if (value == true)
							OnChanged(this, new EventArgs());
				}
			}
		}
		
		private string  _name = string.Empty;
		[XmlSerializable]
		public string Name
		{	get {return _name;}
			set
			{	if (_name != value)
				{	_name = value;
					Changed = true;
				}
			}			
		}

		private int    _value;
		[XmlSerializable]
		public int Value
		{	get {return _value;}
			set
			{	if (_value != value)
				{	_value = value;
					Changed = true;
				}
			}			
		}

		private string _description = string.Empty;
		[XmlSerializable]
		public string Description
		{	get {return _description;}
			set
			{	if (_description != value)
				{	_description = value;
					Changed = true;
				}
			}			
		}

		public EnvironmentVariable(string name,
									int value,
									string description)
									: this()
		{
			_name = name;
			_value = value;
			_description = description;
		}

		public override string ToString()	
		{
			// For name "X", value 5 and description "d" this gives "X = 5 (d)".
			return String.Format("{0} = {1} ({2})", _name, _value.ToString(), _description);
		}

	}
}
