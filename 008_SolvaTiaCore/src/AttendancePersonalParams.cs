namespace SolvaTia.Core {
	/// <summary>
	/// Description of AttendancePersonalParams.
	/// </summary>
	public class AttendancePersonalParams {
		public AttendancePersonalParams(int idPerson, int fund, int attendanceFlags)	{
			_idPerson = idPerson;
			_fund = fund;
			_attendanceFlags = attendanceFlags;
		}
		/// <summary>
		/// FK (soft) nejen pro tiskovou historii.
		/// ty jsou navazany s tabulkou TPerson
		/// </summary>
		private int _idPerson;
		public int IdPerson {
			get { return _idPerson; } 
			set
			{
				if (_idPerson != value )
				{
					// Changed is set only when the value differs, so assigning the same value
					// keeps a clean object clean.
					_changed = true;
					_idPerson = value;
				}
			}
		}
		/// <summary>
		/// Pracovni fond v minutach za mesic.
		/// </summary>
		private int _fund;
		public int Fund {
			get { return _fund; } 
			set
			{
				if (_fund != value)
				{
					_changed = true;
					_fund = value;
				}
			}
		}
		/// <summary>
		/// Hours as a decimal number in the current culture, e.g. 450 minutes gives "7.5" or "7,5".
		/// </summary>
		public string StrFund { get { return ((double)_fund/60).ToString(); } }	// POZOR : pro info pod mrizkou
		public string StrFund2 { get { return ToStrFund2(_fund); } }	// POZOR : pro ScheduleWO hodiny:minuty
		
		public static string ToStrFund2(int fund) {
			// Hours and zero-padded minutes, e.g. 450 gives "7:30". A negative fund gives odd
			// output such as -90 giving "-1:-30".
			return (fund / 60).ToString() + ":" + (fund % 60).ToString("00");
		}
		/// <summary>
		/// Flagy priznaku zda-li je povoleno zadavani zamestnance na Zmenu,
		/// priznak nemocne se bude zadavat jinak.
		/// </summary>
		private int _attendanceFlags;
		public int AttendanceFlags {
			get { return _attendanceFlags; } 
			set
			{
				if (_attendanceFlags != value)
				{
					_changed = true;
					_attendanceFlags = value;
				}
			}
		}
		public bool ShiftFlag
		{
			// Bit 0 of AttendanceFlags is the shift flag; other bits are kept when it changes.
			get { return ((_attendanceFlags & 0x01) == 0x01); } 
			set
			{
				if (ShiftFlag != value)
				{
					_changed = true;
					if (value == true)
						_attendanceFlags = _attendanceFlags | 0x01;
					else
						_attendanceFlags = _attendanceFlags & ~(0x01);
				}
			}
		}
		/// <summary>
		/// Starts true, so a new object counts as changed until the caller clears it.
		/// </summary>
		private bool _changed = true;
		public bool Changed
		{
			get { return _changed; }
			set
			{
				_changed = value;
			}
		}	
	}
}
