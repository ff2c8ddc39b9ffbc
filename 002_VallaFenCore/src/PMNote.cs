/*
 * Keeps a note text tied to an event identifier, with the same change tracking as the other
 * XML-saved classes. Setters set Changed only on a real difference, and OnChanged fires only when
 * Changed moves from false to true.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
	public class PMNote : XmlLoadSave
	{
		private int _id = 0;
		private long _id_Event = 0;
		private string _note = string.Empty;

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
		public long Id_Event
		{
			get { return _id_Event; }
			set
			{
				if (_id_Event != value)
				{
					_id_Event = value;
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
				// Strings are compared by value here, so assigning equal text again leaves Changed
				// untouched.
				if (_note != value)
				{
					_note = value;
					Changed = true;
				}
			}
		}

		public PMNote()
		{

		}

		public PMNote(int id, long id_Event, string note)
			: this()
		{
			_id = id;
			_id_Event = id_Event;
			_note = note;
		}
	}
}
