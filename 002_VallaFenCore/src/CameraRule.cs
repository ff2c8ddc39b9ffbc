/*
 * Describes a rule tying a camera to an event code from a given system and module, with a delay
 * and a flag word. Every setter other than Changed sets the dirty flag only when the value
 * differs; no notification is raised.
 */
using System;

namespace VallaFen.Core
{
	public class CameraRule
	{
		/// <summary>
		/// True from the start, so a new or constructed rule counts as changed until a caller
		/// clears it.
		/// </summary>
		private bool _changed = true;
		/// <summary>
		/// Stores the value unconditionally, which is how callers reset the dirty state after
		/// saving.
		/// </summary>
		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		private int _id;
		public int Id
		{
			get { return _id; }
			set
			{
				if (_id != value)
				{
					_id = value;
					_changed = true;
				}
			}
		}

		private string _name = String.Empty;
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					_name = value;
					_changed = true;
				}
			}
		}

		private string _description = String.Empty;
		public string Description
		{
			get { return _description; }
			set
			{
				if (_description != value)
				{
					_description = value;
					_changed = true;
				}
			}
		}

		private int _idCamera;
		public int IdCamera
		{
			get { return _idCamera; }
			set
			{
				if (_idCamera != value)
				{
					_idCamera = value;
					_changed = true;
				}
			}
		}

		private int _systemId;
		public int SystemId
		{
			get { return _systemId; }
			set
			{
				if (_systemId != value)
				{
					_systemId = value;
					_changed = true;
				}
			}
		}

		private int _moduleId;
		public int ModuleId
		{
			get { return _moduleId; }
			set
			{
				if (_moduleId != value)
				{
					_moduleId = value;
					_changed = true;
				}
			}
		}

		private int _eventCode;
		public int EventCode
		{
			get { return _eventCode; }
			set
			{
				if (_eventCode != value)
				{
					_eventCode = value;
					_changed = true;
				}
			}
		}

		private int _delay;
		public int Delay
		{
			get { return _delay; }
			set
			{
				if (_delay != value)
				{
					_delay = value;
					_changed = true;
				}
			}
		}

		private int _flags;
		public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; _changed = true; } } }
		/// <summary>
		/// Bit 0x01 of the flag word. Setting it writes _flags directly; for example, flags 0x02
		/// become 0x03.
		/// </summary>
		public bool Deleted { get { return (_flags & 0x01) == 0x01; } set { if (value != Deleted) { _changed = true; if (value) _flags |= 0x01; else _flags = _flags & ~0x01; } } }

		public CameraRule() { }
		/// <summary>
		/// Fills the backing fields directly, so Changed keeps its initial true.
		/// </summary>
		public CameraRule(int id, string name, string description, int idCamera, int SystemID, int ModuleID, int EventCode, int delay, int flags) : this()
		{
			_id = id;
			_name = name;
			_description = description;
			_idCamera = idCamera;
			_systemId = SystemID;
			_moduleId = ModuleID;
			_eventCode = EventCode;
			_delay = delay;
			_flags = flags;
		}

		/// <summary>
		/// For example, a rule named "Door" with id 3, system 1, module 2, event 10, camera 5 and
		/// delay 0 gives "Door (IdRule = 3, SystemID = 1, ModuleID = 2, EventCode = 10, IdCamera =
		/// 5, Delay = 0)".
		/// </summary>
		public override string ToString()
		{
			return String.Format("{0} (IdRule = {1}, SystemID = {2}, ModuleID = {3}, EventCode = {4}, IdCamera = {5}, Delay = {6})", _name, _id, _systemId, _moduleId, _eventCode, _idCamera, _delay);
		}

	}
}
