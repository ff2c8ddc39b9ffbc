/*
 * Describes one status: identity, display text, colours stored as six-digit hex strings, bit flags
 * for display and calculation options, an account kind, a term kind and day, month and year
 * limits. Each setter compares before writing and raises Changed only on a difference, and the
 * boolean flag properties write through Flags so they raise it too. The copy constructor, Clone
 * and CopyTo carry every field including Changed, and ForeColor and BackColor turn the hex strings
 * into Color values.
 */
using System;
using System.Drawing;

namespace SolvaTia.Core
{
	/// <summary>
	/// Represents a status.
	/// </summary>
	public class IDStatus : ICloneable
	{
		private int _id;
		private string _name = "";
		private string _description = "";
		private string _shortcut = "";
		/// <summary>
		/// Bits read by the boolean properties below are 0x0002, 0x0004, 0x0008, 0x0010, 0x0020 and
		/// 0x0040; bit 0x0001 is not read here.
		/// </summary>
		private int _flags;
		/// <summary>
		/// Defaults are a black background and white text as RRGGBB; BackColor and ForeColor parse
		/// two hex digits per channel.
		/// </summary>
		private string _backgroundColor = "000000";
		private string _textColor = "FFFFFF";
		private AccountFlag _accountFlags;
		private TermFlag _termFlags;
		private int _limitDay;
		private int _limitMonth;
		private int _limitYear;

		/// <summary>
		/// Starts true, so a new status counts as unsaved until a caller clears it.
		/// </summary>
		private bool _changed = true;

		#region Public Properties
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

