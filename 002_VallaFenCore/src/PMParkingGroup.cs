/*
 * Keeps the running occupancy and capacity of one group within one parking, identified by the pair
 * of parking and group ids. PMParking adds up the Occupancy values of all its groups to get its
 * own total. Each setter sets Changed only on a real change. OnChanged fires only when Changed
 * goes from false to true, so Changed must be reset to false before another notification can
 * occur.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	/// <summary>
	/// Slouží k počítání obsazenosti parkingu. Udržuje jako offline objekt stav
	/// parkingu. Nastavuje se entrií a exitem tágem.
	/// </summary>
	public class PMParkingGroup
	{
		private int _id_Parking = 0;
		private int _id_Group = 0;
		private int _occupancy = 0;
		private int _capacity = 0;
		private string _note = string.Empty;
		private int _flags = 0;

		private bool _changed = true;
		public event EventHandler OnChanged;

		public bool Changed
		{
			get { return _changed; }
			set
			{
				if (_changed != value)
				{
					_changed = value;
					if ((OnChanged != null) & value) OnChanged(this, EventArgs.Empty);
				}
			}
		}

		[XmlSerializable]
		public int Id_Parking
		{
			get { return _id_Parking; }
			set
			{
				if (_id_Parking != value)
				{
					_id_Parking = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public int Id_Group
		{
			get { return _id_Group; }
			set
			{
				if (_id_Group != value)
				{
					_id_Group = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public int Occupancy
		{
			get { return _occupancy; }
			set
			{
				if (_occupancy != value)
				{
					_occupancy = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public int Capacity
		{
			get { return _capacity; }
			set
			{
				if (_capacity != value)
				{
					_capacity = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public string Note
		{
			get { return _note; }
			set
			{
				if (_note != value)
				{
					_note = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public int Flags
		{
			get { return _flags; }
			set
			{
				if (_flags != value)
				{
					_flags = value;
					Changed = true;
				}
			}
		}

		public PMParkingGroup()
		{
		}

		/// <summary>
		/// Does not chain to the parameterless constructor, which has no body anyway. Fields are
		/// assigned directly, so no setter runs and Changed stays at its initial true.
		/// </summary>
		public PMParkingGroup(int id_Parking,
			int id_Group,
			int occupancy,
			int capacity,
			string note,
			int flags)
		{
			_id_Parking = id_Parking;
			_id_Group = id_Group;
			_occupancy = occupancy;
			_capacity = capacity;
			_note = note;
			_flags = flags;
		}
	}
}
