/*
 * Holds a time account: id, name, description, foreground and background colours as RRGGBB hex
 * strings, and flags, with a Changed flag raised only when a setter sees a new value. The colour
 * properties map between those strings and Color in both directions. TimeSets and
 * AssignedStatusesId are public data outside that tracking, and CompareTo orders accounts by
 * object hash code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SolvaTia.Core
{
	/// <summary>
	/// Data reprezentujuca casovy ucet pre undefined statusy. Od 1.10.2007 nemenny.
	/// </summary>
	public class IDTimeAccount : IComparable
	{
		private int _id;
		private string _name = string.Empty;
		private string _description = string.Empty;
		private string _foregroundColor = "000000";
		private string _backgroundColor = "FFFFFF";
		private int _flags;

		/// <summary>
		/// Borrowed.
		/// </summary>
		public TimeSpan[] TimeSets = new TimeSpan[] {TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero};

		/// <summary>
		/// Changes inside TimeSets, a three-slot array starting at zero, or to AssignedStatusesId,
		/// which starts null, never raise this flag.
		/// </summary>
		public bool Changed
		{
			get{ return _changed; }
			set{ _changed = value; }
		}

		public int Id
		{
			get{ return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					_changed = true;
				}
			}
		}

		public string Name
		{
			get{ return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					_changed = true;
				}
			}
		}

		public string Description
		{
			get{ return _description; }
			set
			{
				if (_description != value)
				{
					_description = value;
					_changed = true;
				}
			}
		}

		public string ForegroundColor
		{
			get{ return _foregroundColor; }
			set
			{
				if (_foregroundColor != value)
				{
					_foregroundColor = value;
					_changed = true;
				}
			}
		}

		public Color ForeColor
		{
			get 
			{
				return Color.FromArgb(int.Parse(_foregroundColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_foregroundColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_foregroundColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
			}

			set
			{
				// Drops alpha and writes each channel as two uppercase hex digits; for example,
				// red 255, green 128, blue 0 gives "FF8000". The string comparison is
				// case-sensitive, so a stored "ff8000" counts as changed when the same colour is
				// set.
				string foregroundColor = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");

				if (foregroundColor != _foregroundColor)
				{
					_foregroundColor = foregroundColor;
					_changed = true;
				}
			}
		}

		public string BackgroundColor
		{
			get{ return _backgroundColor; }
			set
			{
				if (_backgroundColor != value)
				{
					_backgroundColor = value;
					_changed = true;
				}
			}
		}

		public Color BackColor
		{
			get 
			{
				return Color.FromArgb(int.Parse(_backgroundColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_backgroundColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_backgroundColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
			}

			set
			{
				// Same conversion and comparison as the ForeColor setter.
				string backgroundColor = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");

				if (backgroundColor != _backgroundColor)
				{
					_backgroundColor = backgroundColor;
					_changed = true;
				}
			}
		}

		public int Flags
		{
			get{ return _flags; }
			set
			{
				if (_flags != value)
				{
					_flags = value;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// List of IDs stored as integers.
		/// </summary>
		public List<int> AssignedStatusesId { get; set; }


		/// <summary>
		/// Priznak, ci existuju nejake zmeny oproti DB.
		/// </summary>
		private bool _changed = true;

		public IDTimeAccount()
		{
		}

		/// <summary>
		/// Leaves AssignedStatusesId null and Changed at its initial true.
		/// </summary>
		public IDTimeAccount(int id, string name, string description, 
			string foregroundColor, string backgroundColor, int flags)
			: this()
		{
			_id = id;
			_name = name;
			_description = description;
			_foregroundColor = foregroundColor;
			_backgroundColor = backgroundColor;
			_flags = flags;
		}

		/// <summary>
		/// Returns -1 for null or any other type. Otherwise it compares hash codes in reverse, and
		/// since GetHashCode is not overridden, the order depends on object identity, not on the
		/// fields.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is IDTimeAccount))
				return -1;
			return ((IDTimeAccount) obj).GetHashCode().CompareTo(this.GetHashCode());
		}
	}
}
