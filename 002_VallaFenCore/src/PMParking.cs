/*
 * Describes a parking lot with change tracking, its checkpoints and its per-group counters.
 * Occupancy is not stored; it is summed from the Groups list on each read. The entry and exit
 * views are filtered from Checkpoints each time they are read. Only the properties marked
 * XmlSerializable carry the lot's own data, and the lists and derived values lack that mark.
 */
using System;
using System.Collections.Generic;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	/// <summary>
	/// Reprezentuje objekt Parking.
	/// </summary>
	public class PMParking : XmlLoadSave
	{
		private int _id;
		private string _name = string.Empty;
		private string _note = string.Empty;
		private int _capacity = 0;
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
		public int Id
		{
			get { return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					Changed = true;
				}
			}
		}

		[XmlSerializable]
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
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

		/// <summary>
		/// Computed on every read and has no setter: groups holding 3 and 5 give 8, and an empty
		/// Groups list gives 0.
		/// </summary>
		public int Occupancy
		{
			get
			{
				int retval = 0;
				foreach (PMParkingGroup pg in _groups)
				{
					retval += pg.Occupancy;
				}
				return retval;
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

		/// <summary>
		/// Maps to bit 0x00000001 of Flags. The setter edits the field directly and then sets
		/// Changed itself; for example, flags 0x6 with Deleted = true become 0x7.
		/// </summary>
		public bool Deleted
		{
			get { return (_flags & 0x00000001) == 0x00000001; }
			set
			{
				if (Deleted != value)
				{
					if (value)
						_flags |= 0x00000001;
					else
						_flags &= ~0x00000001;
					Changed = true;
				}
			}
		}

		private List<PMCheckpoint> _checkpoints = new List<PMCheckpoint>();
		public List<PMCheckpoint> Checkpoints
		{
			get { return _checkpoints; }
			set { _checkpoints = value; }
		}

		/// <summary>
		/// Returns a fresh list on each call, so adding to or removing from it does not alter
		/// Checkpoints.
		/// </summary>
		public List<PMCheckpoint> EntryCheckpoints
		{
			get
			{
				List<PMCheckpoint> retval = new List<PMCheckpoint>();
				foreach (PMCheckpoint cp in _checkpoints)
				{
					if (cp.CheckpointType == PMCheckpoint.CheckpointTypes.Entry)
						retval.Add(cp);
				}
				return retval;
			}
		}

		public List<PMCheckpoint> ExitCheckpoints
		{
			get
			{
				List<PMCheckpoint> retval = new List<PMCheckpoint>();
				foreach (PMCheckpoint cp in _checkpoints)
				{
					if (cp.CheckpointType == PMCheckpoint.CheckpointTypes.Exit)
						retval.Add(cp);
				}
				return retval;
			}
		}

		/// <summary>
		/// Source of the Occupancy sum; replacing it with null makes Occupancy throw on its next
		/// read, because foreach cannot iterate null.
		/// </summary>
		private List<PMParkingGroup> _groups = new List<PMParkingGroup>();
		public List<PMParkingGroup> Groups
		{
			get { return _groups; }
			set { _groups = value; }
		}

		public PMParking()
		{
		}

		public PMParking(int id,
			string name,
			string note,
			int capacity,
			int flags)
			: this()
		{
			_id = id;
			_name = name;
			_note = note;
			_capacity = capacity;
			_flags = flags;
		}
	}
}
