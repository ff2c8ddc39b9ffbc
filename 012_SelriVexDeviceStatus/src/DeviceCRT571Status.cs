/*
 * Tracks the last known state of a card dispenser: card position, stacker and bin levels, input
 * gate, twelve sensors, error code, direction and the issuing flag. Every setter writes only when
 * the value differs and then raises the inherited Changed flag, so a reader of Changed can tell
 * that at least one field took a new value. Most fields start at Unknown, or at 0xFF for the error
 * code, until the device reports them. GetErrorDescription turns a device error code into text,
 * and ToString joins the main fields into one line.
 */
using System;

namespace SelriVex.DeviceStatus
{
	/// <summary>
	/// Summary description for DeviceCRT571Status.
	/// </summary>
	[Serializable()]
	public class DeviceCRT571Status : DeviceStatus
	{
		[Flags()]
		public enum CrtFlags
		{
			None,

			/// <summary>
			/// Moves card from inside to output if not picked up
			/// </summary>
			MovingToBinAfterTimeout = 0x1,
		}

		public enum CardPositions
		{
			Empty = 0,
			Gate,
			Reader,
			Unknown = 0xFF,
		}
		/// <summary>
		/// Starts at Unknown rather than Empty, so a card position of 0 is never assumed before the
		/// device reports one.
		/// </summary>
		CardPositions _cardPosition = CardPositions.Unknown;
		public CardPositions CardPosition
		{
			get{return _cardPosition;}
			set
			{
				if( _cardPosition != value )
				{
					_cardPosition = value;
					Changed = true;
				}
			}
		}

		public enum StackerStatuses
		{
			Empty = 0,
			FewCards,
			EnoughCards,
			Unknown = 0xFF,
		}
		StackerStatuses _stackerStatus = StackerStatuses.Unknown;
		public StackerStatuses StackerStatus
		{
			get{return _stackerStatus;}
			set
			{
				if( _stackerStatus != value )
				{
					_stackerStatus = value;
					Changed = true;
				}
			}
		}

		public enum BinStatuses
		{
			NotFull,
			Full,
			Unknown = 0xFF,
		}
		BinStatuses _binStatus = BinStatuses.Unknown;
		public BinStatuses BinStatus
		{
			get{return _binStatus;}
			set
			{
				if( _binStatus != value )
				{
					_binStatus = value;
					Changed = true;
				}
			}
		}

		FeatureStatuses _inputGateStatus = FeatureStatuses.Unknown;
		public FeatureStatuses InputGateStatus
		{
			get{return _inputGateStatus;}
			set
			{
				if( _inputGateStatus != value )
				{
					_inputGateStatus = value;
					Changed = true;
				}
			}
		}

		public const int SensorCount = 12;
		/// <summary>
		/// Sized once from SensorCount. The constructor then overwrites every slot with Unknown,
		/// because the default array value would read as Off.
		/// </summary>
		LogicalIOStatuses[] _sensorStatus = new LogicalIOStatuses[SensorCount];
		public LogicalIOStatuses[] SensorStatus
		{
			get{return _sensorStatus;}
		}
		/// <summary>
		/// An index at or above SensorCount is dropped without error. A negative index passes the
		/// check and makes the array access throw. Changed is raised only on a real change.
		/// </summary>
		public void SetSensorStatus(int index, LogicalIOStatuses status)
		{
			if( index < _sensorStatus.Length && _sensorStatus[index] != status ) 
			{
				_sensorStatus[index] = status; 
				Changed = true; 
			}
		}
		
