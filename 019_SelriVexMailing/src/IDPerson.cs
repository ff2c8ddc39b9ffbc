using System;
using System.Net;
using VallaFen.Core;
using Mailer.Database;
namespace SelriVex.Mailing
{
    /// <summary>
    /// One person record. Rights, Rights2 and Flags are bit fields read and written through the
    /// boolean properties below.
    /// </summary>
    public class IDPerson
    {
		public static string rsErrorCols = "Nesprávný počet sloupců, řádek: \"{0}\"";
        #region Properties

        #region BZ

		public enum Genders
		{
			Unknown = 0,
			Male = 1,
			Female = 2
		}

		public enum PersonalCardTypes
		{
			Person = 0,
			Vehicle = 1
		}

        #endregion

        #region Var

        int _id;
        string _loginName = string.Empty;
        string _loginPassword = string.Empty;
        string _name = string.Empty;
        string _family = string.Empty;
        string _surname = string.Empty;
        string _title = "";
        string _pin = string.Empty;
		public string _workplace = string.Empty;
        string _workFunction = string.Empty;
        string _personalNumber = string.Empty;
        string _telephone = string.Empty;
        string _mobile = string.Empty;
        string _eMail = string.Empty;
        int _hRKey1;
        int _hRKey2;
        /// <summary>
        /// The default 2 is the Login blocked bit, so new people cannot log in until it is cleared.
        /// </summary>
        int _flags = 2;
        int _rights;
        DateTime _cardExp;
        DateTime _permissionValidFrom;
		IDFolder _parentFolder = null;
        byte[] _portrait = null;
		public int IdPortrait = -1;
        bool _portraitChanged = false;
        int _rights2;
        int _cardByte1;
        int _cardByte2;
        object _tag = null;
        string _rawPassword = string.Empty;
		int _idFolder = 0;
		int _rights3;
		string _note = string.Empty;
		Genders _gender = Genders.Unknown;
		string _text1 = string.Empty;
		string _text2 = string.Empty;
		int _int1 = 0;
		int _int2 = 0;
		Guid _guid = Guid.Empty;
		DateTime? _gdpr_agreement;
		DateTime? _gdpr_email;

        #endregion

        #region Public
        /// <summary>
        /// Unique ID of person - stored in database; set by the database (AUTOINCREMENTAL) (DB field ID, type INTEGER)
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// User's login name (DB field LOGINNAME, type VARCHAR(50))
        /// </summary>
        public string LoginName
        {
            get
            {
                return _loginName;
            }
            set
            {
                _loginName = value;
            }
        }

        /// <summary>
        /// User's viewonly login password (DB field LOGINPASSWORD, type CHAR(32))
        /// </summary>
        public string LoginPassword
        {
            get
            {
                return _loginPassword;
            }
            set
            {
                _loginPassword = value;
            }
        }

        /// <summary>
        /// Name of person (DB field NAME, type VARCHAR(50))
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Family name of person (DB field FAMILY, type VARCHAR(50))
        /// </summary>
        public string Family
        {
            get
            {
                return _family;
            }
            set
            {
                _family = value;
            }
        }

        /// <summary>
        /// Nickname of person (DB field SURNAME, type VARCHAR(50))
        /// </summary>
        public string Surname
        {
            get
            {
                return _surname;
            }
            set
            {
                _surname = value;
            }
        }

        /// <summary>
        /// Title of person (DB field TITLE, type VARCHAR(50))
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// PIN of person (DB field PIN, type int)
        /// </summary>
        public string Pin
        {
            get
            {
                return _pin;
            }
            set
            {
                _pin = value;
            }
        }

        /// <summary>
        /// Work palce of person (DB field WORKPLACE, type VARCHAR(100))
        /// </summary>
        public string Workplace
        {
            get
            {
                return _workplace;
            }
            set
            {
                _workplace = value;
            }
        }

        /// <summary>
        /// Work function of person (DB field WORKFUNCTION, type VARCHAR(100))
        /// </summary>
        public string WorkFunction
        {
            get
            {
                return _workFunction;
            }
            set
            {
                _workFunction = value;
            }
        }

        /// <summary>
        /// Personal number of person (DB field PERSONALNUMBER, type varchar(50))
        /// </summary>
        public string PersonalNumber
        {
            get
            {
                return _personalNumber;
            }
            set
            {
                _personalNumber = value;
            }
        }

        /// <summary>
        /// Telephone of work place of person (DB field TELEPHONE, type VARCHAR(50))
        /// </summary>
        public string Telephone
        {
            get
            {
                return _telephone;
            }
            set
            {
                _telephone = value;
            }
        }

