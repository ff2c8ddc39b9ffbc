/*
 * Wraps a GSShortcuts value so it can be shown as text and turned into a Windows Forms key. Both
 * switches map F1 to F12 one to one, so a new shortcut needs a case in each.
 */
using System.Windows.Forms;

namespace VallaFen.Core
{
    public class GSShortcutProxy
    {
        private GSShortcuts _shortcut;

        public GSShortcuts Shortcut
        {
            get { return _shortcut; }
            set { _shortcut = value; }
        }

        /// <summary>
        /// For example, F3 gives "F3"; any value outside F1 to F12 displays as "-".
        /// </summary>
        public string Text
        {
            get
            {
                switch (_shortcut)
                {
                    case GSShortcuts.F1: return "F1";
                    case GSShortcuts.F2: return "F2";
                    case GSShortcuts.F3: return "F3";
                    case GSShortcuts.F4: return "F4";
                    case GSShortcuts.F5: return "F5";
                    case GSShortcuts.F6: return "F6";
                    case GSShortcuts.F7: return "F7";
                    case GSShortcuts.F8: return "F8";
                    case GSShortcuts.F9: return "F9";
                    case GSShortcuts.F10: return "F10";
                    case GSShortcuts.F11: return "F11";
                    case GSShortcuts.F12: return "F12";
                    default: return "-";
                }
            }
        }

        /// <summary>
        /// Only stores the value; Text reads it on each access.
        /// </summary>
        public GSShortcutProxy(GSShortcuts shortcut)
        {
            _shortcut = shortcut;
        }

        /// <summary>
        /// Static, so callers can convert a shortcut without building a proxy; e.g. GSShortcuts.F5
        /// yields Keys.F5, and values outside F1 to F12 give Keys.None.
        /// </summary>
        public static Keys GetKeys(GSShortcuts shortcut)
        {
            switch (shortcut)
            {
                case GSShortcuts.F1: return Keys.F1;
                case GSShortcuts.F2: return Keys.F2;
                case GSShortcuts.F3: return Keys.F3;
                case GSShortcuts.F4: return Keys.F4;
                case GSShortcuts.F5: return Keys.F5;
                case GSShortcuts.F6: return Keys.F6;
                case GSShortcuts.F7: return Keys.F7;
                case GSShortcuts.F8: return Keys.F8;
                case GSShortcuts.F9: return Keys.F9;
                case GSShortcuts.F10: return Keys.F10;
                case GSShortcuts.F11: return Keys.F11;
                case GSShortcuts.F12: return Keys.F12;
                default: return Keys.None;
            }
        }
    }
}