		/// <summary>
		/// 0xFF has no case in GetErrorDescription, so an error code that was never reported shows
		/// as N/A.
		/// </summary>
		int _errorCode = 0xFF;
		public int ErrorCode
		{
			get{return _errorCode;}
			set
			{
				if( _errorCode != value )
				{
					_errorCode = value;
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Defaults to Exit, not Unknown, unlike the other fields in this class.
		/// </summary>
		Directions _direction = Directions.Exit;
		public Directions Direction
		{
			get{return _direction;}
			set
			{
				if( _direction != value )
				{
					_direction = value;
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Each group starts at an explicit number, and each unlabelled member after it counts up
		/// by one. For example, CardPosition_Gate is 151 and CardPosition_Reader is 152. Inserting
		/// a member into a group shifts every later value in that group.
		/// </summary>
		public enum EventTypes
		{
			Connected = 0,

			// Card Positions
			CardPosition_Empty = 150,
			CardPosition_Gate,
			CardPosition_Reader,

			// Stacker Information
			Stacker_Empty = 153,
			Stacker_FewCards,
			Stacker_EnoughCards,

			// Bin Information
			Bin_Full = 156,
			Bin_NotFull,

			// Initialized Information
			// - No Card
			Initialized_MoveToCardHoldingPos = 158,
			Initialized_CaptureToBin,
			Initialized_NoAction,
			// - Card Inside
			Initialized_MoveToCardHolding_Retract = 161,
			Initialized_CaptureToBin_Retract,
			Initialized_NoAction_Retract,

			InputGate_Enabled = 164,
			InputGate_Disabled = 165,

			CardMoved_HoldingPos = 166,
			CardMoved_ICCardPos = 167,
			CardMoved_RFCardPos = 168,
			CardMoved_CaptureToBin = 169,
			CardMoved_Gate = 170,

			Error = 171,

			// Plugin Errors
			PluginError_CannotIssueCard_AnotherCardInDevice = 200,
			PluginError_CannotIssueCard_StackerIsEmpty,
			PluginError_CannotIssueCard_MachineError,
			PluginError_CannotIssueCard_NoFreePlaces,
			PluginError_CannotIssueCard_WaitingForCar,
			PluginError_CannotIssueCard_CarStillPresent,
			PluginError_CannotIssueCard_UnknownStatus,

			// Issuing Card
			IssuingCard_Started = 230,

			// Cannot issue card errors
			CannotIssueCard_AnotherIssuingProcedureInProgress = 240,
			CannotIssueCard_EmptyStatcker,
			CannotIssueCard_AnotherCardInPosition,
			CannotIssueCard_ParkingFull,

			// Timeout Errors
			Timeout_CardRead_RFPositionNotReached = 251,
			Timeout_RFPosition_MoveToHoldingPosition,
			Timeout_RFPosition_MoveToBin,
			Timeout_HoldingPosition_MoveToBin,

			Disconnected = 255
		}

		bool _issuing = false;
		public bool Issuing
		{
			get{return _issuing;}
			set
			{
				if( _issuing != value )
				{
					_issuing = value;
					Changed = true;
				}
			}
		}

		public DeviceCRT571Status() : base()
		{
			// Replaces the zero default, which is Off, with Unknown for every sensor.
			for( int i = 0 ; i < _sensorStatus.Length ; i++ )
				_sensorStatus[i] = LogicalIOStatuses.Unknown;
		}

		/// <summary>
		/// X2 pads to at least two hex digits: 5 prints as 0x05, 0x10 as 0x10 and 0x100 as 0x100.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, CardPosition = {1}, StackerStatus = {2}, BinStatus = {3}, ErrorCode = 0x{4}",
				base.ToString(), CardPosition.ToString(), StackerStatus.ToString(), BinStatus.ToString(), ErrorCode.ToString("X2"));
		}

		/// <summary>
		/// Maps the listed codes to fixed text and any other value, including the initial 0xFF, to
		/// N/A. 0x100 lies outside the byte range of the other codes and is the only code reported
		/// as OK.
		/// </summary>
		public static string GetErrorDescription(int errorCode)
		{
			switch( errorCode )
			{
				case 0x00:
					return "Reception of undefined command";

				case 0x01:
					return "Command parameter error";

				case 0x02:
					return "Command sequence error";

				case 0x03:
					return "Out of hardware support command";

				case 0x04:
					return "Command data error";

				case 0x05:
					return "IC card not release";

				case 0x10:
					return "Card jam";

				case 0x12:
					return "Sensor error";

				case 0x13:
					return "Too long card";

				case 0x14:
					return "Too short card";

				case 0x40:
					return "Disability of recycling card";

				case 0x41:
					return "Magnet or IC card error";

				case 0x43:
					return "Disable to move card to IC card position";

				case 0x45:
					return "Manually move card";

				case 0x50:
					return "Received card counter owerflow";

				case 0x51:
					return "Motor error";

				case 0x60:
					return "Short circuit of IC card supply power";

				case 0x61:
					return "Activation of card false";

				case 0x62:
					return "Command out of IC card support";

				case 0x65:
					return "Disability of IC card";

				case 0x66:
					return "Command out of IC card support";

				case 0x67:
					return "IC card transmittion error";

				case 0x68:
					return "IC card transmittion overtime";

				case 0x69:
					return "CPU/SAM non-compliance to EMV standard";

				case 0xA0:
					return "Empty stacker";

				case 0xA1:
					return "Full stacker";

				case 0xB0:
					return "Not reset";

				case 0x100:
					return "OK";

				default:
					return "N/A";


			}
		}
	}
}
