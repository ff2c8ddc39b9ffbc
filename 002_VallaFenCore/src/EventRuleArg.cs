/*
 * Keys an event rule by system, module and key code, with a combined ordering and a list of every
 * key choice for selection lists. Changed starts true, and setters only flip it, raising no event.
 */
using System;
using System.Collections.Generic;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
	public class EventRuleArg : IComparable
	{
		private bool _changed = true;
		public bool Changed
		{	get {return _changed;}
			set {_changed = value;}
		}

		private int _idSystem;
		public int IdSystem
		{	get {return _idSystem;}
			set
			{	if (_idSystem != value)
				{	_idSystem = value;
					Changed = true;
				}
			}
		}

		private int _idModule;
		public int IdModule
		{	get {return _idModule;}
			set
			{	if (_idModule != value)
				{	_idModule = value;
					Changed = true;
				}
			}
		}

		private int _keyCode = -1;
		public int KeyCode
		{	get {return _keyCode;}
			set
			{	if (_keyCode != value)
				{	_keyCode = value;
					Changed = true;
				}
			}
		}

		public EventRuleArg()
		{
		}

		public EventRuleArg(int idSystem, int idModule, int keyCode)
			: this()
		{
			_idSystem = idSystem;
			_idModule = idModule;
			_keyCode = keyCode;
		}

		public int CompareTo(object obj)
		{
			EventRuleArg other = (EventRuleArg)obj;
			// The weights make the system comparison outrank the module one, and the module
			// outrank the key code, when each gives -1, 0 or 1. For example, equal system, lower
			// module and higher key give 0 - 256 + 1 = -255. A non-EventRuleArg argument fails the
			// cast.
			return IdSystem.CompareTo(other.IdSystem) * 65536
				+ IdModule.CompareTo(other.IdModule) * 256
				+ KeyCode.CompareTo(other.KeyCode);
		}

		public string KeyComboBoxString
		{
			get
			{
				// KeyCode -1 means all keys and shows the translated DiaText.rsAll text instead of
				// a number.
				if (KeyCode >= 0)
				{
					return KeyCode.ToString();
				}
				return DiaText.rsAll;
			}
		}

		public static List<EventRuleArg> AllKeys
		{
			get
			{
				// Builds 257 entries, all with system and module 0: -1 for all keys, then 0 and
				// 255, then 1 through 254 in order. A new list is made on every read.
				List<EventRuleArg> keys = new List<EventRuleArg>();
				keys.Add(new EventRuleArg(0, 0, -1));
				keys.Add(new EventRuleArg(0, 0, 0));
				keys.Add(new EventRuleArg(0, 0, 255));
				for (int keyCode = 1; keyCode < 255; keyCode++)
				{
					keys.Add(new EventRuleArg(0, 0, keyCode));
				}
				return keys;
			}
		}
	}
}
