/*
 * Models a person (card holder) record and two helper types. IDPerson keeps identity text,
 * validity dates and a folder link, plus four integer bit masks (Flags, Rights, Rights2, Rights3).
 * Its many boolean members read or flip single bits of those masks. It also turns a record into
 * display text, a fixed 13-column CSV line (and parses one back), and HTML table-row fragments.
 * IDPersonCollection is a typed list of IDPerson references over CollectionBase. IDPersonRight
 * pairs a person id with a folder or group id, a rights mask and a display text.
 */
using System;
using System.Collections;
using System.Net;
using RALLARIO.Winform.Utils;

namespace VallaFen.Core
{
	/// <summary>
	/// Most state is plain get/set storage. Flags, Rights, Rights2 and Rights3 are bit masks: every
	/// boolean property or IsXxx method below tests or changes one named bit, and the other bits
	/// stay untouched. ParentFolder and IdFolder are kept in step, and Portrait and Status share
	/// the portrait-changed flag.
	/// </summary>
	public class IDPerson
	{
		#region Internal data

        private int _id;
        private string _loginName;
        private string _loginPassword;
        private string _name;
        private string _family;
        private string _surname;
        private string _title;
        private string _pin;
        /// <summary>
        /// This public field is the same storage that the Workplace property reads and writes, so a
        /// write through either one is seen by both.
        /// </summary>
        public string _workplace;
		private string _workFunction;
		private string _personalNumber;
		private string _telephone;
		private string _mobile;
		private string _eMail;
		private int _hRKey1;
		private int _hRKey2;
		/// <summary>
		/// This is the card-state bit mask. SwapBytes, Deleted, LoginBlocked, AccessDenied, the
		/// user flags, the bypass and office flags, the EHS, GDPR and lottery flags, and
		/// PersonalCardType all live here as single bits.
		/// </summary>
		private int _flags;
		/// <summary>
		/// This is the first rights bit mask. The IsXxx() methods test it, and most of them also
		/// return true for an administrator.
		/// </summary>
		private int _rights;
		private DateTime _cardExp;
        private DateTime _permissionValidFrom;
        /// <summary>
        /// The folder reference and _idFolder are linked. Setting ParentFolder copies the folder's
        /// Id into _idFolder, and _idFolder alone matters only while no folder object is attached.
        /// </summary>
        private IDFolder _parentFolder;
		/// <summary>
		/// Every constructor creates this as an empty collection, so it is not null after
		/// construction unless a caller assigns null.
		/// </summary>
		public IDAccessGroupCollection AccessGroups;
		private byte[] _portrait;
		public int IdPortrait;
		/// <summary>
		/// This is set when Portrait is assigned and cleared when Status is assigned. It therefore
		/// reports a portrait change made since the last status update.
		/// </summary>
		private bool _portraitChanged;
		private LoadStatus _status;
		/// <summary>
		/// This is the second rights bit mask. The boolean properties over it test their own bit
		/// only, with no administrator fallback.
		/// </summary>
		private int _rights2;
		private int _cardByte1;
		private int _cardByte2;
        private object _tag = null;
		private string _rawPassword;
		/// <summary>
		/// This is the fallback folder id, used by IdFolder only while ParentFolder is null.
		/// </summary>
		private int _idFolder;
        /// <summary>
        /// This is the third rights bit mask, holding the lottery operator and lottery manager
        /// bits.
        /// </summary>
        private int _rights3;
        private string _note;
        private Genders _gender;
        private string _text1;
        private string _text2;
        private int _int1;
        private int _int2;
        private Guid _guid;
        /// <summary>
        /// Both GDPR dates are nullable, so null means no date was recorded. The constructors leave
        /// them null.
        /// </summary>
        private DateTime? _gdpr_agreement;
        private DateTime? _gdpr_email;

        #endregion

        #region Properties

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
        [Importable("rsiLoginName", false, true)]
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
        [Importable("rsiLoginPassword", false, true)]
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
        [Importable("rsiName", false, true)]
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
        [Importable("rsiFamily", true, true)]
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
        [Importable("rsiSurname", false, true)]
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
        [Importable("rsiTitle", false, true)]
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
        [Importable("rsiPIN", false, true)]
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
        [Importable("rsiWorkplace", false, true)]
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
        [Importable("rsiWorkFunction", false, true)]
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
        [Importable("rsiPersonalNumber", false, true)]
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
        [Importable("rsiPhone", false, true)]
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
        [Importable("rsiMobile", false, true)]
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
        [Importable("rsiEmail", false, true)]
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
        [Importable("rsiHRKey1", false, true)]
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
        [Importable("rsiHRKey2", false, true)]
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
        /// Assigning a folder also stores its Id in _idFolder, and assigning null resets that id to
        /// 0. A later IdFolder read is then consistent either way.
        /// </summary>
        public IDFolder ParentFolder
        {
            get
            {
                return _parentFolder;
            }
            set
            {
                _parentFolder = value;
                if (_parentFolder != null)
                    _idFolder = _parentFolder.Id;
                else
                    _idFolder = 0;
            }
        }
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
        /// <summary>
        /// A live ParentFolder wins over the stored id. Setting IdFolder while a folder is attached
        /// changes _idFolder, but reads keep returning the folder's Id until ParentFolder is set to
        /// null.
        /// </summary>
        public int IdFolder
        {
            get
            {
                if (ParentFolder != null)
                    return ParentFolder.Id;
                return _idFolder;
            }
            set
            {
                _idFolder = value;
            }
        }
        public int Rights3
        {
            get { return _rights3; }
            set { _rights3 = value; }
        }
        /// <summary>
        /// The value is true only when the LotteryOperator bit is set in Rights3. The setter ORs
        /// the bit in or ANDs with its complement. For example, with Rights3 = 0b0101 and a bit of
        /// 0b0100, clearing leaves 0b0001.
        /// </summary>
        public bool IsLotteryOperator
        {
            get { return (_rights3 & (int)IdPersonRights3.LotteryOperator) == (int)IdPersonRights3.LotteryOperator; }
            set
            {
                if (value != IsLotteryOperator)
                {
                    if (value)
                        _rights3 |= (int)IdPersonRights3.LotteryOperator;
                    else
                        _rights3 &= ~(int)IdPersonRights3.LotteryOperator;
                }
            }

        }

