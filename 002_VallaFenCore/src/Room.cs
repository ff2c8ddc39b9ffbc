/*
 * Describes a room with change tracking and packs several switches into one Flags integer: bit 0x1
 * is Deleted, 0x2 PresenceStatusExport, 0x4 DisplayOnWeb, and bits 0x8 and 0x10 together encode
 * SumType. The boolean and SumType setters go through the Flags property, so any real change also
 * sets Changed. The area and person id lists and Tag are plain containers that are not
 * change-tracked.
 */
using System;
using System.Collections.Generic;
using RALLARIO.Winform.Utils;

namespace VallaFen.Core
{
	/// <summary>
	/// Reprezentuje objekt Area.
	/// </summary>
	public class Room
	{
		private int _id;
		private string _name = string.Empty;
		private string _description = string.Empty;
		/// <summary>
		/// The default value sets only bit 0x10, so a new room reports SumType Residents.
		/// </summary>
		private int _flags = 0x00000010;
		private object _tag = null;

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}
		private bool _changed = true;


		public enum SumTypes
		{
			AssignedUsersOnly = 0,
			Residents,
			Visitors,
			Both
		}

		private List<int> _areasId = new List<int>();
		private List<int> _personsId = new List<int>();

		public Room()
		{
		}

		public Room(int id,
			string name,
			string description,
			int flags)
			: this()
		{
			_id = id;
			_name = name;
			_description = description;
			_flags = flags;
		}

		/// <summary>
		/// Prints flags as eight hex digits. For example, id 5, name A, description B and flags
		/// 0x10 give "5, A, B, 0x00000010".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, {1}, {2}, 0x{3}", 
				_id, _name, _description, _flags.ToString("X8"));
		}

		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				if (_id != value)
				{
					_id = value;
					_changed = true;
				}
			}
		}

		[Importable("rsiRoomName", true, false)]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					_name = value;
					_changed = true;
				}
			}
		}

		[Importable("rsiRoomDescription", false, true)]
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				if (_description != value)
				{
					_description = value;
					_changed = true;
				}
			}
		}

		// Pozor! Pro AssignedUsersOnly už flag není.
		public int Flags
		{
			get
			{
				return _flags;
			}
			set
			{
				if (_flags != value)
				{
					_flags = value;
					_changed = true;
				}
			}
		}

		public bool Deleted
		{
			get
			{
				return ((_flags & (int)0x00000001) == 0x00000001);
			}
			set
			{
				// Compares the current bit first, so setting an already matching value leaves
				// Flags and Changed alone.
				if (Deleted != value)
				{
					if (value)
						Flags |= (int)0x00000001;
					else
						Flags &= ~((int)0x00000001);
				}
			}
		}

		public bool PresenceStatusExport
		{
			get
			{
				return ((_flags & (int)0x00000002) == 0x00000002);
			}
			set
			{
				if (PresenceStatusExport != value)
				{
					if (value)
						Flags |= (int)0x00000002;
					else
						Flags &= ~((int)0x00000002);
				}
			}
		}

		/// <summary>
		/// Zobrazit aktuální složení místnosti na webu.
		/// </summary>
		public bool DisplayOnWeb
		{
			get
			{
				return ((_flags & (int)0x00000004) == 0x00000004);
			}
			set
			{
				if (DisplayOnWeb != value)
				{
					if (value)
						Flags |= (int)0x00000004;
					else
						Flags &= ~((int)0x00000004);
				}
			}
		}

		/// <summary>
		/// Jaké osoby budou při výpoètu anytibacku pomocí sumace poèítány.
		/// </summary>
		public SumTypes SumType
		{
			get
			{
				// Having both bits set is checked first. Bit 0x08 alone means Visitors, 0x10 alone
				// means Residents, and neither means AssignedUsersOnly; for example, flags 0x1B
				// give Both.
				if ((_flags & (int)0x00000010) == 0x00000010 && (_flags & (int)0x00000008) == 0x00000008)
					return SumTypes.Both;
				else if ((_flags & (int)0x00000008) == 0x00000008)
					return SumTypes.Visitors;
				else if ((_flags & (int)0x00000010) == 0x00000010)
					return SumTypes.Residents;
				else
					return SumTypes.AssignedUsersOnly;
			}
			set
			{
				if (value != SumType)
				{
					// Both sum bits are cleared first, so switching from Both (0x18) to Visitors
					// leaves only 0x08. AssignedUsersOnly takes the default branch and keeps both
					// bits cleared.
					Flags &= ~((int)0x00000018);
					switch (value)
					{
						case SumTypes.Both:
							Flags |= (int)0x00000018;
							break;

						case SumTypes.Residents:
							Flags |= (int)0x00000010;
							break;

						case SumTypes.Visitors:
							Flags |= (int)0x00000008;
							break;

						default:
							break;
					}
				}
			}
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>
		/// The setters replace the list reference without setting Changed, and edits to the lists
		/// themselves are not tracked either.
		/// </summary>
		public List<int> AreasId
		{
			get { return _areasId; }
			set { _areasId = value; }
		}

		public List<int> PersonsId
		{
			get { return _personsId; }
			set { _personsId = value; }
		}
	}
}
