using System;

namespace SolvaTia.Core
{
	/// <summary>
	/// Summary description for BreakRule.
	/// </summary>
	public class BreakRule : IComparable
	{
		/// <summary>
		/// Rule that pairs an original status with an attached break status, each with its own
		/// length. Every setter marks the rule changed only when the value really differs.
		/// </summary>
		private int _id;
		private int _idDStatus1;
		private int _idDStatus2;
		private int _length1;
		private int _length2;
		private int _flags;
		private int _order;

		/// <summary>
		/// Priznak, ci existuju nejake zmeny oproti DB.
		/// </summary>
		private bool _changed = true;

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

		/// <summary>
		/// ID stavu d, ktory je povodny.
		/// </summary>
		public int IDStatus1
		{
			get{ return _idDStatus1; }
			set
			{
				if (_idDStatus1 != value)
				{
					_idDStatus1 = value;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// ID stavu d, ktory je pridruzeny.
		/// </summary>
		public int IDStatus2
		{
			get{ return _idDStatus2; }
			set
			{
				if (_idDStatus2 != value)
				{
					_idDStatus2 = value;
					_changed = true;
				}
			}
		}
	
		/// <summary>
		/// Dlzka stavu 1, ktora je povodna.
		/// </summary>
		public int Length1
		{
			get{ return _length1; }
			set
			{
				if (_length1 != value)
				{
					_length1 = value;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// Dlzka stavu 2, ktora je pridruzena.
		/// </summary>
		public int Length2
		{
			get{ return _length2; }
			set
			{
				if (_length2 != value)
				{
					_length2 = value;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// Dlzka stavu 2, ktora je pridruzena.
		/// </summary>
		public TimeSpan TSLength2
		{
			// Length2 is taken as minutes; for example, 30 gives a span of 0:30:00.
			get { return new TimeSpan(0, 0, _length2, 0, 0); }
		}

		/// <summary>
		/// Priznaky prestavky.
		/// </summary>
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
		/// Vynuti skumat v suvisiacich prestavkach aj cas predchadzajuci, naplni cas od zaciatku.
		/// </summary>
		public bool Cumulative
		{
			// Bit 0x0002 of Flags; the bit helpers share the same changed marker as the raw Flags
			// setter.
			get{ return (_flags & 0x0002) == 0x0002; }
			set
			{
				if (value != Cumulative)
				{
					if (value) 
						_flags |= 0x0002;
					else
						_flags &= ~0x0002;
					_changed = true;
				}			
			}
		}

		/// <summary>
		/// Prestavku nepridava, ak uz nejaky dany stav existuje.
		/// </summary>
		public bool OnlyIfNotExists
		{
			// Bit 0x0004 of Flags.
			get{ return (_flags & 0x0004) == 0x0004; }
			set
			{
				if (value != OnlyIfNotExists)
				{
					if (value)
						_flags |= 0x0004;
					else
						_flags &= ~0x0004;
					_changed = true;
				}
			}
		}

		public bool HardBreak
		{
			// Bit 0x0008 of Flags.
			get{ return (_flags & 0x0008) == 0x0008; }
			set
			{
				if (value != HardBreak)
				{
					if (value)
						_flags |= 0x0008;
					else
						_flags &= ~0x0008;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// Aj ked je HardBreak, ak je prestavka typu work, kontroluje, ci je vlozena prestavka
		/// v case 8 - 18 hod.
		/// </summary>
		public bool WorkBreak
		{
			// Bit 0x0010 of Flags.
			get{ return (_flags & 0x0010) == 0x0010; }
			set
			{
				if (value != WorkBreak)
				{
					if (value)
						_flags |= 0x0010;
					else
						_flags &= ~0x0010;
					_changed = true;
				}
			}
		}

		/// <summary>
		/// Vynuti kontrolĝĄu minimĂło dĂżlka pre rozĹ¤ÄäĹ¤ujĂşci sa stav z prestavky od zaÄĹ¤iatku.
		/// </summary>
		public bool CheckMinLength
		{
			// Bit 0x0020 of Flags.
			get{ return (_flags & 0x0020) == 0x0020; }
			set
			{
				if (value != CheckMinLength)
				{
					if (value)
						_flags |= 0x0020;
					else
						_flags &= ~0x0020;
					_changed = true;
				}
			}
		}

		public bool Changed
		{
			get{ return _changed; }
			set{ _changed = value; }
		}

		private string _name = string.Empty;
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

		/// <summary>
		/// Poradie zoradenia.
		/// </summary>
		public int Order
		{
			get{ return _order; }
			set
			{
				if (_order != value)
				{
					_order = value;
					_changed = true;
				}
			}
		}

		public BreakRule()
		{
		}

		/// <summary>
		/// Fields are assigned directly, so the changed flag keeps its initial true value.
		/// </summary>
		public BreakRule(int id, string name, int idStatus1, int length1, int idStatus2, int length2, 
			int flags, int order)
		{
			_id = id;
			_idDStatus1 = idStatus1;
			_length1 = length1;
			_idDStatus2 = idStatus2;
			_length2 = length2;
			_flags = flags;
			_name = name;
			_order = order;
		}

		public int CompareTo(object obj)
		{
			// Orders by Order ascending. The subtraction can overflow for extreme Order values,
			// and obj must be a BreakRule.
			return this.Order - (obj as BreakRule).Order;
		}
	}
}
