/*
 * A rule record with change tracking. Changed starts true, and each setter sets it true only when
 * the new value differs. Deleted is read from and written to bit 0 of Flags, so the two always
 * agree. The full constructor writes the fields directly and leaves Changed true until a caller
 * clears it.
 */
using System;

namespace VallaFen.Core.Veldadex {
	public class VeldadexRulePravidlo {

		private int _id;
		/// <summary>
		/// Because this starts true, a new or constructed instance counts as changed until Changed
		/// is set to false.
		/// </summary>
		private bool _changed = true;
		/// <summary>
		/// The nullable fields IdFolder and KeyCode start at 0, not null. They hold null only when
		/// it is passed to the constructor or a setter.
		/// </summary>
		private int? _idFolder = 0;
		private string _name = string.Empty;
		private string _description = string.Empty;
		private int _idRule = 0;
		private int _systemId = 0;
		private int _moduleId = 0;
		private int _eventCode = 0;
		private int? _keyCode = 0;
		private int _delay = 0;
		private int _flags = 0;


		/// <summary>
		/// Assigns without comparing and raises nothing. This is the only way to clear the changed
		/// state.
		/// </summary>
		public bool Changed {
			get { return _changed; }
			set { _changed = value; }
		}
		public int Id {
			get { return _id; }
			set {
				if(_id != value) {
					_id = value;
					_changed = true;
				}
			}
		}

		public int? IdFolder {
			get { return _idFolder; }
			set {
				if(_idFolder != value) {
					_idFolder = value;
					_changed = true;
				}
			}
		}

		public string Name {
			get { return _name; }
			set {
				if(_name != value) {
					_name = value;
					_changed = true;
				}
			}
		}

		public string Description {
			get { return _description; }
			set {
				if(_description != value) {
					_description = value;
					_changed = true;
				}
			}
		}

		public int IdRule {
			get { return _idRule; }
			set {
				if(_idRule != value) {
					_idRule = value;
					_changed = true;
				}
			}
		}

		public int SystemId {
			get { return _systemId; }
			set {
				if(_systemId != value) {
					_systemId = value;
					_changed = true;
				}
			}
		}

		public int ModuleId {
			get { return _moduleId; }
			set {
				if(_moduleId != value) {
					_moduleId = value;
					_changed = true;
				}
			}
		}

		public int EventCode {
			get { return _eventCode; }
			set {
				if(_eventCode != value) {
					_eventCode = value;
					_changed = true;
				}
			}
		}

		public int? KeyCode {
			get { return _keyCode; }
			set {
				if(_keyCode != value) {
					_keyCode = value;
					_changed = true;
				}
			}
		}

		public int Delay {
			get { return _delay; }
			set {
				if(_delay != value) {
					_delay = value;
					_changed = true;
				}
			}
		}

		public int Flags {
			get { return _flags; }
			set {
				if(_flags != value) {
					_flags = value;
					_changed = true;
				}
			}
		}

		public bool Deleted {
			// Tests bit 0 only. Flags 5 (binary 101) reads as deleted, and flags 4 (binary 100)
			// does not.
			get { return (_flags & 1) == 1; }
			set {
				// Acts only when the state really changes and keeps the other bits. Setting true
				// on flags 4 gives 5, and setting false on 5 gives 4. It writes _flags directly,
				// bypassing the Flags setter, so it sets _changed itself.
				if(value != Deleted) {
					_changed = true;
					if(value) {
						_flags |= 1;
					}
					else {
						_flags &= ~1;
					}
				}
			}
		}

		public VeldadexRulePravidlo() {
		}

		/// <summary>
		/// Writes every argument straight to its field with no comparison, so Changed stays true
		/// from its initializer.
		/// </summary>
		public VeldadexRulePravidlo(int id, string name, string description, int idRule, int SystemID, int ModuleID, int EventCode, int flags, int? idFolder, int delay, int? keyCode) : this() {
			_id = id;
			_name = name;
			_description = description;
			_idRule = idRule;
			_systemId = SystemID;
			_moduleId = ModuleID;
			_eventCode = EventCode;
			_flags = flags;
			_delay = delay;
			_keyCode = keyCode;
			_idFolder = idFolder;
		}


		public override string ToString() {
			// Placeholder 1 takes _id and placeholder 5 takes _idRule. For example, name "Lift",
			// id 3, system 1, module 2, event 7 and idRule 9 give "Lift (IdRule = 3, SystemID = 1,
			// ModuleID = 2, EventCode = 7, IdRule = 9)".
			return string.Format("{0} (IdRule = {1}, SystemID = {2}, ModuleID = {3}, EventCode = {4}, IdRule = {5})", _name, _id, _systemId, _moduleId, _eventCode, _idRule);
		}
	}
}