        /// <summary>
        /// This works the same way as IsLotteryOperator, but on the LotteryManager bit of Rights3.
        /// </summary>
        public bool IsLotteryManager
        {
            get { return (_rights3 & (int)IdPersonRights3.LotteryManager) == (int)IdPersonRights3.LotteryManager; }
            set
            {
                if (value != IsLotteryManager)
                {
                    if (value)
                        _rights3 |= (int)IdPersonRights3.LotteryManager;
                    else
                        _rights3 &= ~(int)IdPersonRights3.LotteryManager;
                }
            }

        }
        [Importable("rsiNote", false, true)]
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
        [Importable("rsiGender", false, true)]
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




        /// <summary>
        /// The card type is stored only as the LicensePlateCard bit of Flags. Person clears the bit
        /// and every other enum value sets it. Reading back therefore gives only Person or Vehicle.
        /// </summary>
        [Importable("rsiPersonalCardType", false, true)]
        public PersonalCardTypes PersonalCardType
        {
            get
            {
                if ((Flags & (int)PersonCardFlags.LicensePlateCard) == (int)PersonCardFlags.LicensePlateCard)
                    return PersonalCardTypes.Vehicle;
                else
                    return PersonalCardTypes.Person;
            }
            set
            {
                if (value == PersonalCardTypes.Person)
                    Flags &= ~(int)PersonCardFlags.LicensePlateCard;
                else
                    Flags |= (int)PersonCardFlags.LicensePlateCard;
            }
        }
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

        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        #region Bit flags properties

        /// <summary>
        /// This tests only the Admin bit of Rights. The IsXxx() checks below OR this result in, so
        /// an administrator passes them all.
        /// </summary>
        public bool IsAdministrator()
		{
			return ((Rights & (int)IdPersonRights.Admin) == (int)IdPersonRights.Admin);
		}
		
		/// <summary>
		/// The value is true for the GroupAdmin bit or for any administrator.
		/// </summary>
		public bool IsGroupOperator()
		{
            return ((Rights & (int)IdPersonRights.GroupAdmin) == (int)IdPersonRights.GroupAdmin) || IsAdministrator();
		}
        /// <summary>
        /// Unlike IsPersonOperator(), this reads the raw PersonOperator bit with no administrator
        /// fallback. Its setter writes that bit directly into Rights.
        /// </summary>
        public bool LocalPersonOperator
        {
            get { return( (Rights & (int)IdPersonRights.PersonOperator)   == (int)IdPersonRights.PersonOperator);}
            set
            {
                if(value)
                    Rights |= (int)IdPersonRights.PersonOperator;
                else
                    Rights &= ~(int)IdPersonRights.PersonOperator;
            }
          
        }
		/// <summary>
		/// The value is true for the PersonOperator bit or for an administrator. Use
		/// LocalPersonOperator to see or change the stored bit itself.
		/// </summary>
		public bool IsPersonOperator()
		{
            return ((Rights & (int)IdPersonRights.PersonOperator) == (int)IdPersonRights.PersonOperator) || IsAdministrator();
		}
		
		public bool IsArchiveOperator()
		{
            return ((Rights & (int)IdPersonRights.Archive) == (int)IdPersonRights.Archive) || IsAdministrator();
		}
		
		public bool IsAttendanceAdministrator()
		{
            return ((Rights & (int)IdPersonRights.Attendance) == (int)IdPersonRights.Attendance) || IsAdministrator();
		}
        /// <summary>
        /// The value is true for the AttendanceOperator bit, and it falls back to
        /// IsAttendanceAdministrator. That means the Attendance bit or Admin also qualifies.
        /// </summary>
        public bool IsAttendanceOperator()
        {
            return ((Rights & (int)IdPersonRights.AttendanceOperator) == (int)IdPersonRights.AttendanceOperator) || IsAttendanceAdministrator();
        }

        
		
		public bool IsVisOperator()
		{
            return ((Rights & (int)IdPersonRights.VisOperator) == (int)IdPersonRights.VisOperator) || IsAdministrator();
		}
		
		public bool IsCardOperator()
		{
            return ((Rights & (int)IdPersonRights.CardOperator) == (int)IdPersonRights.CardOperator) || IsAdministrator();
		}
		
		public bool IsRecepceOperator()
		{
            return ((Rights & (int)IdPersonRights.Reception) == (int)IdPersonRights.Reception) || IsAdministrator();
		}			

