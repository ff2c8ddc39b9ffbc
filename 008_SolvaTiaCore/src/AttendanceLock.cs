namespace SolvaTia.Core{
	/// <summary>
	/// Lock of the attendance for one month.
	/// </summary>
	public class AttendanceLock{

#region GetOnly and GetSet properties

		/// <summary>
		/// Shared lazily created instance; the check is not synchronized, so two threads may each
		/// build one on first access.
		/// </summary>
		private static AttendanceLock _unknown;
		/// <summary>
		/// Unknown instance
		/// </summary>
		public static AttendanceLock Unknown{
			get	{
				if(_unknown == null){
					_unknown = new AttendanceLock();
					// Unknown is 0, the same as a new instance's flags, so this only states the
					// intent.
					_unknown.Operation = Operations.Unknown;
				}
				return _unknown;
			}
		}

#endregion
#region GetSet properties

		private int _id;
		/// <summary>
		/// Id.
		/// Get/Set
		/// </summary>
		public int Id{
			get{
				return _id;
			}
			set{
				_id = value;
			}
		}

		private int _idPerson = 0;
		/// <summary>
		/// IDPerson.
		/// Get/Set.
		/// </summary>
		public int IDPerson{
			get {
				return _idPerson;
			}
			set {
				_idPerson = value; 
			}
		} 
		
		private int _idOperator;
		/// <summary>
		/// IDOperator.
		/// Get/Set.
		/// </summary>
		public int IDOperator{
			get { 
				return _idOperator; 
			}
			set {
				_idOperator = value; 
			}
		}

		private string _operatorString = string.Empty;
		/// <summary>
		/// Operator string.
		/// Get/Set.
		/// </summary>
		public string OperatorString{
			get { 
				return _operatorString; 
			}
			set { 
				_operatorString = value; 
			}
		}

		private int _year;
		/// <summary>
		/// Year.
		/// Get/Set.
		/// </summary>
		public int Year{
			get { 
				return _year; 
			}
			set { 
				_year = value; 
			}
		}

		private int _month = 0;
		/// <summary>
		/// Month.
		/// Get/Set
		/// </summary>
		public int Month{
			get { 
				return _month; 
			}
			set { 
				_month = value; 
			}
		} 
		
		private System.DateTime _dateTime = System.DateTime.MinValue;
		/// <summary>
		/// DateTime.
		/// Get/Set.
		/// </summary>
		public System.DateTime DateTime{
			get { return _dateTime; }
			set { _dateTime = value; }
		}

		
		/// <summary>
		/// Only settable through the constructor or the Operation setter; Flags itself has no
		/// setter.
		/// </summary>
		private int _flags;
		/// <summary>
		/// Flags.
		/// Get.
		/// </summary>
		public int Flags{
			get { return _flags; }
		}

		/// <summary>
		/// Operation stored in the flags.
		/// </summary>
		public Operations Operation{
			get {
				// A flags value that is not a defined Operations member, e.g. 3, reads back as
				// Unknown instead of an undefined enum value.
				if(System.Enum.IsDefined(typeof(Operations), _flags))
					return (Operations) _flags;
				else
					return Operations.Unknown;
			}
			// Overwrites the whole flags value, so any other bits stored in it are lost.
			set { _flags = (int) value; }
		}

	#endregion
	#region Constructors

		/// <summary>
		/// Initializes a new instance of the AttendanceLock class.
		/// </summary>
		public AttendanceLock(){
		}
		/// <summary>
		/// Initializes a new instance of the AttendanceLock class.
		/// </summary>
		public AttendanceLock(int id, int idPerson, int idOperator,
				int year, int month, int flags, 
				System.DateTime dateTime, string operatorString):this(){
			_id = id;
			_idPerson = idPerson;
			_idOperator = idOperator;
			_year = year;
			_month = month;
			// Stored as given; values outside Operations make Operation report Unknown but Flags
			// keeps the raw number.
			_flags = flags;
			_dateTime = dateTime;
			_operatorString = operatorString;
		}

	#endregion

		/// <summary>
		/// Values are stored directly in Flags, so changing them changes the meaning of stored
		/// locks.
		/// </summary>
		public enum Operations{
			Unknown = 0,
			Unlock = 1,
			Lock = 2,
			Beze_Zmen = Unknown,
			Nelze_Editovat_Data = Lock,
		}
	}//class
}