		public string Shortcut
		{
			get{ return _shortcut; }
			set
			{
				if (_shortcut != value)
				{
					_shortcut = value;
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

		public string TextColor
		{
			get{ return _textColor; }
			set
			{
				if (_textColor != value)
				{
					_textColor = value;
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

		// Flags
		public bool ShowInSummary
		{
			get{ return (_flags & 0x0002) == 0x0002; }
			// Writes through Flags rather than _flags so that Changed is raised; for example,
			// Flags 0x0004 becomes 0x0006 when this is set. Clearing uses the complement mask, so
			// only this bit drops.
			set
			{
				// The guard skips the write when the bit already matches, leaving Changed
				// untouched.
				if (ShowInSummary != value)
				{
					if (value)
						Flags |= 0x0002;
					else
						Flags &= ~0x0002;
				}
			}
		}
		
		public bool ShowInBrief
		{
			get{ return (_flags & 0x0004) == 0x0004; }
			set
			{
				if (ShowInBrief != value)
				{
					if (value)
						Flags |= 0x0004;
					else
						Flags &= ~0x0004;
				}
			}
		}

		public bool DontUseRoundingOff
		{
			get{ return (_flags & 0x0008) == 0x0008; }
			set
			{
				if (DontUseRoundingOff != value)
				{
					if (value)
						Flags |= 0x0008;
					else
						Flags &= ~0x0008;
				}
			}
		}

		// Do not subtract break time from this status.
		public bool DontUseAddOrSubtract
		{
			get{ return (_flags & 0x0010) == 0x0010; }
			set
			{
				if (DontUseAddOrSubtract != value)
				{
					if (value)
						Flags |= 0x0010;
					else
						Flags &= ~0x0010;
				}
			}
		}

		public bool ShowInSelriVexST
		{
			get{ return (_flags & 0x0020) == 0x0020; }
			set
			{
				if (ShowInSelriVexST != value)
				{
					if (value)
						Flags |= 0x0020;
					else
						Flags &= ~0x0020;
				}
			}
		}

		// Controls, if an employee completes this status (not needed for day long statuses)
		public bool CheckConsecutiveStates
		{
			get{ return (_flags & 0x0040) == 0x0040; }
			set
			{
				if (CheckConsecutiveStates != value)
				{
					if (value)
						Flags |= 0x0040;
					else
						Flags &= ~0x0040;
				}
			}
		}
		
		// Account
		public AccountFlag AccountFlags
		{
			get{ return _accountFlags; }
			set
			{
				if (_accountFlags != value)
				{
					_accountFlags = value;
					_changed = true;
				}
			}
		}

		// Terms
		public TermFlag TermFlags
		{
			get{ return _termFlags; }
			set
			{
				if (_termFlags != value)
				{
					_termFlags = value;
					_changed = true;
				}
			}
		}

		// Setting time limits
		public int LimitDay
		{
			get{ return _limitDay; }
			set
			{
				if (_limitDay != value)
				{
					_limitDay = value;
					_changed = true;
				}
			}
		}

		public int LimitMonth
		{
			get{ return _limitMonth; }
			set
			{
				if (_limitMonth != value)
				{
					_limitMonth = value;
					_changed = true;
				}
			}
		}

		public int LimitYear
		{
			get{ return _limitYear; }
			set
			{
				if (_limitYear != value)
				{
					_limitYear = value;
					_changed = true;
				}
			}
		}

		public bool Changed
		{
			get{ return _changed; }
			set{ _changed = value; }
		}

		#endregion

		public IDStatus()
		{
		}

		/// <summary>
		/// Assigns fields directly, so Changed keeps its initial true.
		/// </summary>
		public IDStatus(int id, string name, string description, string shortcut, int flags, 
			string backgroundColor, string textColor, AccountFlag accountFlags, int limitDay, int limitMonth, int limitYear, TermFlag termFlags)
			: this()
		{
			_id = id;
			_name = name;
			_description = description;
			_shortcut = shortcut;
			_flags = flags;
			_backgroundColor = backgroundColor;
			_textColor = textColor;
			_accountFlags = accountFlags;
			_limitDay = limitDay;
			_limitMonth = limitMonth;
			_limitYear = limitYear;
			_termFlags = termFlags;
		}

		public IDStatus(IDStatus item)
		{
			_id = item.Id;
			_name = item.Name;
			_description = item.Description;
			_shortcut = item.Shortcut;
			_flags = item.Flags;
			_backgroundColor = item.BackgroundColor;
			_textColor = item.TextColor;
			_accountFlags = item.AccountFlags;
			_limitDay = item.LimitDay;
			_limitMonth = item.LimitMonth;
			_limitYear = item.LimitYear;
			_termFlags = item.TermFlags;
			// Copies Changed too, so a copy of a saved status also counts as saved.
			_changed = item.Changed;
		}

		public void CopyTo(IDStatus item)
		{
			item.Id = _id;
			item.Name = _name;
			item.Description = _description;
			item.Shortcut = _shortcut;
			item.Flags = _flags;
			item.BackgroundColor = _backgroundColor;
			item.TextColor = _textColor;
			item.AccountFlags = _accountFlags;
			item.LimitDay = _limitDay;
			item.LimitMonth = _limitMonth;
			item.LimitYear = _limitYear;
			item.TermFlags = _termFlags;
			// Changed must be assigned last: each setter above may raise it on the target, and
			// this line then replaces it with the source's value.
			item.Changed = _changed;
		}

		public override string ToString()
		{
			// Pads the id to three digits: id 7 named Work gives "007 Work"; ids of 1000 or more
			// print all their digits.
			return _id.ToString("000") + " " + _name;
		}

		#region ICloneable Members

		public object Clone()
		{
			return new IDStatus(this);
		}

		#endregion

		/// <summary>
		/// The color of the status text.
		/// </summary>
		public Color ForeColor
		{
			get 
			{
				// Reads channels from positions 0, 2 and 4 as hex; for example, "FF8000" gives red
				// 255, green 128, blue 0 with full alpha. A string under six characters throws
				// ArgumentOutOfRangeException, and non-hex digits throw FormatException.
				return Color.FromArgb(int.Parse(_textColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_textColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_textColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
			}
		}
		
		/// <summary>
		/// The background status color.
		/// </summary>
		public Color BackColor
		{
			get 
			{
				// Same parsing as ForeColor, applied to the background string.
				return Color.FromArgb(int.Parse(_backgroundColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_backgroundColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
					int.Parse(_backgroundColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
			}
		}
	
		/// <summary>
		/// The AccountFlags setter stores and compares these as whole numbers; nothing here
		/// combines them as bits.
		/// </summary>
		public enum AccountFlag
		{
			None = 0,
			Fund = 1,
			Cto = 2,
			FundWD = 3,
			Holiday = 4,
			HolidayWD = 5,
		}

		public enum TermFlag
		{
			Other = 0,	// The status without a special meaning.
			DayLongImmediately = 1,		// An immediate (without pressing confirm button) day long status. E.g. day off, sick day off, holiday, CTO
			DayLong = 2,		// A day long status. E.g. evening at home :-), Unemployment
			Short = 3,		// Work within a working day
			Exit = 4,		// An exit
			Entry = 5,		// An entry
			/// <summary>
			/// ptt_start and ptt_end share values 1 and 2 with DayLongImmediately and DayLong, so a
			/// stored value cannot tell an alias from the original name.
			/// </summary>
			ptt_start = DayLongImmediately,
			ptt_end = DayLong,
		}
	}
}
