/*
 * Wraps an integer key code with a display text, where -1 shows as all unassigned. KeyCodes builds
 * one shared list on first access, and GetText searches that list.
 */
using System.Collections.Generic;
using System.Resources;

using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
	public class RuleKeyCode
	{
		public static string rsAllUnassigned = "all unassigned";

		private int _value = -1;
		public int Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string Text
		{
			get
			{
				if (_value == -1)
					return "* (" + rsAllUnassigned +")";
				else
					return _value.ToString();
			}
		}

		public RuleKeyCode()
		{
		}

		public RuleKeyCode(int value)
			: this()
		{
			_value = value;
		}

		private static List<RuleKeyCode> _keyCodes = null;
		public static List<RuleKeyCode> KeyCodes
		{
			get
			{
				if (_keyCodes == null)
				{
					_keyCodes = new List<RuleKeyCode>();
					// The order is -1, 0 and 255 first, then 1 through 255, giving 258 entries;
					// GetText returns the first match.
					_keyCodes.Add(new RuleKeyCode(-1));
					_keyCodes.Add(new RuleKeyCode(0));
					_keyCodes.Add(new RuleKeyCode(255));
					for (int i = 1; i < 256; i++) _keyCodes.Add(new RuleKeyCode(i));
				}

				return _keyCodes;
			}
		}

		public static string GetText(int value)
		{
			foreach (RuleKeyCode rkc in KeyCodes)
			{
				if (rkc.Value == value) return rkc.Text;
			}
			// Values outside -1 to 255 give an empty string.
			return string.Empty;
		}
	}
}
