/*
 * Holds the state of an alarm panel with 15 sections, 32 programmable outputs and 120 peripheries.
 * Each section has a status and two flag sets, current and confirm, built from SectionFlags bits.
 * The constructor fills every slot with an unknown or empty value. After that, no member here
 * writes the arrays or raises Changed, so updates go through the public array references.
 */
using System;

namespace SelriVex.DeviceStatus
{
	/// <summary>
	/// Summary description for DeviceJA121TStatus.
	/// </summary>
	[Serializable()]
	public class DeviceJA121TStatus : DeviceStatus
	{
		/// <summary>
		/// Each flag is a separate bit, so several can be combined in one value. For example,
		/// FIRE_ALARM | PANIC_ALARM is 0x0140.
		/// </summary>
		[Flags()]
		public enum SectionFlags
		{
			NONE				= 0x0000,
			EXTERNAL_WARNING	= 0x0001,
			INTERNAL_WARNING	= 0x0002,
			FAULT				= 0x0004,
			TMIN				= 0x0008,
			TMOUT				= 0x0010,
			AL_IND				= 0x0020,
			FIRE_ALARM			= 0x0040,
			INSTANT_ALARM		= 0x0080,
			PANIC_ALARM			= 0x0100,
			SABOTAGE_ALARM		= 0x0200,
			AL_NOACK			= 0x0400,
			DELAYED_ALARM		= 0x0800,
			FAILED_ARM			= 0x1000,
		}

		/// <summary>
		/// These counts are plain static fields read when each instance is built, so changing them
		/// resizes only instances created afterwards.
		/// </summary>
		public static int SectionCount = 15;
		public static int PeripheryCount = 120;
		public static int PgOutputCount = 32;

		private SectionStatuses[] _sectionStatus = new SectionStatuses[SectionCount];
		public SectionStatuses[] SectionStatus
		{
			get{return _sectionStatus;}
		}

		private SectionFlags[] _currentFlags = new SectionFlags[SectionCount];
		public SectionFlags[] CurrentFlags
		{
			get{return _currentFlags;}
		}
		
		private SectionFlags[] _confirmFlags = new SectionFlags[SectionCount];
		public SectionFlags[] ConfirmFlags
		{
			get{return _confirmFlags;}
		}

		private LogicalIOStatuses[] _pgStatus = new LogicalIOStatuses[PgOutputCount];
		public LogicalIOStatuses[] PgStatus
		{
			get{return _pgStatus;}
		}

		private LogicalIOStatuses[] _prfStatus = new LogicalIOStatuses[PeripheryCount];
		public LogicalIOStatuses[] PrfStatus
		{
			get{return _prfStatus;}
		}

		public DeviceJA121TStatus() : base()
		{
			// Uses UNKNOWN_VALUE (0xFF) rather than the zero member, so a section that was never
			// reported stays distinct from the array default.
			for( int i = 0 ; i < _sectionStatus.Length ; i++ )
				_sectionStatus[i] = SectionStatuses.UNKNOWN_VALUE;
			for( int i = 0 ; i < _currentFlags.Length ; i++ )
				_currentFlags[i] = 0;
			for( int i = 0 ; i < _confirmFlags.Length ; i++ )
				_confirmFlags[i] = 0;
			for( int i = 0 ; i < _pgStatus.Length ; i++ )
				_pgStatus[i] = LogicalIOStatuses.Unknown;
			for( int i = 0 ; i < _prfStatus.Length ; i++ )
				_prfStatus[i] = LogicalIOStatuses.Unknown;
		}

		public enum SectionStatuses
		{
			UKNONWN	= 0,
			READY = 1,
			ARMED_PART = 2,
			ARMED = 3,
			MAINTENANCE = 4,
			SERVICE = 5,
			BLOCKED = 6,
			OFF = 7,
			ALARM = 0xFE,
			UNKNOWN_VALUE = 0xFF,
		}
	}
}