        /// <summary>
        /// Mobile phone of person (DB field MOBILE, type VARCHAR(50))
        /// </summary>
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
            }
        }

        /// <summary>
        /// e-mail of person (DB field EMAIL, type VARCHAR(50))
        /// </summary>
        public string EMail
        {
            get
            {
                return _eMail;
            }
            set
            {
                _eMail = value;
            }
        }

        /// <summary>
        /// External ID1 of person (DB field HRKEY1, type INTEGER)
        /// </summary>
        public int HRKey1
        {
            get
            {
                return _hRKey1;
            }
            set
            {
                _hRKey1 = value;
            }
        }

        /// <summary>
        /// External ID2 of person (DB field HRKEY2, type INTEGER)
        /// </summary>
        public int HRKey2
        {
            get
            {
                return _hRKey2;
            }
            set
            {
                _hRKey2 = value;
            }
        }

        /// <summary>
        /// Flags of person (DB field FLAGS, type INTEGER)
        /// Flag = 0x1 = 1 = Deleted person
        /// Flag = 0x2 = 2 = Login blocked
        /// Flag = 0x4 = 4 = Access denied
        /// Flag = 0x8 = 8 = Swap bytes of card codes (Logentron_writeID = codebyte2, codebyte1; Wiegand_writeID = codebyte1, codebyte2; BTECH_writeID = codebyte1, codebyte2,...)
        /// Flag = 0x10 = 16 = Flag01
        /// Flag = 0x20 = 32 = Flag02
        /// Flag = 0x40 = 64 = Flag03
        /// Flag = 0x80 = 128 = Flag04
        /// Flag = 0x100 = 256 = Bypass APB
        /// Flag = 0x200 = 512 = Bypass credit
        /// Flag = 0x400 = 1024 = Povolen výdej v poště
		/// Flag = 0x800 = 2048 = Povolen zámek v poště
		/// Flag = 0x1000 = 4096 = EHS: Personal responsibility
		/// Flag = 0x2000 = 8192 = EHS: Manager
        /// Flag = 0x10000 = 65536 = Person excluded from GDPR
        /// Flag = 0x4000 = 16384 = 0 = Personal card; 1 = Vehicle card
		/// </summary>
		public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        /// <summary>
        /// Rights of person (DB field RIGHTS, type INTEGER)
        /// Right = 0x1 = 1 = Access right for programm administration
        /// Right = 0x2 = 2 = NU (not used)
        /// Right = 0x4 = 4 = Personal group access edition right
        /// Right = 0x8 = 8 = User personal data edition right
        /// Right = 0x10 = 16 = Archive operator right
        /// Right = 0x20 = 32 = Attendace adiministration right
        /// Right = 0x40 = 64 = Attedance operator right
        /// Right = 0x80 = 128 = VIS operator right
        /// Right = 0x100 = 256 = Personal cards operator right
        /// Right = 0x200 = 512 = Person reception operator right
		/// Right = 0x800 = 2048 = VIS group transferer access right
		/// Right = 0x1000 = 4096 = VIS group transfer manager right
		/// Right = 0x2000 = 8192 = BO user right
		/// Right = 0x4000 = 16384 = BO manager right
		/// Right = 0x8000 = 32768 = PM operator right
        /// </summary>
        public int Rights
        {
            get
            {
                return _rights;
            }
            set
            {
                _rights = value;
            }
        }

        /// <summary>
        /// Date of expiration (DB field CARDEXPIRATION, type DATETIME)
        /// </summary>
        public DateTime CardExp
        {
            get
            {
                return _cardExp;
            }
            set
            {
                _cardExp = value;
            }
        }

        /// <summary>
        /// Date of start of permissions (DB field PERMISSIONVALIDFROM, type DATETIME)
        /// </summary>
        public DateTime PermissionValidFrom
        {
            get
            {
                return _permissionValidFrom;
            }
            set
            {
                _permissionValidFrom = value;
            }
        }

		/// <summary>
		/// Parent folder
		/// </summary>
		internal IDFolder ParentFolder
        {
            get
            {
                return _parentFolder;
            }
            // Keeps _idFolder in step with the folder, or 0 when there is none. A later direct
            // IdFolder set is hidden while a folder is attached, because the getter prefers the
            // folder's Id.
            set
            {
                _parentFolder = value;
                if(_parentFolder != null)
                    _idFolder = _parentFolder.Id;   
                else
                    _idFolder = 0;
            }
        }

		/// <summary>
		/// Rights2 (DB field RIGHTS2, type INTEGER)
		/// Right = 0x1 = 1 LocalEventActivatorEnabled
		/// Right = 0x2 = 2 GSOperator
		/// Right = 0x4 = 4 GlobalArchiveOperator
		/// Right = 0x8 = 8 GlobalVoyeur
		/// Right = 0x10 = 16 GlobalEventActivator
		/// Right = 0x20 = 32 GlobalUserAdministrator
		/// Right = 0x40 = 64 SpareCardsIssuer
		/// Right = 0x80 = 128 GlobalUserFlagsEditingRight
		/// Right = 0x100 = 256 LocalScheduleOperator
		/// Right = 0x200 = 512 LocalUserFlagsEditingRight
		/// Right = 0x400 = 1024 KreditOperator
		/// Right = 0x800 = 2048 KreditAdministrator
		/// Right = 0x1000 = 4096 EHS_Administrator
		/// Right = 0x2000 = 8192 GlobalDataTransfererRight
		/// Right = 0x4000 = 16384 VIS resident photographer
		/// Right = 0x8000 = 32768 GraphScheduleDesignerRight
		/// </summary>
		public int Rights2
        {
            get
            {
                return _rights2;
            }
            set
            {
                _rights2 = value;
            }
        }

		/// <summary>
		/// Card byte 1 (DB field CARDBYTE1, type INTEGER)
		/// </summary>
		public int CardByte1
		{
		    get
		    {
		        return _cardByte1;
		    }
		    set
		    {
		        _cardByte1 = value;
		    }

		}

		/// <summary>
		/// Card byte 2 (DB field CARDBYTE2, type INTEGER)
		/// </summary>
		public int CardByte2
		{
			get
			{
				return _cardByte2;
			}
			set
			{
				_cardByte2 = value;
			}

		}

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

		/// <summary>
		/// Password (DB field LOGINPASSWORD, type VARCHAR(255))
		/// </summary>
        public string RawPassword
        {
            get
            {
                return _rawPassword;
            }
            set
            {
                _rawPassword = value;
            }
        }

		public int IdFolder 
		{
            get
            {
                // The attached folder's Id wins over the stored value.
                return _parentFolder == null ? _idFolder : _parentFolder.Id;
            }
			set
			{
				_idFolder = value;
			}
		}

		/// <summary>
		/// Rights3 (DB field, RIGHTS3, type INTEGER)
		/// </summary>
	    public int Rights3
	    {
	        get
	        {
	            return _rights3;
	        }
	        set
	        {
	            _rights3 = value;
	        }
		}

		/// <summary>
		/// Note (DB field NOTE, type varchar (1000))
		/// </summary>
		public string Note
		{
			get
			{
				return _note;
			}
			set
			{
				_note = value;
			}
		}

		/// <summary>
		/// Gender (DB field GENDER, type TINYINT)
		/// </summary>
		public Genders Gender
		{
			get
			{
				return _gender;
			}
			set
			{
				_gender = value;
			}
		}

		public PersonalCardTypes PersonalCardType
		{
			get
			{
				// Bit 0x4000 of Flags selects a vehicle card. Setting this property changes only
				// that bit.
				if ((Flags & 0x00004000) != 0x00004000)
				return PersonalCardTypes.Person;
				else
					return PersonalCardTypes.Vehicle;
			}
			set
			{
				if (value == PersonalCardTypes.Person)
					Flags &= ~0x00004000;
				else
					Flags |= 0x00004000;
			}
		}

		/// <summary>
		/// (DB field TEXT1, type varchar(50))
		/// </summary>
		public string Text1
		{
			get
			{
				return _text1;
			}
			set
			{
				_text1 = value;
			}
		}

		/// <summary>
		/// (DB field TEXT2, type varchar(50))
		/// </summary>
		public string Text2
		{
			get
			{
				return _text2;
			}
			set
			{
				_text2 = value;
			}
		}

		/// <summary>
		/// (DB field INT1, type INTEGER)
		/// </summary>
		public int Int1
		{
			get
			{
				return _int1;
			}
			set
			{
				_int1 = value;
			}
		}

		/// <summary>
		/// (DB field INT2, type INTEGER)
		/// </summary>
		public int Int2
		{
			get
			{
				return _int2;
			}
			set
			{
				_int2 = value;
			}
		}

		/// <summary>
		/// (DB field GUID, type CHAR(36))
		/// </summary>
		public Guid Guid
		{
			get
			{
				return _guid;
			}
			set
			{
				_guid = value;
			}
		}

	public DateTime? GDPR_Agreement
	{
	    get
	    {
	        return _gdpr_agreement;
	    }
	    set
	    {
	        _gdpr_agreement = value;
	    }
	}

		public DateTime? GDPR_Email
		{
			get
			{
				return _gdpr_email;
			}
			set
			{
				_gdpr_email = value;
			}
		}
		#endregion
        #endregion
		#region Constructors

		public IDPerson
			()
		{
			//init
			_loginName = string.Empty;
			_loginPassword = string.Empty;
			_name = string.Empty;
			_family = string.Empty;
			_surname = string.Empty;
			_title = "";
			_pin = string.Empty;
			_workplace = string.Empty;
			_workFunction = string.Empty;
			_personalNumber = string.Empty;
			_telephone = string.Empty;
			_mobile = string.Empty;
			_eMail = string.Empty;
			_flags = 2;
			// A new person's card expires at the start of tomorrow and permissions start at
			// today's midnight, both in local time.
			_cardExp = DateTime.Now.AddDays(1).Date;
			_permissionValidFrom = DateTime.Now.Date;
			_rawPassword = string.Empty;
			_note = string.Empty;
			_text1 = string.Empty;
			_text2 = string.Empty;
			_guid = Guid.Empty;
		}

		/// <summary>
		/// Setting through ParentFolder also copies the folder Id.
		/// </summary>
		internal IDPerson
			(IDFolder parentIDSromItem)
			: this()
		{
			ParentFolder = parentIDSromItem;
		}

		/// <summary>
		/// Internal non-default constructor
		/// </summary>
		internal IDPerson
			(IDFolder parentIDSromItem, 	//ParentFolder
			int id, 
			string name, 
			string family, 
			string title, 
			string personalNumber,
			string loginName,
			string workplace,
			DateTime cardExp, 
			int rights, 
			int flags,
			string workFunction,
			int cardByte1,
			int cardByte2,
			int rights2,
			DateTime permissionValidFrom,
			int rights3,
			Genders gender,
			string note,
			string text1,
			string text2,
			int int1, 
			int int2
			)
			: this()
		{
			//set data
			ParentFolder = parentIDSromItem;
			Id = id;
			Name = name;
			Family = family;
			Title = title;
			PersonalNumber = personalNumber;
			LoginName = loginName;
			Workplace = workplace;
			CardExp = cardExp;
			Rights = rights;
			Flags = flags;
			WorkFunction = workFunction;
			CardByte1 = cardByte1;
			CardByte2 = cardByte2;
			Rights2 = rights2;
	        Rights3 = rights3;
			Gender = gender;
			Note = note;
			Text1 = text1;
			Text2 = text2;
			Int1 = int1;
			Int2 = int2;
			PermissionValidFrom = permissionValidFrom;
		}

		#endregion
		#region Public methods

		/// <summary>
        /// ToSring is overrided
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return IDPersonText(Family, Name, Title, PersonalNumber);
        }

		/// <summary>
		/// Creates WinForms autocomplete text of person
		/// </summary>
		/// <returns></returns>
		public string AutoCompleteString(string folderName)
		{
			// Name and Title are compared with string.Empty, so a null value is appended as if it
			// had text. A missing personal number is shown as "-" together with the folder name.
			string ret = Family;
			if (Name != string.Empty) ret += " " + Name;
			if (Title != string.Empty) ret += ", " + Title;
			if (!string.IsNullOrEmpty(PersonalNumber)) ret += " (" + PersonalNumber + ", " + folderName + ")";
			else ret += " (-, " + folderName + ")";
			return ret;
		}

		/// <summary>
		/// Person is administrator?
		/// </summary>
		/// <returns></returns>
		public bool IsAdministrator()
		{
			return (Rights & 0x00000001) == 0x00000001;
		}

		public bool IsGroupOperator()
		{
			// Administrator (Rights bit 0x1) implies every Is...() right check that calls
			// IsAdministrator(). The Rights2 properties do not include it.
			return ((Rights & 0x00000004) == 0x00000004) || IsAdministrator();
		}

		public bool LocalPersonOperator
		{
			get
			{
				return (Rights & 0x00000008) == 0x00000008;
			}
			set
			{
				if (value)
					Rights |= 0x00000008;
				else
					Rights &= ~0x00000008;
			}
		}

		public bool IsPersonOperator()
		{
			return ((Rights & 0x00000008) == 0x00000008) || IsAdministrator();
		}

		public bool IsArchiveOperator()
		{
			return ((Rights & 0x00000010) == 0x00000010) || IsAdministrator();
		}

		public bool IsAttendanceAdministrator()
		{
			return ((Rights & 0x00000020) == 0x00000020) || IsAdministrator();
		}

		public bool IsAttendanceOperator()
		{
			// Being an attendance administrator, or an administrator through that route, implies
			// operator rights.
			return ((Rights & 0x00000040) == 0x00000040) || IsAttendanceAdministrator();
		}

		public bool IsVisOperator()
		{
			return ((Rights & 0x00000080) == 0x00000080) || IsAdministrator();
		}

		public bool IsCardOperator()
		{
			return ((Rights & 0x00000100) == 0x00000100) || IsAdministrator();
		}

		public bool IsRecepceOperator()
		{
			return ((Rights & 0x00000200) == 0x00000200) || IsAdministrator();
		}

		public bool IsGTOperator()
		{
			return ((Rights & 0x00000800) == 0x00000800) || IsAdministrator();
		}

		public bool IsGTManager()
		{
			return ((Rights & 0x00001000) == 0x00001000) || IsAdministrator();
		}

		public bool IsPMOperator()
		{
			return ((Rights &0x00008000) == 0x00008000) || IsAdministrator();
		}

		public bool IsPMManager()
		{
			// Tests bit 0x8000 of Flags, not Rights. That bit is not listed in the Flags summary.
			return ((Flags & 0x00008000) == 0x00008000) || IsAdministrator();
		}

		public bool IsBOUser()
		{
			return ((Rights & 0x00002000) == 0x00002000) || IsAdministrator();
		}

		public bool IsBOManager()
		{
			return ((Rights & 0x00004000) == 0x00004000) || IsAdministrator();
		}




		/// <summary>
		/// LocalEventActivator - apply events for local team
		/// </summary>
		public bool IsLocalEventActivator
		{
			get
			{
				return (Rights2 & 0x00000001) == 0x00000001;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000001;
				else
					Rights2 &= ~0x00000001;
			}
		}

		/// <summary>
		/// GS Operator
		/// </summary>
		public bool IsGSOperator
		{
			get
			{
				return (Rights2 & 0x00000002) == 0x00000002;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000002;
				else
					Rights2 &= ~0x00000002;
			}
		}

		/// <summary>
		/// GlobalArchiveOperator
		/// </summary>
		public bool IsGlobalArchiveOperator
		{
			get
			{
				return (Rights2 & 0x00000004) == 0x00000004;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000004;
				else
					Rights2 &= ~0x00000004;
			}
		}

		/// <summary>
		/// GlobalVoyeur
		/// </summary>
		public bool IsGlobalVoyeur
		{
			get
			{
				return (Rights2 & 0x00000008) == 0x00000008;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000008;
				else
					Rights2 &= ~0x00000008;
			}
		}

		/// <summary>
		/// GlobalEventActivator
		/// </summary>
		public bool IsGlobalEventActivator
		{
			get
			{
				return (Rights2 & 0x00000010) == 0x00000010;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000010;
				else
					Rights2 &= ~0x00000010;
			}
		}

		/// <summary>
		/// GlobalUsersAdministrator
		/// </summary>
		public bool IsGlobalUserAdministrator
		{
			get
			{
				return (Rights2 & 0x00000020) == 0x00000020;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000020;
				else
					Rights2 &= ~0x00000020;
			}
		}

		/// <summary>
		/// Spare cards
		/// </summary>
		public bool IsSpareCardsIssuer
		{
			get
			{
				return (Rights2 & 0x00000040) == 0x00000040;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000040;
				else
					Rights2 &= ~0x00000040;
			}
		}

		/// <summary>
		/// Local Time zones
		/// </summary>
		public bool IsLocalScheduleOperator
		{
			get
			{
				return (Rights2 & 0x00000100) == 0x00000100;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000100;
				else
					Rights2 &= ~0x00000100;
			}
		}

		/// <summary>
		/// Local User Editing
		/// </summary>
		public bool IsLocalUserFlagsOperator
		{
			get
			{
				return (Rights2 & 0x00000200) == 0x00000200;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000200;
				else
					Rights2 &= ~0x00000200;
			}
		}
		/// <summary>
		/// KreditOperator
		/// </summary>
		public bool IsKreditOperator
		{
			get
			{
				return (Rights2 & 0x00000400) == 0x00000400;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000400;
				else
					Rights2 &= ~0x00000400;
			}
		}

		/// <summary>
		/// KreditAdministrator
		/// </summary>
		public bool IsKreditAdministrator
		{
			get
			{
				return (Rights2 & 0x00000800) == 0x00000800;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000800;
				else
					Rights2 &= ~0x00000800;
			}
		}

		/// <summary>
		/// GlobalUsersFlagsOperator
		/// </summary>
		public bool IsGlobalUserFlagsOperator
		{
			get
			{
				return (Rights2 & 0x00000080) == 0x00000080;
			}
			set
			{
				if (value)
					Rights2 |= 0x00000080;
				else
					Rights2 &= ~0x00000080;
			}
		}

		/// <summary>
		/// EHS right property
		/// </summary>
		public bool IsEHSAdministrator
		{
			get
			{
				return (Rights2 & 0x00001000) == 0x00001000;
			}
			set
			{
				if (value)
					Rights2 |= 0x00001000;
				else
					Rights2 &= ~0x00001000;
			}
		}

		/// <summary>
		/// GlobalDataTransfererRight
		/// </summary>
		public bool IsGlobalDataTransferer
		{
			get
			{
				return (Rights2 & 0x00002000) == 0x00002000;
			}
			set
			{
				if (value)
					Rights2 |= 0x00002000;
				else
					Rights2 &= ~0x00002000;
			}
		}

		/// <summary>
		/// VIS residnet photographer
		/// </summary>
		public bool IsVisResidentPhotographer
		{
			get
			{
				return (Rights2 & 0x00004000) == 0x00004000;
			}
			set
			{
				if (value)
					Rights2 |= 0x00004000;
				else
					Rights2 &= ~0x00004000;
			}
		}

		/// <summary>
		/// GraphScheduleDesignerRight
		/// </summary>
		public bool IsGSDesigner
		{
			get
			{
				return (Rights2 & 0x00008000) == 0x00008000;
			}
			set
			{
				if (value)
					Rights2 |= 0x00008000;
				else
					Rights2 &= ~0x00008000;
			}

		}

		/// <summary>
		/// Editing of SwapBytes flag
		/// </summary>
		public bool SwapBytes
		{
			get
			{
				return (Flags & 0x00000008) == 0x00000008;
			}
			set
			{
				// The setter writes only on an actual change. Setting the same value leaves Flags
				// untouched.
				if (SwapBytes != value)
				{
					if (value)
						Flags |= 0x00000008;
					else
						Flags &= ~(0x00000008);
				}
			}
		}

		/// <summary>
		/// Editing of Deleted flag
		/// </summary>
		public bool Deleted
		{
			get
			{
				return (Flags & 0x00000001) == 0x00000001;
			}
			set
			{
				if (value)
					Flags |= 0x00000001;
				else
					Flags &= ~0x00000001;
			}
		}


		/// <summary>
		/// Editing of LoginBlocked flag
		/// </summary>
		public bool LoginBlocked
		{
			get
			{
				return (Flags & 0x00000002) == 0x00000002;
			}
			set
			{
				if (value)
					Flags |= 0x00000002;
				else
					Flags &= ~0x00000002;
			}
		}

		/// <summary>
		/// Editing of AccessDenied flag
		/// </summary>
		public bool AccessDenied
		{
			get
			{
				return (Flags & 0x00000004) == 0x00000004;
			}
			set
			{
				if (AccessDenied != value)
				{
					if (value)
						Flags |= 0x00000004;
					else
						Flags &= ~0x00000004;
				}
			}
		}

		public bool UserFlag01
		{
			get
			{
				return (Flags & 0x00000010) == 0x00000010;
			}
			set
			{
				if (value != UserFlag01)
				{
					if (value)
						Flags |= 0x00000010;
					else
						Flags &= ~0x00000010;
				}
			}
		}

		public bool UserFlag02
		{
			get
			{
				return (Flags & 0x00000020) == 0x00000020;
			}
			set
			{
				if (value != UserFlag02)
				{
					if (value)
						Flags |= 0x00000020;
					else
						Flags &= ~0x00000020;
				}
			}
		}

		public bool UserFlag03
		{
			get
			{
				return (Flags & 0x00000040) == 0x00000040;
			}
			set
			{
				if (value != UserFlag03)
				{
					if (value)
						Flags |= 0x00000040;
					else
						Flags &= ~0x00000040;
				}
			}
		}

		public bool UserFlag04
		{
			get
			{
				return (Flags & 0x00000080) == 0x00000080;
			}
			set
			{
				if (value != UserFlag04)
				{
					if (value)
						Flags |= 0x00000080;
					else
						Flags &= ~0x00000080;
				}
			}
		}

		public bool BypassAPB
		{
			get
			{
				return (Flags & 0x00000100) == 0x00000100;
			}
			set
			{
				if (value != BypassAPB)
				{
					if (value)
						Flags |= 0x00000100;
					else
						Flags &= ~0x00000100;
				}
			}
		}

		public bool BypassKredit
		{
			get
			{
				return (Flags & 0x00000200) == 0x00000200;
			}
			set
			{
				if (value != BypassKredit)
				{
					if (value)
						Flags |= 0x00000200;
					else
						Flags &= ~0x00000200;
				}
			}
		}

		public bool OfficeReleaseEnabled
		{
			get
			{
				return (Flags & 0x00000400) == 0x00000400;
			}
			set
			{
				if (value != OfficeReleaseEnabled)
				{
					if (value)
						Flags |= 0x00000400;
					else
						Flags &= ~0x00000400;
				}
			}
		}

		public bool OfficeLockEnabled
		{
			get
			{
				return (Flags & 0x00000800) == 0x00000800;
			}
			set
			{
				if (value != OfficeLockEnabled)
				{
					if (value)
						Flags |= 0x00000800;
					else
						Flags &= ~0x00000800;
				}
			}
		}

		public bool IsEHSResponsiblePerson
		{
			get
			{
				return (Flags & 0x00001000) == 0x00001000;
			}
			set
			{
				if (value != IsEHSResponsiblePerson)
				{
					if (value)
						Flags |= 0x00001000;
					else
						Flags &= ~0x00001000;
				}
			}
		}

		public bool IsEHSManager
		{
			get
			{
				return (Flags & 0x00002000) == 0x00002000;
			}
			set
			{
				if (value != IsEHSManager)
				{
					if (value)
						Flags |= 0x00002000;
					else
						Flags &= ~0x00002000;
				}
			}
		}

		public bool IsGDPRExcluded
		{
			get
			{
				return (Flags & 0x00010000) == 0x00010000;
			}
			set
			{
				if (value != IsGDPRExcluded)
				{
					if (value)
						Flags |= 0x00010000;
					else
						Flags &= ~0x00010000;
				}
			}
		}

		public byte[] Portrait
		{
			get
			{
				return _portrait;
			}
			// Any assignment marks the portrait as changed, even if it is the same array or null.
			// Nothing here clears the mark.
			set
			{
				_portrait = value;
				_portraitChanged = true;
			}
		}

		public bool PortraitChanged
		{
			get
			{
				return _portraitChanged;
			}
		}


		#endregion


		#region Static methods

		/// <summary>
		/// Database version 64 and later restrict uploading to administrators and global data
		/// transferers. Older versions also accept several operator rights.
		/// </summary>
		public bool CanUploadData(int SelriVexDBVersion)
		{
			if (SelriVexDBVersion >= 64)
			{
				if (IsAdministrator() || IsGlobalDataTransferer)
					return true;
				else
					return false;
			}
			else
			{
				if (IsAdministrator() || IsGlobalUserAdministrator || IsGroupOperator() || IsCardOperator() || IsGlobalEventActivator || IsPersonOperator() || IsLocalScheduleOperator || IsLocalEventActivator)
					return true;
				else
					return false;
			}
		}


        /// <summary>
        /// Empty parts are omitted with their separators. Example: ("Novak", "Jan", "", "12") gives
        /// "Novak Jan (12)".
        /// </summary>
        public static string IDPersonText(string family, string name, string title, string personalNumber)
        {
            string ret = family;
            if (name != string.Empty) ret += " " + name;
            if (title != string.Empty) ret += ", " + title;
            if (personalNumber != string.Empty) ret += " (" + personalNumber + ")";
            return ret;
        }

		public static string CSVHeader()
		{
			// The names are the CSV column headings and follow the same order as ToCSVLine.
			return string.Join(",",
			new string[] { "Id", "CiziKlic1", "CiziKlic2", "Prijmeni", "RodnePrijmeni", "Jmeno", "Titul", "OsobniCislo", "Funkce", "Pracoviste", "Telefon", "Mobil", "E-mail" });
		}

		/// <summary>
		/// Column order must match CSVHeader and FromCSV. Values are not quoted, so a comma or
		/// semicolon inside a field breaks re-import.
		/// </summary>
		public string ToCSVLine()
		{
			return string.Join(",", 
			new string[] {Id.ToString(), HRKey1.ToString(), HRKey2.ToString(), 
			_family, Surname, _name, Title, PersonalNumber, WorkFunction, Workplace, Telephone, Mobile, EMail});
		}

		/// <summary>
		/// Splits on both ',' and ';', so a field containing either character shifts every later
		/// column. At least 4 columns are required (Id, both HR keys, family name). Missing
		/// trailing columns keep their defaults. Columns beyond 13 are ignored. A non-numeric key
		/// throws FormatException from int.Parse.
		/// </summary>
		public static IDPerson FromCSV(string csv)
		{
			IDPerson retPers = new IDPerson();
			string[] parts = csv.Split(",;".ToCharArray());
			if (parts.Length > 3)
			{
				// An empty Id or HR key column leaves the value at 0 instead of failing.
				if (parts[0] != string.Empty)
					retPers.Id = int.Parse(parts[0]);
				if (parts[1] != string.Empty)
					retPers.HRKey1 = int.Parse(parts[1]);
				if (parts[2] != string.Empty)
					retPers.HRKey2 = int.Parse(parts[2]);
				retPers._family = parts[3];
				if (parts.Length > 4)
				{
					retPers.Surname = parts[4];
					if (parts.Length > 5)
					{
						retPers._name = parts[5];
						if (parts.Length > 6)
						{
							retPers.Title = parts[6];
							if (parts.Length > 7)
							{
								retPers.PersonalNumber = parts[7];
								if (parts.Length > 8)
								{
									retPers.WorkFunction = parts[8];
									if (parts.Length > 9)
									{
										retPers.Workplace = parts[9];
										if (parts.Length > 10)
										{
											retPers.Telephone = parts[10];
											if (parts.Length > 11)
											{
												retPers.Mobile = parts[11];
												if (parts.Length > 12)
													retPers.EMail = parts[12];
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else
				throw new ArgumentException(string.Format(rsErrorCols, csv));
			return retPers;
		}

		/// <summary>
		/// Shows denied access as struck-through and an expired or not-yet-valid card as bold. When
		/// both apply, both classes are combined. Validity is checked against the local clock at
		/// the time of the call.
		/// </summary>
		public string ToHTMLStringForAccessList(string plan, string accessGroupName)
		{
			string format;
			if (AccessDenied)
				if (CardExp < System.DateTime.Now || PermissionValidFrom > System.DateTime.Now)
					format = " class=\"skrtnuto, tucne\"";
				else
					format = " class=\"skrtnuto\"";
			else if (CardExp < System.DateTime.Now || PermissionValidFrom > System.DateTime.Now)
				format = " class=\"tucne\"";
			else
				format = string.Empty;

			string s = string.Format("\t\t\t<td{0}>", format) + WebUtility.HtmlEncode(Family) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + WebUtility.HtmlEncode(Name) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + WebUtility.HtmlEncode(Title) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + ((PersonalNumber.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(PersonalNumber)) + "</td>\r\n";
			// The time is shown only when it is not midnight, so whole-day values display as a
			// date alone.
			s += string.Format("\t\t\t<td{0}>", format) + PermissionValidFrom.ToShortDateString() + ((PermissionValidFrom.Minute != 0 || PermissionValidFrom.Hour != 0) ? "&nbsp;" + PermissionValidFrom.ToShortTimeString() : string.Empty) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + CardExp.ToShortDateString() + ((CardExp.Minute != 0 || CardExp.Hour != 0) ? "&nbsp;" + CardExp.ToShortTimeString() : string.Empty) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + (AccessDenied ? "X" : "&nbsp;") + "</td>\r\n";
			if (ParentFolder != null)
				s += string.Format("\t\t\t<td{0}>", format) + WebUtility.HtmlEncode(ParentFolder.Name) + "</td>\r\n";
			else
				s += string.Format("\t\t\t<td{0}>&nbsp;</td>\r\n", format);
			// accessGroupName and plan are inserted without HTML encoding, unlike the person's own
			// fields, so callers must pass markup-ready text.
			s += string.Format("\t\t\t<td{0}>", format) + accessGroupName + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + plan + "</td>\r\n";


			return s;
		}

		public string ToHTMLStringForGroupMembersList()
		{
			string format;
			if (AccessDenied)
				if (CardExp < System.DateTime.Now || PermissionValidFrom > System.DateTime.Now)
					format = " class=\"skrtnuto, tucne\"";
				else
					format = " class=\"skrtnuto\"";
			else if (CardExp < System.DateTime.Now || PermissionValidFrom > System.DateTime.Now)
				format = " class=\"tucne\"";
			else
				format = string.Empty;


			// Empty text becomes &nbsp; so the table cell keeps its borders. The access list does
			// this only for the personal number.
			string s = string.Format("\t\t\t<td{0}>", format) + ((Family.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(Family)) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + ((Name.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(Name)) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + ((Title.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(Title)) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + ((PersonalNumber.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(PersonalNumber)) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + PermissionValidFrom.ToShortDateString() + ((PermissionValidFrom.Minute != 0 || PermissionValidFrom.Hour !=0) ? "&nbsp;" + PermissionValidFrom.ToShortTimeString() : string.Empty) + "</td>\r\n"; 
			s += string.Format("\t\t\t<td{0}>", format) + CardExp.ToShortDateString() + ((CardExp.Minute != 0 || CardExp.Hour != 0) ? "&nbsp;" + CardExp.ToShortTimeString() : string.Empty) + "</td>\r\n";
			s += string.Format("\t\t\t<td{0}>", format) + (AccessDenied ? "X" : "&nbsp;") + "</td>\r\n";
			if (ParentFolder != null)
				s += string.Format("\t\t\t<td{0}>", format) + WebUtility.HtmlEncode(ParentFolder.Name) + "</td>\r\n";
			else
				s += string.Format("\t\t\t<td{0}>&nbsp;</td>\r\n", format);

			return s;
		}

		#endregion

	}//class


    #region IDCare class
    /// <summary>
    /// Holds an 8-byte card code with byte 0 least significant, and converts it to and from hex
    /// text and ulong.
    /// </summary>
    internal class IDCardCode
    {
		public static string rsErrorLenghtCode = "Neplatná délka kódu karty ({0}B).";
        #region Vars

        private byte[] _code = new byte[8];

        #endregion

        #region Constructors

		public IDCardCode()
		{ }

        public IDCardCode(string cardCodeString)
        {
            _code = ByteArrayFromString(cardCodeString);
        }

		/// <summary>
		/// Uses "X16" so the value is padded to exactly 16 digits, which round-trips through
		/// ByteArrayFromString and Uid back to the same ulong.
		/// </summary>
		public IDCardCode(ulong uid)
		{
			_code = ByteArrayFromString(uid.ToString("X16"));
		}

		/// <summary>
		/// Copies at most 8 bytes. A shorter array leaves the remaining bytes at 0. A longer array
		/// throws only after the first 8 bytes have been copied into this instance.
		/// </summary>
		public IDCardCode(byte[] code)
		{
			for (int i = 0; i < code.Length; i++)
			{
				if (i > 7) throw new Exception(string.Format(rsErrorLenghtCode, code.Length));
				_code[i] = code[i];
			}
		}

		/// <summary>
		/// Always reads exactly 8 bytes starting at startIndex, so the source must hold startIndex
		/// + 8 bytes or indexing throws. The length check inside the loop can never fire, because i
		/// - startIndex never exceeds 7.
		/// </summary>
		public IDCardCode(byte[] code, int startIndex)
		{
			for (int i = startIndex; i < startIndex + 8; i++)
			{
				if (i - startIndex > 7) throw new Exception(string.Format(rsErrorLenghtCode, code.Length));
				_code[i - startIndex] = code[i];
			}
		}

        #endregion

        #region Properties

        /// <summary>
        /// Reads the bytes as little-endian, so byte 0 is the least significant. With the hex
        /// constructor, Uid reproduces the number the hex text stands for. Example: "1A2B" gives
        /// 0x1A2B.
        /// </summary>
        public ulong Uid
		{
			get
			{
				ulong retval = 0;
				for (int i = 0; i < _code.Length; ++i)
				{
					retval += ((ulong)_code[i] << (i * 8));
				}
				return retval;
			}
		}
        #endregion


        #region Public Methods

        /// <summary>
        /// Prepends each byte, so the highest index comes first in the text. This is the inverse of
        /// ByteArrayFromString and always gives 16 hex digits, e.g. "0000000000001A2B".
        /// </summary>
        public override string ToString()
        {
            string retval = "";

            foreach (byte b in _code)
                retval = b.ToString("X2") + retval;

            return retval;
        }

        /// <summary>
        /// Index must be 0 to 7. Other values throw IndexOutOfRangeException.
        /// </summary>
        public byte this[int Index]
        {
            set
            {
                _code[Index] = value;
            }

            get
            {
                return _code[Index];
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parses hex text from the right, two digits per byte, so the last two digits land in byte
        /// 0 (little-endian). Example: "1A2B" gives ret[0]=0x2B, ret[1]=0x1A, other bytes 0. An odd
        /// length leaves the leading single digit as its own byte: "ABC" gives ret[0]=0xBC,
        /// ret[1]=0x0A. More than 16 digits makes the index run past 7 and throws, and a non-hex
        /// digit makes byte.Parse throw. An empty string yields all zero bytes.
        /// </summary>
        private static byte[] ByteArrayFromString(string cardCodeString)
        {
            byte[] ret = new byte[8];

            int counter = 0;
            int retIndex = 7;
            string tempString = "";
            for (int i = cardCodeString.Length - 1; i >= 0; i--)
            {
                counter++;
                tempString = cardCodeString[i].ToString() + tempString;
                counter = counter % 2;

                // The i == 0 test flushes a leftover single leading digit that never completes a
                // pair.
                if ((counter == 0) || (i == 0))
                {
                    // retIndex starts at 7, so 7 - retIndex counts up from 0 and fills the array
                    // from the low end.
                    ret[7 - retIndex] = byte.Parse(tempString, System.Globalization.NumberStyles.HexNumber);
                    tempString = "";
                    retIndex--;
                }
            }

            return ret;
        }

        #endregion

        #region Public static Methods

        public static IDCardCode FromString(string cardCodeString)
        {
            return new IDCardCode(cardCodeString);
        }

		/// <summary>
		/// x must be an IDCardCode, otherwise the call fails with NullReferenceException.
		/// </summary>
		public int Compare(object x, Object y)
		{
			return (x as IDCardCode).CompareTo(y);
		}

		/// <summary>
		/// Compares byte 0 first. Because byte 0 is the least significant byte of Uid, this order
		/// is not the numeric order of Uid. The argument must be an IDCardCode.
		/// </summary>
		public int CompareTo(object obj)
		{
			for (int i = 0; i < 8; i++)
			{
				if (this[i] > (obj as IDCardCode)[i])
					return 1;
				else if (this[i] < (obj as IDCardCode)[i])
					return -1;
			}
			return 0;
		}

		/// <summary>
		/// Returns a new array, so changing it does not affect this code.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] ret = new byte[8];
			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = this[i];
			}
			return ret;
		}

        /// <summary>
        /// Tests if string is card code (ONLY hexadecimal digits - maximally 16 digits)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool IsCardCode(string text)
        {
            // Accepts 1 to 16 characters, the most that fit into 8 bytes. An empty string is
            // rejected here, even though the string constructor would turn it into an all-zero
            // code.
            if ((text.Length > 16) || (text.Length < 1))
                return false;
            for(int i = 0; i < text.Length; i++)
            {
                // char.IsNumber also accepts non-ASCII numeric characters, which byte.Parse with
                // HexNumber will then reject.
                if((!char.IsNumber(text, i)) && (text[i] != 'A') && (text[i] != 'B') && (text[i] != 'C') && (text[i] != 'D') && (text[i] != 'E') && (text[i] != 'F')
                    && (text[i] != 'a') && (text[i] != 'b') && (text[i] != 'c') && (text[i] != 'd') && (text[i] != 'e') && (text[i] != 'f'))
                    return false;
            }
            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Tests if this cardcode is null
        /// </summary>
        /// <returns></returns>
        public bool IsNull()
        {
            // A code is null when every one of the 8 bytes is zero. A new IDCardCode() is null in
            // this sense.
            for (int i = 0; i < _code.Length; i++)
            {
                if (_code[i] != 0) return false;
            }

            return true;
        }

        public static IDCardCode Parse(string value)
        {
            return new IDCardCode(value);
        }

        #endregion
    }
    #endregion

}//namespace
