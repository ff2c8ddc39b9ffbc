using System;
using System.Runtime;

namespace SelriVex.DeviceStatus
{
	/// <summary>
	/// Summary description for DeviceNetworkReaderStatus.
	/// </summary>
	[Serializable()]
	public class DeviceNetworkReaderStatus : DeviceStatus
	{
		/// <summary>
		/// Two inputs and two outputs per reader, Unknown until the first status bytes arrive.
		/// </summary>
		LogicalIOStatuses[] _inputs = new LogicalIOStatuses[] {
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown
		};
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

		LogicalIOStatuses[] _outputs = new LogicalIOStatuses[] {
			LogicalIOStatuses.Unknown, LogicalIOStatuses.Unknown
		};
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

		/// <summary>
		/// In the GARMENIX400 layout, b1 bit 0 is output 1, bits 1 and 2 are inputs 1 and 2, and
		/// bit 3 is tamper. b2 bit 2 is output 2. Only tamper changes raise Changed here; the array
		/// writes do not.
		/// </summary>
		public void FromGARMENIX400StatusBytes(byte b1, byte b2)
		{
			Outputs[0] = (byte)(b1 & 0x01) == 0x01 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Inputs[0] = (byte)(b1 & 0x02) == 0x02 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Inputs[1] = (byte)(b1 & 0x04) == 0x04 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Tamper = (byte)(b1 & 0x08) == 0x08 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Outputs[1] = (byte)(b2 & 0x04) == 0x04 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
		}

		/// <summary>
		/// In the APSminiPlus layout, bit 2 of b1 is output 2. In b2, bit 0 is output 1, bit 1 is
		/// input 2, bit 2 is input 1 and bit 3 is tamper; the two inputs are in reverse order from
		/// the GARMENIX400 layout.
		/// </summary>
		public void FromAPSminiPlusStatusBytes(byte b1, byte b2)
		{
			Outputs[1] = (byte)(b1 & 0x04) == 0x04 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;

			Outputs[0] = (byte)(b2 & 0x01) == 0x01 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Inputs[1] = (byte)(b2 & 0x02) == 0x02 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Inputs[0] = (byte)(b2 & 0x04) == 0x04 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
			Tamper = (byte)(b2 & 0x08) == 0x08 ? LogicalIOStatuses.On : LogicalIOStatuses.Off;
		}
	}
}