        public bool IsGTOperator()
        {
            return (Rights & (int)IdPersonRights.GTOperator) == (int)IdPersonRights.GTOperator || IsAdministrator();
        }
        public bool IsGTManager()
        {
            return (Rights & (int)IdPersonRights.GTManager) == (int)IdPersonRights.GTManager || IsAdministrator();
        }
        public bool IsBOUser()
        {
            return (Rights & (int)IdPersonRights.BOUser) == (int)IdPersonRights.BOUser || IsAdministrator();
        }
        public bool IsBOManager()
        {
            return (Rights & (int)IdPersonRights.BOManager) == (int)IdPersonRights.BOManager || IsAdministrator();
        }
        public bool IsPMOperator()
        {
            return (Rights & (int)IdPersonRights.PMOperator) == (int)IdPersonRights.PMOperator || IsAdministrator();
        }
        public bool IsPMManager()
        {
            return (Flags & (int)IdPersonRights.PMManager) == (int)IdPersonRights.PMManager || IsAdministrator();
        }
        /// <summary>
        /// The Rights2 properties from here on each map to exactly one bit. The setters OR the bit
        /// in for true and mask it out for false, and no administrator fallback applies.
        /// </summary>
        public bool IsLocalEventActivator
        {
            get { return ((Rights2 & (int)IdPersonRights2.LocalEventActivator) == (int)IdPersonRights2.LocalEventActivator); }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.LocalEventActivator;
                else
                    Rights2 &= ~(int)IdPersonRights2.LocalEventActivator;
            }
        }
        public bool IsGSOperator
        {
            get { return ((Rights2 & (int)IdPersonRights2.GSOperator) == (int)IdPersonRights2.GSOperator); }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GSOperator;
                else
                    Rights2 &= ~(int)IdPersonRights2.GSOperator;
            }

        }

        public bool IsGlobalArchiveOperator
        {
            get { return (Rights2 & (int)IdPersonRights2.GlobalArchiveOperator) == (int)IdPersonRights2.GlobalArchiveOperator; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GlobalArchiveOperator;
                else
                    Rights2 &= ~(int)IdPersonRights2.GlobalArchiveOperator;
            }
        }
        public bool IsGlobalVoyeur
        {
            get { return (Rights2 & (int)IdPersonRights2.GlobalVoyeur) == (int)IdPersonRights2.GlobalVoyeur; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GlobalVoyeur;
                else
                    Rights2 &= ~(int)IdPersonRights2.GlobalVoyeur;
            }
        }
        public bool IsGlobalEventActivator
        {
            get { return (Rights2 & (int)IdPersonRights2.GlobalEventActivator) == (int)IdPersonRights2.GlobalEventActivator; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GlobalEventActivator;
                else
                    Rights2 &= ~(int)IdPersonRights2.GlobalEventActivator;
            }
        }

        public bool IsGlobalUserAdministrator
        {
            get { return (Rights2 & (int)IdPersonRights2.GlobalUserAdministrator) == (int)IdPersonRights2.GlobalUserAdministrator; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GlobalUserAdministrator;
                else
                    Rights2 &= ~(int)IdPersonRights2.GlobalUserAdministrator;
            }
        }


        public bool IsSpareCardsIssuer
        {
            get { return (Rights2 & (int)IdPersonRights2.SpareCardsIssuer) == (int)IdPersonRights2.SpareCardsIssuer; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.SpareCardsIssuer;
                else
                    Rights2 &= ~(int)IdPersonRights2.SpareCardsIssuer;
            }
        }

        public bool IsLocalScheduleOperator
        {
            get { return ((Rights2 & (int)IdPersonRights2.LocalScheduleOperator) == (int)IdPersonRights2.LocalScheduleOperator); }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.LocalScheduleOperator;
                else
                    Rights2 &= ~(int)IdPersonRights2.LocalScheduleOperator;
            }
        }
        public bool IsLocalUserFlagsOperator
        {
            get { return ((Rights2 & (int)IdPersonRights2.LocalUserFlagsOperator) == (int)IdPersonRights2.LocalUserFlagsOperator); }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.LocalUserFlagsOperator;
                else
                    Rights2 &= ~(int)IdPersonRights2.LocalUserFlagsOperator;
            }
        }

        public bool IsKreditOperator
        {
            get { return (Rights2 & (int)IdPersonRights2.KreditOperator) == (int)IdPersonRights2.KreditOperator; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.KreditOperator;
                else
                    Rights2 &= ~(int)IdPersonRights2.KreditOperator;
            }
        }

        public bool IsKreditAdministrator
        {
            get { return (Rights2 & (int)IdPersonRights2.KreditAdministrator) == (int)IdPersonRights2.KreditAdministrator; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.KreditAdministrator;
                else
                    Rights2 &= ~(int)IdPersonRights2.KreditAdministrator;
            }
        }
        public bool IsGlobalUserFlagsOperator
        {
            get { return ((Rights2 & (int)IdPersonRights2.GlobalUserFlagsOperator) == (int)IdPersonRights2.GlobalUserFlagsOperator); }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GlobalUserFlagsOperator;
                else
                    Rights2 &= ~(int)IdPersonRights2.GlobalUserFlagsOperator;
            }
        }

        public bool IsEHSAdministrator
        {
            get { return (Rights2 & (int)IdPersonRights2. EHSAdministrator) == (int)IdPersonRights2. EHSAdministrator; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2. EHSAdministrator;
                else
                    Rights2 &= ~( int)IdPersonRights2. EHSAdministrator;
            }
        }

        public bool IsGlobalDataTransferer
        {
            get { return (Rights2 & (int)IdPersonRights2.GlobalDataTransferer) == (int)IdPersonRights2.GlobalDataTransferer; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GlobalDataTransferer;
                else
                    Rights2 &= ~(int)IdPersonRights2.GlobalDataTransferer;
            }
        }
        public bool IsVisResidentPhotographer
        {
            get { return (Rights2 & (int)IdPersonRights2.VisResidentPhotographer) == (int)IdPersonRights2.VisResidentPhotographer; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.VisResidentPhotographer;
                else
                    Rights2 &= ~(int)IdPersonRights2.VisResidentPhotographer;
            }
        }

        public bool IsGSDesigner
        {
            get { return (Rights2 & (int)IdPersonRights2.GSDesigner) == (int)IdPersonRights2.GSDesigner; }
            set
            {
                if (value)
                    Rights2 |= (int)IdPersonRights2.GSDesigner;
                else
                    Rights2 &= ~(int)IdPersonRights2.GSDesigner;
            }
        }
		
		/// <summary>
		/// The setters of this and several following Flags properties skip the write when the value
		/// already matches. The result is the same as an unconditional set or clear, because both
		/// are idempotent.
		/// </summary>
		public bool SwapBytes
		{
            get
            {
                return ((Flags & (int)PersonCardFlags.SwapBytes) == (int)PersonCardFlags.SwapBytes);
            }
            set
            {
                if (SwapBytes != value)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.SwapBytes;
                    else
                        Flags &= ~(int)PersonCardFlags.SwapBytes;
                }
            }
		}

		/// <summary>
		/// Deleted is only a bit in Flags, so marking a person deleted does not remove the object
		/// from any collection.
		/// </summary>
		public bool Deleted
		{
            get 
            {
                return ((Flags & (int)PersonCardFlags.Deleted) == (int)PersonCardFlags.Deleted);
            }
            set
            {
                if (value)
                    Flags |= (int)PersonCardFlags.Deleted;
                else
                    Flags &= ~(int)PersonCardFlags.Deleted;
            }
		}

		/// <summary>
		/// The constructors start every new person with this bit already set through the default
		/// Flags value. The full constructor then replaces Flags with its argument.
		/// </summary>
		public bool LoginBlocked
		{
            get
            {
                return ((Flags & (int)PersonCardFlags.LoginBlocked) == (int)PersonCardFlags.LoginBlocked);
            }
            set
            {
                if (value)
                    Flags |= (int)PersonCardFlags.LoginBlocked;
                else
                    Flags &= ~(int)PersonCardFlags.LoginBlocked;
            }
		}
		
		public bool AccessDenied
		{
			get 
            {
                return ((Flags & (int)PersonCardFlags.AccessDenied) == (int)PersonCardFlags.AccessDenied);
            }
            set
            {
                if(AccessDenied != value)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.AccessDenied;
                    else
                        Flags &= ~(int)PersonCardFlags.AccessDenied;
                }
           

            }
		}

        /// <summary>
        /// The UserFlag01 to UserFlag04 properties are four independent bits of Flags, each read
        /// and written in the same way.
        /// </summary>
        public bool UserFlag01
        {
            get
            {
                return ( Flags & (int) PersonCardFlags.UserFlag01) == (int)PersonCardFlags.UserFlag01;

            }
            set
            {
                if (value != UserFlag01)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.UserFlag01;
                    else
                        Flags &= ~(int)PersonCardFlags.UserFlag01;
                }
            }
        }

        public bool UserFlag02
        {
            get
            {
                return ( Flags & (int)PersonCardFlags.UserFlag02 ) == (int) PersonCardFlags.UserFlag02;
            }
            set
            {
                if (value != UserFlag02)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.UserFlag02;
                    else
                        Flags &= ~(int)PersonCardFlags.UserFlag02;
                }
    
            }
        }


		
        public bool UserFlag03
        {
            get
            {
                return (Flags & (int)PersonCardFlags.UserFlag03) == (int)PersonCardFlags.UserFlag03;
            }
            set
            {
                if (value != UserFlag03)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.UserFlag03;
                    else
                        Flags &= ~(int)PersonCardFlags.UserFlag03;
                }

               
            }
        }

        public bool UserFlag04
        {
            get
            {
                return (Flags & (int)PersonCardFlags.UserFlag04) == (int)PersonCardFlags.UserFlag04;
            }
            set
            {
                if (value != UserFlag04)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.UserFlag04;
                    else
                        Flags &= ~(int)PersonCardFlags.UserFlag04;
                }

               
            }
        }

        /// <summary>
        /// This and the following Flags properties (bypass, office, EHS, GDPR and lottery) use the
        /// same guarded set/clear pattern on their own bit.
        /// </summary>
        public bool BypassAPB
		{
            get
            {
                return (Flags & (int)PersonCardFlags.BypassAPB) == (int)PersonCardFlags.BypassAPB;
            }
            set
            {
                if (value != BypassAPB)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.BypassAPB;
                    else
                        Flags &= ~(int)PersonCardFlags.BypassAPB;
                }

              
            }
		}

		public bool BypassKredit
		{
            get
            {
                return (Flags & (int)PersonCardFlags.BypassKredit) == (int)PersonCardFlags.BypassKredit;
            }
            set
            {
                if (value != BypassKredit)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.BypassKredit;
                    else
                        Flags &= ~(int)PersonCardFlags.BypassKredit;
                }

               
            }
		}

		public bool OfficeReleaseEnabled
		{
            get
            {
                return (Flags & (int)PersonCardFlags.OfficeReleaseEnabled) == (int)PersonCardFlags.OfficeReleaseEnabled;
            }
            set
            {
                if (value != OfficeReleaseEnabled)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.OfficeReleaseEnabled;
                    else
                        Flags &= ~(int)PersonCardFlags.OfficeReleaseEnabled;
                }

               
            }
		}

		public bool OfficeLockEnabled
		{
            get
            {
                return (Flags & (int)PersonCardFlags.OfficeLockEnabled) == (int)PersonCardFlags.OfficeLockEnabled;
            }
            set
            {
                if (value != OfficeLockEnabled)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.OfficeLockEnabled;
                    else
                        Flags &= ~(int)PersonCardFlags.OfficeLockEnabled;
                }

               
            }
		}

        public bool IsEHSResponsiblePerson
        {
            get
            {
                return (Flags & (int)PersonCardFlags.EHSResponsiblePerson) == (int)PersonCardFlags.EHSResponsiblePerson;
            }
            set
            {
                if (value != IsEHSResponsiblePerson)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.EHSResponsiblePerson;
                    else
                        Flags &= ~(int)PersonCardFlags.EHSResponsiblePerson;
                }
            }
            
        }
        public bool IsEHSManager
        {
            get
            {
                return (Flags & (int)PersonCardFlags.EHSManager) == (int)PersonCardFlags.EHSManager;
            }
            set
            {
                if (value != IsEHSManager)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.EHSManager;
                    else
                        Flags &= ~(int)PersonCardFlags.EHSManager;
                }
            }

        }




        public bool IsGDPRExcluded
        {
            get
            {
                return (Flags & (int)PersonCardFlags.GDPRExcluded) == (int)PersonCardFlags.GDPRExcluded;
            }
            set
            {
                if (value != IsGDPRExcluded)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.GDPRExcluded;
                    else
                        Flags &= ~(int)PersonCardFlags.GDPRExcluded;
                }
            }
        }


        public bool IsLotteryExcluded
        {
            get
            {
                return (Flags & (int)PersonCardFlags.LotteryExcluded) == (int)PersonCardFlags.LotteryExcluded;
            }
            set
            {
                if (value != IsLotteryExcluded)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.LotteryExcluded;
                    else
                        Flags &= ~(int)PersonCardFlags.LotteryExcluded;
                }
            }
        }

        public bool IsLotteryExecutor
        {
            get
            {
                return (Flags & (int)PersonCardFlags.LotteryExecutor) == (int)PersonCardFlags.LotteryExecutor;
            }
            set
            {
                if (value != IsLotteryExecutor)
                {
                    if (value)
                        Flags |= (int)PersonCardFlags.LotteryExecutor;
                    else
                        Flags &= ~(int)PersonCardFlags.LotteryExecutor;
                }
            }
        }


        #endregion

        #region Portrait and version

        /// <summary>
        /// Any assignment marks the portrait as changed, even assigning the same array or null.
        /// </summary>
        public byte[] Portrait
		{
			get
			{
				return _portrait;
			}
			set
			{
				_portrait = value;
				_portraitChanged = true;
			}
		}
		/// <summary>
		/// Assigning a status always clears PortraitChanged. A caller that sets Portrait and then
		/// Status loses the changed mark, so order matters.
		/// </summary>
		public LoadStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
				_portraitChanged = false;
			}
		}
		/// <summary>
		/// This is read-only. It can only be raised by Portrait and lowered by Status.
		/// </summary>
		public bool PortraitChanged
		{
			get
			{
				return _portraitChanged;
			}
		}

		#endregion

        #region GDPR consent info


        public DateTime? GDPR_Agreement
        {
            get { return _gdpr_agreement; }
            set { _gdpr_agreement = value; }

        }
        public DateTime? GDPR_Email
        {
            get { return _gdpr_email; }
            set { _gdpr_email = value; }
        }

        #endregion
        #endregion

        /// <summary>
        /// The three constructors repeat the same defaults: empty strings for the text fields, the
        /// login-blocked Flags value, a card expiry at the next midnight, permission valid from
        /// today's midnight, an empty AccessGroups collection and an empty Guid. Surname, Pin,
        /// Telephone and the other text fields not passed in keep these empty strings.
        /// </summary>
        public IDPerson()
		{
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
			
            // Login blocked by default
            _flags = 2;

			// Card validity to the end of the current day
            _cardExp = DateTime.Now;
			// This is done in two steps: add a day, then truncate to the date. For example,
			// DateTime.Now at 14:30 on day D gives D+1 at 00:00, so the card is valid through the
			// rest of today.
			_cardExp = _cardExp.AddDays(1);
			_cardExp = _cardExp.Date;

            // Permission to enter is valid from today 
            _permissionValidFrom = DateTime.Now;
            // Truncating drops today's time of day. Permission therefore starts at 00:00 of the
            // current day.
            _permissionValidFrom = _permissionValidFrom.Date;


			// Avoid the null references
			AccessGroups = new IDAccessGroupCollection();
			_rawPassword = string.Empty;
            _note = string.Empty;
            _text1 = string.Empty;
            _text2 = string.Empty;
            _guid = Guid.Empty;
		}
        /// <summary>
        /// This takes the same defaults as the parameterless constructor and then attaches the
        /// folder through the property, so IdFolder follows it. A null folder leaves IdFolder at 0.
        /// </summary>
        public IDPerson(IDFolder parentIDSromItem)
        {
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

            // Login blocked by default
            _flags = 2;

            // Card validity to the end of the current day
            _cardExp = DateTime.Now;
            _cardExp = _cardExp.AddDays(1);
            _cardExp = _cardExp.Date;

            // Permission to enter is valid from today 
            _permissionValidFrom = DateTime.Now;
            _permissionValidFrom = _permissionValidFrom.Date;


            // Avoid the null references
            AccessGroups = new IDAccessGroupCollection();
            _rawPassword = string.Empty;
            _note = string.Empty;
            _text1 = string.Empty;
            _text2 = string.Empty;
            _guid = Guid.Empty;
            ParentFolder = parentIDSromItem;
        }
        /// <summary>
        /// This sets the defaults first, then overwrites them from the arguments through the
        /// properties. Flags comes from the flags argument, replacing the login-blocked default.
        /// Surname, Pin, phone, mobile, e-mail and the HR keys are not parameters and stay empty or
        /// 0.
        /// </summary>
        public IDPerson(IDFolder parentIDSromItem, int id,string name, string family, string title, string personalNumber, string loginName, string workplace, DateTime cardExp, int rights, int flags,
			string workFunction, int cardByte1, int cardByte2, int rights2, DateTime permissionValidFrom, int rights3, Genders gender, string note, string text1, string text2, int int1, int int2)
		{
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
			
            // Login blocked by default
            _flags = 2;

			// Card validity to the end of the current day
            _cardExp = DateTime.Now;
			_cardExp = _cardExp.AddDays(1);
			_cardExp = _cardExp.Date;

            // Permission to enter is valid from today 
            _permissionValidFrom = DateTime.Now;
            _permissionValidFrom = _permissionValidFrom.Date;

			// Avoid the null references
			AccessGroups = new IDAccessGroupCollection();
			_rawPassword = string.Empty;
            _note = string.Empty;
            _text1 = string.Empty;
            _text2 = string.Empty;
            _guid = Guid.Empty;

            // The folder goes through the property, so _idFolder is synchronised from it before
            // anything else is set.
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
            
			// Status is written to the field, not the property. This leaves _portraitChanged at
			// its false default, and the object is marked as a Short load.
			_status = LoadStatus.Short;
			PermissionValidFrom = permissionValidFrom;
		}

		/// <summary>
		/// The display form comes from the shared static IDPersonText, so lists and any other user
		/// of IDPersonText format people the same way.
		/// </summary>
		public override string ToString()
		{
            return IDPersonText(Family, Name, Title, PersonalNumber);
		}

		/// <summary>
		/// The result is "Family Name, Title (PersonalNumber, folder)", where empty parts are
		/// skipped and a missing personal number shows as "-". For example, Family "F", Name "N",
		/// Title "", PersonalNumber "" and folder "X" give "F N (-, X)".
		/// </summary>
		public string AutoCompleteString(string folderName)
		{
			string s = Family;
			if (Name != string.Empty)
				s += " " + Name;
			if (Title != string.Empty)
				s += ", " + Title;
			if (!string.IsNullOrEmpty(PersonalNumber))
				s += " (" + PersonalNumber + ", " + folderName + ")";
			else
				s += " (-, " + folderName + ")";
			return s;
		}

        /// <summary>
        /// The check depends on the database version. At Version_64 or later, only an administrator
        /// or a global data transferer may upload. Below that, any one of eight rights is enough,
        /// and several of those checks already include administrators.
        /// </summary>
        public bool CanUploadData(int SelriVexDBVersion)
        {
            if (SelriVexDBVersion >= (int)DBVersions.Version_64)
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
        /// This joins the parts as "family name, title (personalNumber)", leaving out each part
        /// that equals the empty string. For example, ("F", "N", "T", "7") gives "F N, T (7)", and
        /// ("F", "", "", "") gives just "F".
        /// </summary>
        public static string IDPersonText(string family, string name, string title, string personalNumber)
        {
            string sName = family;
            if (name != string.Empty)
                sName += " " + name;
            if (title != string.Empty)
                sName += ", " + title;
            if (personalNumber != string.Empty)
                sName += " (" + personalNumber + ")";
            return sName;
        }

        #region FDM

  

        /// <summary>
        /// This is the format text for the ArgumentException that FromCSV throws. {0} receives the
        /// whole offending line.
        /// </summary>
        public  static string rsErrorCols = "Nesprávný počet sloupců, řádek: \"{0}\"";
        #endregion


        #region CV loading


		
		/// <summary>
		/// The 13 column titles are in the same order that ToCSVLine writes and FromCSV reads: id,
		/// the two HR keys, family, surname, name, title, personal number, function, workplace,
		/// phone, mobile and e-mail.
		/// </summary>
		public static string CSVHeader()
		{
            return string.Join(",", new string[] {"Id", "CiziKlic1","CiziKlic2", "Prijmeni", "RodnePrijmeni", "Jmeno", "Titul", "OsobniCislo", 
                                            "Funkce", "Pracoviste","Telefon","Mobil","E-mail"});
		}

        /// <summary>
        /// The values are joined with commas without quoting. A value that contains a comma or
        /// semicolon will split into extra columns when FromCSV reads the line back.
        /// </summary>
        public string ToCSVLine()
        {
            return string.Join(",", new string[] {Id.ToString(), HRKey1.ToString(), HRKey2.ToString(), _family,Surname,_name, Title,
                                             PersonalNumber, WorkFunction, Workplace, Telephone, Mobile, EMail});
        }
        /// <summary>
        /// This parses one line in the ToCSVLine column order into a new IDPerson, with the
        /// constructor defaults, so Flags starts as login-blocked. At least four columns (id, two
        /// HR keys, family) are required. Every later column is optional, and each is read only
        /// when the line is long enough.
        /// </summary>
        public static IDPerson FromCSV(string csv)
        {
            IDPerson v = new IDPerson();

            // Commas and semicolons both act as separators, so a line written with either one
            // parses the same way.
            string[] cols = csv.Split(",;".ToCharArray());
            const int idColIndex = 0;
            const int HRKey1Index = 1;
            const int HRKey2Index = 2;
            const int surname = 3;
            const int rSurname = 4;
            const int nameColIndex = 5;
            const int titleColIndex = 6;
            
            const int personalNumberColIndex = 7;
            const int functionColIndex = 8;
            const int workplaceColIndex = 9;
            const int phoneColIndex = 10;
            const int mobileColIndex = 11;
            const int EMailColIndex = 12;
            


			// More than three columns means family is present. For example, "5,,,F,,N" splits into
			// 6 columns: Id 5, HRKey1 and HRKey2 stay 0, Family "F", Surname "", Name "N", and
			// Title keeps its empty default.
			if (cols.Length > 3)
			{
                // An empty numeric column leaves the default 0. Non-numeric text makes int.Parse
                // throw a FormatException, which reaches the caller.
                if (cols[idColIndex] != string.Empty)
                    v.Id = int.Parse(cols[idColIndex]);
                if (cols[HRKey1Index] != string.Empty)
                    v.HRKey1 = int.Parse(cols[HRKey1Index]);
                if (cols[HRKey2Index] != string.Empty)
                    v.HRKey2 = int.Parse(cols[HRKey2Index]);
                 v.Family = cols[surname];
				// Each nested check guards the next index. A short line simply stops filling
				// fields, leaving the remaining ones at their empty-string defaults.
				if (cols.Length > rSurname)
                {
                    v.Surname = cols[rSurname];
					if (cols.Length > nameColIndex)
                    {
                        v.Name = cols[nameColIndex];
						if (cols.Length > titleColIndex)
                        {
                            v.Title = cols[titleColIndex];
							if (cols.Length > personalNumberColIndex)
                            {
                                v.PersonalNumber = cols[personalNumberColIndex];
								if (cols.Length > functionColIndex)
                                {
                                    v.WorkFunction = cols[functionColIndex];
									if (cols.Length > workplaceColIndex)
                                    {
                                        v.Workplace = cols[workplaceColIndex];
                                        if (cols.Length > phoneColIndex)
                                        {
                                            v.Telephone = cols[phoneColIndex];
                                            if (cols.Length > mobileColIndex)
                                            {
                                                v.Mobile = cols[mobileColIndex];
                                                if (cols.Length > EMailColIndex)
                                                {
                                                    v.EMail = cols[EMailColIndex];
                                                }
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
            throw new ArgumentException(string.Format( rsErrorCols,csv));

            return v;
        }
		#endregion
		/// <summary>
		/// This builds the HTML cells of one access-list row, one line per cell: family, name,
		/// title, personal number, valid-from, expiry, a denied mark, folder, access group and
		/// plan. Every cell gets the same class attribute. The caller supplies the surrounding row
		/// and table markup.
		/// </summary>
		public string ToHTMLStringForAccessList(string plan, string accessGroupName)
		{
            // There are four cases. A denied person inside the validity window gets one class. A
            // denied person outside the window (already expired, or not yet valid) gets that class
            // plus a second one. A non-denied person outside the window gets only the second
            // class. Everyone else gets no class attribute.
            string styleName = (AccessDenied) ?
                ( (DateTime.Now > CardExp) || (DateTime.Now < PermissionValidFrom) ? " class=\"skrtnuto, tucne\"" : " class=\"skrtnuto\"")
                :
                (DateTime.Now > CardExp) || (DateTime.Now < PermissionValidFrom) ? " class=\"tucne\"" : string.Empty;

				// The text fields are HTML-encoded. Family, Name and Title must be non-null here,
				// and the constructors set them to empty strings.
				string s = string.Format("\t\t\t<td{0}>", styleName) + WebUtility.HtmlEncode(Family) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + WebUtility.HtmlEncode(Name) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + WebUtility.HtmlEncode(Title) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + ((PersonalNumber.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(PersonalNumber)) + "</td>\r\n";
				// The time is appended only when the hour or minute is non-zero, and seconds are
				// ignored. For example, a midnight value shows the date alone, while 18:30 shows
				// the date, a non-breaking space and the short time.
				s += string.Format("\t\t\t<td{0}>", styleName) + PermissionValidFrom.ToShortDateString() + ((PermissionValidFrom.Minute != 0) || (PermissionValidFrom.Hour != 0) ? "&nbsp;" + PermissionValidFrom.ToShortTimeString() : string.Empty) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + CardExp.ToShortDateString() + ((CardExp.Minute != 0) || (CardExp.Hour != 0) ? "&nbsp;" + CardExp.ToShortTimeString() : string.Empty) + "</td>\r\n";
				// An "X" marks an AccessDenied person. Otherwise a non-breaking space keeps the
				// cell from collapsing.
				s += string.Format("\t\t\t<td{0}>", styleName) + ((AccessDenied) ? "X" : "&nbsp;") + "</td>\r\n";
                // The folder name is encoded when a folder is attached. The fallback for no folder
                // is a blank cell, not the stored IdFolder.
                if (ParentFolder != null)
                    s += string.Format("\t\t\t<td{0}>", styleName) + WebUtility.HtmlEncode(ParentFolder.Name) + "</td>\r\n";
                else
                    s += string.Format("\t\t\t<td{0}>&nbsp;</td>\r\n", styleName);
                // The accessGroupName and plan arguments are inserted exactly as given.
                s += string.Format("\t\t\t<td{0}>", styleName) + accessGroupName + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + plan + "</td>\r\n";
				return s;
		}

		/// <summary>
		/// This produces the same cells as ToHTMLStringForAccessList without the access group and
		/// plan columns. Unlike that method, it writes a non-breaking space for an empty family,
		/// name or title.
		/// </summary>
		public string ToHTMLStringForGroupMembersList()
		{
            // The styling rule is the same as in the access-list row: the first class for
            // AccessDenied, and the second class when the current time is past CardExp or before
            // PermissionValidFrom.
            string styleName = (AccessDenied) ?
                (DateTime.Now > CardExp || DateTime.Now < PermissionValidFrom ? " class=\"skrtnuto, tucne\"" : " class=\"skrtnuto\"") :
                DateTime.Now > CardExp || DateTime.Now < PermissionValidFrom ? " class=\"tucne\"" : string.Empty;
                string s = string.Format("\t\t\t<td{0}>", styleName) + ((Family.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(Family)) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + ((Name.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(Name)) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + ((Title.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(Title)) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + ((PersonalNumber.Length == 0) ? "&nbsp;" : WebUtility.HtmlEncode(PersonalNumber)) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + PermissionValidFrom.ToShortDateString() + ((PermissionValidFrom.Minute != 0) || (PermissionValidFrom.Hour != 0) ? "&nbsp;" + PermissionValidFrom.ToShortTimeString() : string.Empty) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + CardExp.ToShortDateString() + ((CardExp.Minute != 0) || (CardExp.Hour != 0) ? "&nbsp;" + CardExp.ToShortTimeString() : string.Empty) + "</td>\r\n";
				s += string.Format("\t\t\t<td{0}>", styleName) + ((AccessDenied) ? "X" : "&nbsp;") + "</td>\r\n";
                if (ParentFolder != null)
                    s += string.Format("\t\t\t<td{0}>", styleName) + WebUtility.HtmlEncode(ParentFolder.Name) + "</td>\r\n";
                else
                    s += string.Format("\t\t\t<td{0}>&nbsp;</td>\r\n", styleName);
				return s;
			
		}
    }

	/// <summary>
	/// Strongly typed collection for IDPersons
	/// </summary>
	public class IDPersonCollection : CollectionBase, ICloneable
	{
		/// <summary>
		/// The collection starts empty. CollectionBase supplies Count, Clear and RemoveAt.
		/// </summary>
		public IDPersonCollection()
		{
		}

		/// <summary>
		/// Adds an IDPerson to the collection. Returns its index in the collection.
		/// </summary>
		public int Add(IDPerson item)
		{
			// The returned index comes from IndexOf after the add. If the same instance is already
			// in the list, this is the first occurrence's index, not the new slot.
			List.Add(item);
			return IndexOf(item);
		}

		/// <summary>
		/// Removes the specified IDPerson instance from the collection.
		/// </summary>
		public void Remove(IDPerson item)
		{
			// Only the first occurrence of this reference is removed.
			List.Remove(item);
		}
		/// <summary>
		/// This matches by the list's equality check. IDPerson does not override Equals, so this
		/// compares references, not ids.
		/// </summary>
		public bool Contains(IDPerson item)
		{
			return List.Contains(item);
		}
        /// <summary>
        /// This scans linearly and returns the first person with a matching Id, or null when none
        /// matches. Despite the name, it returns the person rather than a bool.
        /// </summary>
        public IDPerson ContainsPersonId(int id)
        {
            foreach (IDPerson person in List)
                if (person.Id == id)
                    return person;
            return null;
        }
		/// <summary>
		/// Gets the IDPerson at the supplied index
		/// </summary>
		public IDPerson this[int index]
		{
			get
			{
				// The "as" cast returns null, rather than throwing, if the slot holds something
				// other than an IDPerson. An index out of range still throws.
				return List[index] as IDPerson;
			}
		}

		/// <summary>
		/// Return index of the supplied IDPerson
		/// </summary>
		public int IndexOf(IDPerson item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// This copies the current references into a new object array, so later adds or removes do
		/// not change the returned array.
		/// </summary>
		public object[] ToArray()
		{
			object[] IDPersonArray = new object[Count];
			InnerList.CopyTo(IDPersonArray, 0);
			return IDPersonArray;
		}

		/// <summary>
		/// The copy is shallow. The new collection holds the same IDPerson instances, so editing a
		/// person through either collection is seen in both.
		/// </summary>
		public object Clone()
		{
			IDPersonCollection clnIDPersons = new IDPersonCollection();
			foreach (IDPerson cpr in List)
				clnIDPersons.Add(cpr);

			return clnIDPersons;
		}
	}

	/// <summary>
	/// This links one person to one folder or group (IdStromItem) with a rights mask and a display
	/// text. The two ids can only be set by the constructor, while Rights and Text stay editable.
	/// </summary>
	public class IDPersonRight
	{
		private int _idStromItem;
		private int _idPerson;
		private int _rights;
        /// <summary>
        /// Text and login name start as empty strings, so the parameterless constructor yields
        /// non-null strings and a ToString result of "".
        /// </summary>
        private string _text = "";
		private string _loginName = "";
		/// <summary>
		/// Creates a new instance of the IDPersonRight.
		/// </summary>
		public IDPersonRight()
		{
		}
		/// <summary>
		/// Creates a new instance of the IDPersonRight.
		/// </summary>
		public IDPersonRight(int idStromItem, int idPerson, int rights, string text, string loginName)
		{
			// The ids are stored once here. No setters exist for them, so changing the pairing
			// needs a new instance.
			_idStromItem = idStromItem;
			_idPerson = idPerson;
			_rights = rights;
			_loginName = loginName;
            _text = text;
		}
		/// <summary>
		/// Get the id of the folder or group.
		/// </summary>
		public int IdStromItem
		{
			get
			{
				return _idStromItem;
			}
		}

		/// <summary>
		/// Get the card holders id.
		/// </summary>
		public int IdPerson
		{
			get
			{
				return _idPerson;
			}
		}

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

		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		public string LoginName
		{
			get
			{
				return _loginName;
			}
		}


		/// <summary>
		/// The Text value doubles as the display string, for example when instances are shown in a
		/// list control.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}
	}
}
