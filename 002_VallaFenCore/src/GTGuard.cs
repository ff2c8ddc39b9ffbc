/*
 * Describes a user account: name parts, personal number, title, function, password, a folder id,
 * and three bit words, Flags, Rights and Rights2, from which read-only properties derive
 * permissions and login blocking. Most permission checks also pass for anyone with the
 * administrator bit. Setters mark Changed only on real changes, except RawPassword, which only
 * stores its value. ToString and ToString2 build two different display forms from the name parts.
 */
using System;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GTGuard : XmlLoadSave
    {
        #region Private Field Members
        /// <summary>
        /// Starts true; OnChanged fires only after a reset to false and a later change.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private string _family = string.Empty;
        private string _name = string.Empty;
        private string _personalNumber = string.Empty;
        private string _title = string.Empty;
        /// <summary>
        /// Empty by default, which alone makes LoginBlocked true.
        /// </summary>
        private string _password = string.Empty;
        private string _rawPassword = string.Empty;
        private string _function = string.Empty;
        /// <summary>
        /// Bit 0x2 blocks login and bit 0x8000 gives IsPMManager; the rest is stored as given.
        /// </summary>
        private int _flags = 0;
        /// <summary>
        /// Bits read here: 0x1 administrator, and 0x100, 0x800, 0x1000 and 0x8000 for the Is...
        /// properties.
        /// </summary>
        private int _rights = 0;
        /// <summary>
        /// Bits read here: 0x2, 0x4, 0x8, 0x10 and 0x8000.
        /// </summary>
        private int _rights2 = 0;
        private int _id_Folder;
        #endregion

        #region Events

        public event EventHandler OnChanged;
        #endregion

        #region Constructors
        public GTGuard()
        {
        }
        #endregion
        #region Public Properties
        public bool Changed
        {
            get { return _changed; }
            set
            {
                if (_changed != value)
                {
                    _changed = value;
                    if (OnChanged != null && value)
                    {
                        OnChanged(this, EventArgs.Empty);
                    }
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
        public string Family
        {
            get { return _family; }
            set
            {
                if (_family != value)
                {
                    _family = value;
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
        public string PersonalNumber
        {
            get { return _personalNumber; }
            set
            {
                if (_personalNumber != value)
                {
                    _personalNumber = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public string Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Not marked XmlSerializable, unlike the name and rights properties, though it does set
        /// Changed.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Assigning here neither sets Changed nor raises OnChanged, and the property carries no
        /// XmlSerializable mark.
        /// </summary>
        public string RawPassword
        {
            get { return _rawPassword; }
            set { _rawPassword = value; }
        }

        [XmlSerializable]
        public string Function
        {
            get { return _function; }
            set
            {
                if (_function != value)
                {
                    _function = value;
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

        [XmlSerializable]
        public int Rights
        {
            get { return _rights; }
            set
            {
                if (_rights != value)
                {
                    _rights = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public int Rights2
        {
            get { return _rights2; }
            set
            {
                if (_rights2 != value)
                {
                    _rights2 = value;
                    Changed = true;
                }
            }
        }
        [XmlSerializable]
        public int Id_Folder
        {
            get { return _id_Folder; }
            set
            {
                if (_id_Folder != value)
                {
                    _id_Folder = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Tests Rights bit 0x1; the checks below, all but IsGSDesigner, OR this in, so an
        /// administrator passes them whatever its other bits.
        /// </summary>
        public bool IsAdministrator { get { return (Rights & 0x1) == 1; } }
        public bool IsCardOperator { get { return (Rights & 0x100) == 0x100 || IsAdministrator; } }
        public bool IsGTOperator { get { return (Rights & 0x800) == 0x800 || IsAdministrator; } }
        public bool IsGTManager { get { return (Rights & 0x1000) == 0x1000 || IsAdministrator; } }
        /// <summary>
        /// Also true for PM managers, whose bit comes from Flags: Rights 0 with Flags 0x8000 gives
        /// true.
        /// </summary>
        public bool IsPMOperator { get { return (Rights & 0x8000) == 0x8000 || IsAdministrator || IsPMManager; } }
        /// <summary>
        /// Reads Flags, not Rights, so Rights bit 0x8000 alone does not make a PM manager.
        /// </summary>
        public bool IsPMManager { get { return (Flags & 0x8000) == 0x8000 || IsAdministrator ; } }

        /// <summary>
        /// Shares bit 0x4 with IsGlobalVoyeur, so the two always return the same value.
        /// </summary>
        public bool IsArchiveOperator { get { return (Rights2 & 0x4) == 0x4 || IsAdministrator; } }
        public bool IsGSOperator { get { return (Rights2 & 0x2) == 0x2 || IsAdministrator; } }
        public bool IsEventActivator { get { return (Rights2 & 0x10) == 0x10 || IsAdministrator; } }
        public bool IsGlobalVoyeur { get { return (Rights2 & 0x4) == 0x4 || IsAdministrator; } }
        public bool IsGlobalArchiveOperator { get { return (Rights2 & 8) == 8 || IsAdministrator; } }
        /// <summary>
        /// No administrator fallback: only Rights2 bit 0x8000 counts.
        /// </summary>
        public bool IsGSDesigner { get { return (Rights2 & 0x8000) == 0x8000; } }

        /// <summary>
        /// Blocked when Flags bit 0x2 is set or the password is empty, so a new guard starts
        /// blocked.
        /// </summary>
        public bool LoginBlocked { get { return (_flags & 2) == 2 || _password.Length == 0; } }
        #endregion
                
        #region Public Methods
        /// <summary>
        /// A positive Id gives "Name Family (PersonalNumber)", for example "A B (7)"; Id 0 or below
        /// returns Family alone.
        /// </summary>
        public override string ToString()
        {
            if( Id > 0 )
            {
                return string.Format("{0} {1} ({2})", Name, Family, PersonalNumber);
            }
            
            return Family;
        }

        /// <summary>
        /// Joins the non-empty parts as "Family Name, Title (PersonalNumber)", dropping separators
        /// next to missing parts: Family "F", empty Name, Title "T" and number "9" give "F, T (9)";
        /// all parts empty gives an empty string.
        /// </summary>
        public string ToString2()
        {
            string str = Family;
            if( str.Length == 0 )
            {
                str = Name;
            }
            else if( Name.Length > 0 )
            {
                str = str + " " + Name;
            }

            // With nothing before it, Title stands alone without the leading ", ".
            if( str.Length == 0 )
            {
                str = Title;
            }
            else if( Title.Length > 0 )
            {
                str = str + ", " + Title;
            }

            if( str.Length == 0 )
            {
                // Only the number remains, in parentheses: "(9)".
                if (PersonalNumber.Length > 0)
                    str = "(" + PersonalNumber + ")";
            }
            else if( PersonalNumber.Length > 0 )
            {
                str = str + " (" + PersonalNumber + ")";
            }
            
            return str;
        }

        /// <summary>
        /// Property form of ToString2, for code that reads a property rather than calling a method.
        /// </summary>
        public string ComboString
        {
            get
            {
                return ToString2();
            }
        }
        #endregion
    }
}
