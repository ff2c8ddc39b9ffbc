using RALLARIO.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace RALLARIO.SDK
{
	/// <summary>
	/// Configuration element type.
	/// </summary>
	/// 
	public class ConfigurationElement : XmlLoadSave, ICommunicationCompleted
	{
		private DataType _dataType = DataType.Unknown;
		private int _index = 0;
		private byte _length = 1;
		private string _name = string.Empty;
		/// <summary>
		/// Default placeholder. GetBytes still returns exactly Length bytes, so with Length 2 this
		/// reads as FF followed by a zero byte.
		/// </summary>
		private string _value = "FF";
		/// <summary>
		/// Gets the ConfigurationElement minimum supported firmware version.
		/// </summary>
		public FirmwareVersion MinSupportedFirmwareVersion { get; private set; } = FirmwareVersion.MinValue;
		private bool _isDefined = false;
		private bool _isUsed = false;
		public object Tag { get; set; } = null;
		/// <summary>
		/// Gets the reponse received from the device.
		/// </summary>
		[Browsable(false)]
		public RequestResult RequestResult { get; internal set; } = RequestResult.Unknown;
		/// <summary>
		/// Gets DataType.
		/// </summary>
		[XmlSerializable()]
		[Category("Segment"), Browsable(true)]
		public DataType DataType
		{
			get { return _dataType; }
			// Changing DataType, Index or Length changes which slot the read and write commands
			// address.
			set { _dataType = value; }
		}
		/// <summary>
		/// Gets Index.
		/// </summary>
		[XmlSerializable()]
		[Category("Segment"), Browsable(true)]
		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// Gets Length.
		/// </summary>
		[XmlSerializable()]
		[Category("Segment"), Browsable(true)]
		public byte Length
		{
			get { return _length; }
			// Length sets how many bytes GetBytes returns and how many SetBytes accepts.
			set { _length = value; }
		}
		/// <summary>
		/// Gets Name.
		/// </summary>
		[XmlSerializable()]
		[Category("Appearance"), Browsable(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Gets IsDefined.
		/// </summary>
		[XmlSerializable()]
		[Category("Data"), Browsable(true)]
		public bool IsDefined
		{
			get { return _isDefined; }
            set { _isDefined = value; }
		}
		/// <summary>
		/// Gets IsUsed.
		/// </summary>
		[XmlSerializable()]
		[Category("Data"), Browsable(true)]
		public bool IsUsed
		{
			get { return _isUsed; }
			set { _isUsed = value; }
		}
		/// <summary>
		/// Gets Value (LSB - bytes separated by a dash).
		/// </summary>
		[XmlSerializable()]
		[Category("Data"), Browsable(true)]
		[Description("Hex value, LSB, bytes separated by a dash.")]
        public string Value
        {
            get { return _value; }
            set 
            { 
                // Any assignment through this property marks the element defined, even if the text
                // is unchanged. Constructors write the field directly, so they leave IsDefined as
                // passed.
                _value = value;
                _isDefined = true;
            }
        }
		/// <summary>
		/// Gets the element value list.
		/// </summary>
		/// <returns></returns>
		public List<byte> GetBytes()
		{
			try
			{
				List<byte> temp = _value.GetBytes();
				List<byte> result = new List<byte>();
				// The result always holds exactly Length bytes. Extra parsed bytes are dropped and
				// missing ones become zero, so one parsed byte with Length 2 gives [b, 0].
				for (int cont = 0; cont < _length; cont++)
				{
					if (temp.Count > cont)
						result.Add(temp[cont]);
					else
						result.Add((byte)0);
				}
				return result;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Sets the element value as bytes.
		/// </summary>
		/// <param name="bytes">Byte values of the element (LSB).</param>
		public void SetBytes(List<byte> bytes)
		{
			
				SetBytes(bytes.ToArray());
		}
		/// <summary>
		/// Sets the element value as bytes.
		/// </summary>
		/// <param name="bytes">Byte values of the element (LSB).</param>
		public void SetBytes(byte[] bytes)
		{
			try
			{
				// Unlike GetBytes, no padding or truncation happens here. A wrong count throws and
				// leaves Value and IsDefined unchanged.
				if (bytes.Length != _length)
				{
					throw new IndexOutOfRangeException(string.Format("The configuration element length is {0} bytes.", _length));
				}
				// BitConverter.ToString gives uppercase dash-separated hex in array order, so
				// {0x34, 0x12} is stored as "34-12".
				_value = BitConverter.ToString(bytes.ToArray());
				_isDefined = true;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Component element owner.
		/// </summary>
		[Browsable(false)]
		internal ConfigurationComponent AssignedTo { get; set; } = null;
		/// <summary>
		/// Communication completed event.
		/// </summary>
		public event ICommunicationCompletedEventHandler CommunicationCompleted;
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		public ConfigurationElement() : base() { }
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		/// <param name="dataType">Data type.</param>
		/// <param name="index">Counter index.</param>
		/// <param name="length">Value length.</param>
		/// <param name="name">Element name.</param>
		public ConfigurationElement(DataType dataType, int index, byte length, string name) : this()
		{
			_dataType = dataType;
			_index = index;
			_length = length;
			_name = name;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		/// <param name="dataType">Data type.</param>
		/// <param name="index">Counter index.</param>
		/// <param name="length">Value length.</param>
		/// <param name="name">Element name.</param>
		/// <param name="value">Element value in hex format (LSB), bytes separated by a dash.</param>
		public ConfigurationElement(DataType dataType, int index, byte length, string name, string value) : this(dataType, index, length, name)
		{
			// Storing a value here does not mark the element defined. Only the overloads taking
			// isDefined, or later Value/SetBytes calls, do that.
			_value = value;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		/// <param name="dataType">Data type.</param>
		/// <param name="index">Counter index.</param>
		/// <param name="length">Value length.</param>
		/// <param name="name">Element name.</param>
		/// <param name="value">Element value (LSB).</param>
		public ConfigurationElement(DataType dataType, int index, byte length, string name, byte[] value) : this(dataType, index, length, name, BitConverter.ToString(value)) { }
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		/// <param name="dataType">Data type.</param>
		/// <param name="index">Counter index.</param>
		/// <param name="length">Value length.</param>
		/// <param name="name">Element name.</param>
		/// <param name="value">Element value (LSB).</param>
		/// <param name="isDefined">Element defined.</param>
		public ConfigurationElement(DataType dataType, int index, byte length, string name, string value, bool isDefined) : this(dataType, index, length, name, value) 
		{
			_isDefined = isDefined;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		/// <param name="dataType">Data type.</param>
		/// <param name="index">Counter index.</param>
		/// <param name="length">Value length.</param>
		/// <param name="name">Element name.</param>
		/// <param name="value">Element value (LSB).</param>
		/// <param name="isDefined">Element defined.</param>
		public ConfigurationElement(DataType dataType, int index, byte length, string name, byte[] value, bool isDefined) : this(dataType, index, length, name, BitConverter.ToString(value), isDefined) { }
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationElement"/> class.
		/// </summary>
		/// <param name="dataType">Data type.</param>
		/// <param name="index">Counter index.</param>
		/// <param name="length">Value length.</param>
		/// <param name="name">Element name.</param>
		/// <param name="value">Element value (LSB).</param>
		/// <param name="isDefined">Element defined.</param>
		/// <param name="minSupportedFirmwareVersion">Minimum supported firmware version by the element.</param>
		public ConfigurationElement(DataType dataType, int index, byte length, string name, byte[] value, bool isDefined, FirmwareVersion minSupportedFirmwareVersion) : this(dataType, index, length, name, BitConverter.ToString(value), isDefined)
		{
			// This is the only place the minimum firmware version is set. Every other constructor
			// leaves it at MinValue.
			MinSupportedFirmwareVersion = minSupportedFirmwareVersion;
		}
		/// <summary>
		/// Returns value in string format.
		/// </summary>
		/// <returns>Value in string format.</returns>
		public override string ToString()
		{
			if (_isDefined)
				return string.Format("{0}: {1}{2}", _name, _value, Environment.NewLine);
			else
				return string.Format("{0}: not defined{1}", _name, Environment.NewLine);
		}
		/// <summary>
		/// Sets the request response.
		/// </summary>
		/// <param name="device">Device.</param>
		/// <param name="data">Data.</param>
		/// <param name="result">Request result.</param>
		public void SetResponse(ApsDevice device, CommandData data, RequestResult result)
		{
			try
			{
				if (Tag is string)
				{
					if ((string)Tag == "AAA")
					{
						Console.WriteLine("Data read");
					}
				}
				// The result is recorded before decoding. It is recorded even when data is null or
				// the request failed, so callers can inspect it in CommunicationCompleted.
				this.RequestResult = result;
				if (data != null && this.RequestResult == RequestResult.Success)
				{
					switch (data.Command)
					{
						case Command.WriteData:
							// A successful write carries no value back, so the stored value stays
							// as sent.
							break;
						case Command.ReadData:
							List<byte> bytes = new List<byte>();
							// Reply layout: byte 2 holds the value length and value bytes start at
							// offset 5. If byte 2 differs from Length, SetBytes throws and
							// CommunicationCompleted is not raised.
							for (int cont = 0; cont < data.Data[2]; cont++)
								bytes.Add(data.Data[cont + 5]);
							SetBytes(bytes);
							break;
						default:
							// A successful reply to any other command throws before the event, so
							// subscribers are not notified.
							throw new NotImplementedException();
					}
				}
				// Raised for success and failure alike, with the device as sender.
				if (CommunicationCompleted != null)
					CommunicationCompleted(device, this);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Gets the write command data.
		/// </summary>
		/// <returns>Command data.</returns>
		public List<byte> GetWriteCommandData()
        {
            List<byte> cmdData = new List<byte>();
            // Seven header bytes followed by exactly Length value bytes from GetBytes. DataType
            // and Index are sent as one byte each, so only Index 0–255 is distinct on the wire.
            cmdData.Add((byte) 87);                                     // Write command
            cmdData.Add((byte) 0);                                      // ESD address
            cmdData.Add((byte) DataType);                               // Data type
            cmdData.Add(1);                                             // Counter quantity
            cmdData.Add(Length);                                        // Data length
            cmdData.Add(1);                                             // Counters per data type
            cmdData.Add((byte) Index);                                  // Counter index
            cmdData.AddRange(GetBytes());                               // Bytes value
            return cmdData;
        }
		/// <summary>
		/// Gets the read command data.
		/// </summary>
		/// <returns>Command data.</returns>
        public List<byte> GetReadCommandData()
        {
            List<byte> cmdData = new List<byte>();
            // Same seven-byte header as the write command, without value bytes. The reply is
            // decoded in SetResponse.
            cmdData.Add((byte)82);                                      // Read command
            cmdData.Add((byte)0);                                       // ESD address
            cmdData.Add((byte)DataType);                                // DataType
            cmdData.Add((byte)1);                                       // Counter quantity
            cmdData.Add(Length);                                        // Data length
            cmdData.Add((byte)1);                                       // Counters per data type
            cmdData.Add((byte)Index);                                   // Counter index
            return cmdData;
        }
	}
}
