/*
 * Holds the decoded state of an access controller and of 64 network readers behind it, plus raw
 * register and timer tables. SetStatusData unpacks one 144-byte status frame into the controller's
 * eight inputs, eight outputs, tamper bit and each reader's status. SetRegistersData and
 * SetTimersData copy 250-byte tables. All three ignore input of any other length and raise the
 * inherited Changed flag only when a value actually differs. The public arrays are returned as
 * live references, so writes made through them do not raise Changed.
 */
using System;

namespace SelriVex.DeviceStatus
{
	/// <summary>
	/// Summary description for DeviceGARMENIX400ControllerStatus.
	/// </summary>
	[Serializable()]
	public class DeviceGARMENIX400ControllerStatus : DeviceStatus
	{
		/// <summary>
		/// Eight slots, one per bit of status byte 0. They read Unknown until the first valid frame
		/// arrives.
		/// </summary>
		private LogicalIOStatuses[] _inputs = new LogicalIOStatuses[] {
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown,
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown,
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown,
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown};
		public LogicalIOStatuses[] Inputs
		{
			get{return _inputs;}
		}
		public LogicalIOStatuses Input1
		{
			get{return _inputs[0];}
		}
		public LogicalIOStatuses Input2
		{
			get{return _inputs[1];}
		}
		public LogicalIOStatuses Input3
		{
			get{return _inputs[2];}
		}
		public LogicalIOStatuses Input4
		{
			get{return _inputs[3];}
		}
		public LogicalIOStatuses Input5
		{
			get{return _inputs[4];}
		}
		public LogicalIOStatuses Input6
		{
			get{return _inputs[5];}
		}
		public LogicalIOStatuses Input7
		{
			get{return _inputs[6];}
		}
		public LogicalIOStatuses Input8
		{
			get{return _inputs[7];}
		}

		private LogicalIOStatuses[] _outputs = new LogicalIOStatuses[] {
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown,
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown,
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown,
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown};
		public LogicalIOStatuses[] Outputs
		{
			get{return _outputs;}
		}
		public LogicalIOStatuses Output1
		{
			get{return _outputs[0];}
		}
		public LogicalIOStatuses Output2
		{
			get{return _outputs[1];}
		}
		public LogicalIOStatuses Output3
		{
			get{return _outputs[2];}
		}
		public LogicalIOStatuses Output4
		{
			get{return _outputs[3];}
		}
		public LogicalIOStatuses Output5
		{
			get{return _outputs[4];}
		}
		public LogicalIOStatuses Output6
		{
			get{return _outputs[5];}
		}
		public LogicalIOStatuses Output7
		{
			get{return _outputs[6];}
		}
		public LogicalIOStatuses Output8
		{
			get{return _outputs[7];}
		}

		LogicalIOStatuses _tamper = LogicalIOStatuses.Unknown;
		public LogicalIOStatuses Tamper
		{
			get{return _tamper;}
			set
			{
				if( _tamper != value )
				{
					_tamper = value;
					Changed = true;
				}
			}
		}

		DeviceNetworkReaderStatus[] _readers = new DeviceNetworkReaderStatus[64];
		public DeviceNetworkReaderStatus[] Readers
		{
			get{return _readers;}
		}

		/// <summary>
		/// All 64 readers are created up front, so SetStatusData can decode into each one without a
		/// null check.
		/// </summary>
		public DeviceGARMENIX400ControllerStatus() : base()
		{
			for (int i = 0 ; i < _readers.Length ; i++)
			{
				_readers[i] = new DeviceNetworkReaderStatus();
			}
		}

		byte[] _registers = new byte[250];
		byte[] _timers = new byte[250];
		public byte[] Registers
		{get{return _registers;}}
		public byte[] Timers
		{get{return _timers;}}

		/// <summary>
		/// Frame layout as read here: byte 0 holds the inputs, bit 0 of byte 1 the tamper state,
		/// and byte 2 the outputs. Bytes 8 to 71 hold the first status byte of readers 0 to 63, and
		/// bytes 72 to 135 hold their second. The other bytes are not read. A frame of any other
		/// length is dropped without a signal, and a null array throws.
		/// </summary>
		public void SetStatusData(byte[] data)
		{
			// data length has to be 144 bytes
			if( data.Length == 144 )
			{
				// controller inputs/outputs and tamper
				for( int i = 0 ; i < 8 ; i++ )
				{
					// Bit i of byte 0 drives input i+1. For example, 0x05 turns inputs 1 and 3 On
					// and the other six Off.
					LogicalIOStatuses inputSt = (data[0] & (1 << i)) == (1 << i) ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
					if( Inputs[i] != inputSt )
					{
						Inputs[i] = inputSt;
						Changed = true;
					}

					// Byte 2 maps to the outputs the same way: bit i is output i+1.
					LogicalIOStatuses outputSt = (data[2] & (1 << i)) == (1 << i) ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
					if( Outputs[i] != outputSt )
					{
						Outputs[i] = outputSt;
						Changed = true;
					}
				}

				LogicalIOStatuses tamperSt = (data[1] & 0x01) == 0x01 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
				if( Tamper != tamperSt )
				{
					Tamper = tamperSt;
					Changed = true;
				}


				// reader information
				for( int i = 0 ; i < _readers.Length ; i++ )
				{
					// The reader's decode writes its input and output arrays without raising
					// Changed. The five values are therefore captured before the call and compared
					// after it.
					LogicalIOStatuses[] before = { _readers[i].Input1, _readers[i].Input2, _readers[i].Output1, _readers[i].Output2, _readers[i].Tamper };
					// Reader i reads bytes 8+i and 72+i. For reader 63 these are bytes 71 and 135,
					// both inside the 144-byte frame.
					_readers[i].FromGARMENIX400StatusBytes(data[8 + i], data[8 + i + 64]);
					if( before[0] != _readers[i].Input1 || before[1] != _readers[i].Input2 || before[2] != _readers[i].Output1 || before[3] != _readers[i].Output2 || before[4] != _readers[i].Tamper )
						Changed = true;
				}
			}
		}
		/// <summary>
		/// Accepts only a full 250-byte table and copies it byte by byte, raising Changed at each
		/// differing byte. Identical data leaves Changed as it was.
		/// </summary>
		public void SetRegistersData(byte[] data)
		{
			// registers data
			if( data.Length == _registers.Length )
			{
				for( int i = 0 ; i < data.Length ; i++ )
				{
					if( data[i] != _registers[i] )
					{
						_registers[i] = data[i];
						Changed = true;
					}
				}
			}
		}
		/// <summary>
		/// Follows the same length check and per-byte comparison as SetRegistersData, applied to
		/// the timer table.
		/// </summary>
		public void SetTimersData(byte[] data)
		{
			// timers data
			if( data.Length == _timers.Length )
			{
				for( int i = 0 ; i < data.Length ; i++ )
				{
					if( data[i] != _timers[i] )
					{
						_timers[i] = data[i];
						Changed = true;
					}
				}
			}
		}
	}
}
