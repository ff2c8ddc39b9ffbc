using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Base class for Aps Packet
    /// </summary>
    public class ApsPacketBase
    {
        /// <summary>
        /// Start Transmission Character
        /// </summary>
        public const byte STX = 0xF1;
        /// <summary>
        /// End Transmission Character
        /// </summary>
        public const byte ETX = 0xF2;
        /// <summary>
        /// Data Link Escape
        /// </summary>
        internal const byte DLE = 0xF0;
        /// <summary>
        /// Acknowledge Character
        /// </summary>
        public const byte ACK = 0x06;
        /// <summary>
        /// Not Acknowledge Character
        /// </summary>
        public const byte NAK = 0x15;

        #region flags
        /// <summary>
        /// Request or Response
        /// Width: 1 bit
        /// </summary>
        public static readonly byte FLAG_PACKET_DIRECTION_REQUEST = 0x01;
        /// <summary>
        /// Network or Point to point packet
        /// Width: 1 bit
        /// </summary>
        public static readonly byte FLAG_PACKET_NETWORK = 0x02;
        /// <summary>
        /// DATA Encrypted
        /// Width: 1 bit
        /// Bit Value = 0, if the package is not encrypted or ciphered (APS Standard) or the field TFCPF in the APS Flag is true
        /// Bit Value = 1, if the package is encrypted or ciphered in user format (AES).
        /// </summary>
        public static readonly byte FLAG_PACKET_DATA_ENCRYPTED = 0x04;
        /// <summary>
        /// APS DalroNia CFG Packet
        /// Width: 1 bit
        /// Bit Value = 0, if the APS Standard Language Packet
        /// Bit Value = 1, if the packet is a DalroNia Pci.sys configuration packet (TFCPF)
        /// </summary>
        public static readonly byte FLAG_PACKET_TFCGF = 0x08;
        /// <summary>
        /// Response Status
        /// Width: 1 bit
        /// Bit Value = 0, if the request data is valid
        /// Bit Value = 1, if the request data has a range error
        /// </summary>
        public static readonly byte FLAG_PACKET_INVALID_REQUEST_REQUEST_DATA = 0x10;
        /// <summary>
        /// Firmware update
        /// Width: 1 bit
        /// </summary>
        public static readonly byte FLAG_PACKET_BOOTLOADER = 0x20;
        #endregion

        #region variables protected
        /// <summary>
        /// Holds every header bit that the Direction, Protocol, Encryption, ResponseStatus and
        /// FirmwareType properties read and write. TryReceive overwrites the whole byte with the
        /// first unescaped byte of a received frame.
        /// </summary>
        protected byte _flags = 0;
        protected ApsPacketData _data = null;
        #endregion

        /// <summary>
        /// Data of the packet
        /// </summary>
        public ApsPacketData Data
        {
            get
            {
                return _data;
            }
        }

        byte[] _userKey = null;
        protected byte[] UserKey
        {
            get
            {
                return _userKey;
            }
            set
            {
                _userKey = value;
            }
        }
        public object Tag { get; set; } = null;

        byte[] _userIV = null;
        public byte[] UserIV
        {
            get
            {
                return _userIV;
            }
            set
            {
                _userIV = value;
            }
        }

        /// <summary>
        /// Minimum length of a ApsPacket
        /// </summary>
        public virtual byte PacketMinLength
        {
            get
            {
                return 10;
            }

        }
        /// <summary>
        /// Packet direction
        /// </summary>
        public Direction Direction
        {
            get
            {
                // Bit 0x01 set means a request and clear means a response. A packet built with the
                // parameterless constructor therefore reads as a response.
                if ((_flags & FLAG_PACKET_DIRECTION_REQUEST) == FLAG_PACKET_DIRECTION_REQUEST) return Direction.Request; else
                    return Direction.Response;
            }
            set
            {
                if (Direction != value)
                {
                    switch (value)
                    {
                        case Direction.Request:
                            _flags = (byte)((int)_flags | (int)FLAG_PACKET_DIRECTION_REQUEST);
                            break;
                        case Direction.Response:
                            _flags = (byte)((int)_flags & ~(int)FLAG_PACKET_DIRECTION_REQUEST);
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
        }
        /// <summary>
        /// Packet protocol
        /// </summary>
        public Protocol Protocol
        {
            get
            {
                if ((_flags & FLAG_PACKET_NETWORK) == FLAG_PACKET_NETWORK) return Protocol.Network; else
                    return Protocol.PointToPoint;
            }
            set
            {
                if (value != Protocol)
                {
                    switch (value)
                    {
                        case Protocol.Network:
                            _flags = (byte)((int)_flags | (int)FLAG_PACKET_NETWORK);
                            break;
                        case Protocol.PointToPoint:
                            _flags = (byte)((int)_flags & ~(int)FLAG_PACKET_NETWORK);
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
        }
        /// <summary>
        /// Encryption of the packet
        /// </summary>
        public Encryption Encryption
        {
            get
            {
                // The TFCGF bit is tested first, so when both it and the encrypted bit are set the
                // packet reads as Factory, not User.
                if ((_flags & FLAG_PACKET_TFCGF) == FLAG_PACKET_TFCGF) return Encryption.Factory;
                else
                if ((_flags & FLAG_PACKET_DATA_ENCRYPTED) == FLAG_PACKET_DATA_ENCRYPTED) return Encryption.User;
                else return Encryption.None;
            }
            set
            {
                if (value != Encryption)
                {
                    switch (value)
                    {
                        case Encryption.Factory:
                            // The setter keeps the two encryption bits exclusive: Factory sets
                            // 0x08 and clears 0x04.
                            _flags = (byte)((int)_flags | (int)FLAG_PACKET_TFCGF);
                            _flags = (byte)((int)_flags & ~(int)FLAG_PACKET_DATA_ENCRYPTED);
                            break;
                        case Encryption.User:
                            _flags = (byte)((int)_flags & ~(int)FLAG_PACKET_TFCGF);
                            _flags = (byte)((int)_flags | (int)FLAG_PACKET_DATA_ENCRYPTED);
                            break;
                        case Encryption.None:
                            _flags = (byte)((int)_flags & ~(int)FLAG_PACKET_TFCGF);
                            _flags = (byte)((int)_flags & ~(int)FLAG_PACKET_DATA_ENCRYPTED);
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
        }
        /// <summary>
        /// Response of the packet
        /// </summary>
        public ResponseStatus ResponseStatus
        {
            get
            {
                if ((_flags & FLAG_PACKET_INVALID_REQUEST_REQUEST_DATA) == FLAG_PACKET_INVALID_REQUEST_REQUEST_DATA) return ResponseStatus.InvalidRequest; else
                    return ResponseStatus.ValidRequest;
            }

        }
        /// <summary>
        /// Firmware type of the packet
        /// </summary>
        public FirmwareType FirmwareType
        {
            get
            {
                if ((_flags & FLAG_PACKET_BOOTLOADER) == FLAG_PACKET_BOOTLOADER) return FirmwareType.Bootloader; else return FirmwareType.Application;
            }
        }

        /// <summary>
        /// Creates a aps packet
        /// </summary>
        /// <param name="direction">Direction</param>
        /// <param name="data">Data</param>
        public ApsPacketBase(Direction direction, ApsPacketData data)
        {
            Direction = direction;
            _data = data;
            // The data argument is dereferenced here, so a null data throws before any flag beyond
            // Direction is set.
            if (data.PacketDataType == PacketDataType.TFCFG)
                Encryption = Encryption.Factory;
            else
                Encryption = Encryption.None;
        }
        /// <summary>
        /// Creates a aps packet
        /// </summary>
        /// <param name="direction">Direction</param>
        /// <param name="data">Data</param>
        /// <param name="aesKey">Aes Key</param>
        /// <param name="aesIV">Aes IV</param>
        public ApsPacketBase(Direction direction, ApsPacketData data, byte[] aesKey, byte[] aesIV)
            : this(direction, data)
        {
            UserKey = aesKey;
            UserIV = aesIV;
            // This runs after the chained constructor has chosen Factory or None, so an explicit
            // key always wins and the packet becomes User-encrypted.
            Encryption = Encryption.User;
        }

        /// <summary>
        /// Creates a aps packet
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="aesKey"></param>
        /// <param name="aesIV"></param>
        public ApsPacketBase(Direction direction, byte[] aesKey, byte[] aesIV)
        {
            Direction = direction;
            UserKey = aesKey;
            UserIV = aesIV;
            Encryption = Encryption.User;
        }

        /// <summary>
        /// Creates a aps packet
        /// </summary>
        public ApsPacketBase()
        {
        }

        /// <summary>
        /// Escape a byte
        /// </summary>
        /// <param name="value">Byte to escape</param>
        /// <returns></returns>
        public static byte[] Escape(byte value)
        {
            switch (value)
            {
                // DLE, STX and ETX are sent as DLE followed by the value minus 0xF0. For example,
                // 0xF1 goes out as F0 01, so the frame delimiters never appear inside a frame.
                case 0xF0: return new byte[] { 0xF0, 0x00 };
                case 0xF1: return new byte[] { 0xF0, 0x01 };
                case 0xF2: return new byte[] { 0xF0, 0x02 };
                default: return new byte[] { value };
            }
        }
        /// <summary>
        /// Escape the data of the package
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<byte> Escape(List<byte> data)
        {
            List<byte> result = new List<byte>();
            foreach (byte b in data)
                result.AddRange(ApsPacketBase.Escape(b));
            return result;
        }
        /// <summary>
        /// Gets a list of bytes that will be used to send the packet to the server
        /// </summary>
        public virtual List<byte> GetBytes()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Tries to create a APS packet from a List of bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public virtual MasterSlaveStatus TryReceive(List<byte> bytes)
        {
            try
            {
                // The scan runs from the end of the buffer backwards. ETX is recorded each time it
                // is met, so it ends at the earliest ETX that lies after the STX finally kept. The
                // loop stops once an ETX index exceeds an STX index.
                int indexEtx = int.MinValue;
                int indexStx = int.MaxValue;
                //Se houver mais de um STX, deve-se desconsiderar todos os bytes antes
                //do último STX encontrado
                for (int i = (bytes.Count - 1); (i >= 0); i--)
                {
                    if (bytes[i] == ETX && indexEtx != -1)
                        indexEtx = i;
                    else if (bytes[i] == STX && indexStx != -1)
                        indexStx = i;

                    // The initial values MinValue and MaxValue keep this false until both
                    // delimiters have been seen with the STX before the ETX.
                    if (indexEtx > indexStx)
                        break;
                }

                //Se existe o STX e o ETX
                if (indexEtx > indexStx)
                {
                    //Se tamanho em bytes do pacote for menor que o tamanho mínimo
                    if ((bytes.Count + 2) < PacketMinLength)
                    {
                        //Formato invalido
                        return MasterSlaveStatus.Received_InvalidFormat;
                    }

                    //Cria a lista de resultado
                    List<byte> result = new List<byte>();

                    for (int i = indexStx + 1; i < indexEtx; i++)
                    {
                        if (bytes[i] == DLE)
                        {
                            if (i + 1 < bytes.Count)
                            {
                                // The byte after DLE must have its upper nibble clear for the DLE
                                // + n reversal of Escape to work. For example, F0 02 decodes to
                                // 0xF2.
                                if ((bytes[i + 1] & DLE) == 0)
                                {
                                    result.Add((byte)(DLE + bytes[i + 1]));
                                    i++;
                                }
                                else
                                {
                                    //Formato invalido
                                    return MasterSlaveStatus.Received_InvalidFormat;
                                }
                            }
                            else
                            {
                                //Formato invalido
                                return MasterSlaveStatus.Received_InvalidFormat;
                            }
                        }
                        else
                        {
                            result.Add(bytes[i]);
                        }
                    }
                    //Flags e soma de verificação devem estar presentes
                    if (result.Count < 3)
                    {
                        //Formato invalido
                        return MasterSlaveStatus.Received_InvalidFormat;
                    }
                    // The sum is stored little-endian in the last two unescaped bytes, and the
                    // running total wraps at 16 bits like the ushort sum written by GetBytes.
                    int responseCrcSum = result[result.Count - 2] + result[result.Count - 1] * 256;
                    ushort calculatedCrcSum = 0;
                    for (int i = 0; i < (result.Count - 2); i++)
                        calculatedCrcSum += result[i];
                    if (calculatedCrcSum == responseCrcSum)
                    {
                        result.RemoveRange(result.Count - 2, 2);

                        // Flags come from the frame itself. Protocol and Encryption below are
                        // decided by the received bits, not by the subclass that was constructed.
                        _flags = result[0];
                        int iData;
                        switch (Protocol)
                        {
                            case Protocol.Network:
                                // The network layout is flags (1), address (4, little-endian) and
                                // port (1), so data starts at offset 6. Point-to-point has only
                                // the flags byte, so data starts at 1.
                                iData = 6;
                                if (result.Count < iData)
                                {
                                    //Formato invalido
                                    return MasterSlaveStatus.Received_InvalidFormat;
                                }
                                _address = (uint)result[1] + (uint)(result[2] << 8) + (uint)(result[3] << 16) + (uint)(result[4] << 24);
                                _port = result[5];
                                break;
                            case Protocol.PointToPoint:
                                iData = 1;
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                        switch (Encryption)
                        {
                            case Encryption.None:
                                break;
                            case Encryption.Factory:
                                break;
                            case Encryption.User:
                                // The unescaped data part is decrypted; the header before it stays.
                                result = result.Take(iData).Concat(ApsSecurity.Decrypt(result.GetRange(iData, result.Count - iData).ToArray(), _userKey, _userIV)).ToList();
                                break;
                            default:
                                break;
                        }

                        // At least 6 bytes past iData are needed: a 4-byte header plus a 2-byte
                        // CRC. Anything shorter is reported as a frame without data.
                        if (iData > (result.Count - iData - 2) || result.Count < iData + 6)
                            return MasterSlaveStatus.Received_WithoutData;

                        uint crc = ApsSecurity.Crc(result, iData, result.Count - iData - 2);

                        //Se o relatorio de CRC for valido
                        if ((crc & (uint)0xFFFF) == (result[result.Count - 2] + (result[result.Count - 1] << 8)))
                        {
                            // The count passed here includes the 2 CRC bytes. ApsPacketData
                            // removes them by taking count minus 6 after its 4-byte header.
                            _data = new ApsPacketData(result, iData, result.Count - iData);
                            return MasterSlaveStatus.Received_OK;
                        }
                        else
                        {
                            return MasterSlaveStatus.Received_InvalidCrc;
                        }
                    }
                    else
                        return MasterSlaveStatus.Received_InvalidSum;
                }
                else
                    return MasterSlaveStatus.ReceivedPartialy_WaitingForData;
            }
            catch
            {
                throw;
            }
        }

        protected uint _address = 0;
        protected byte _port = 0;
    }
    //Pacote de broadcast (address = 0xFFFFFFFF e Port = 0)
    //Este pacote é como um ApsPacketBase normal, mas com os campos endereço e porta
    //preenchidos respectivamente com 0xFFFFFFFF e 0.
    /// <summary>
    /// Aps packet for broadcast
    /// </summary>
    public class ApsPacketBroadcast : ApsPacketNetwork
    {
        /// <summary>
        /// Creates a aps packet for broadcast
        /// </summary>
        /// <param name="direction">Direction</param>
        /// <param name="data">Data</param>
        public ApsPacketBroadcast(Direction direction, ApsPacketData data)
            : base(0xFFFFFFFF, 0, direction, data)
        {
            // This is redundant with the network base constructor but keeps the network bit set.
            // Broadcast is addressed as 0xFFFFFFFF on port 0.
            Protocol = Protocol.Network;
        }

        /// <summary>
        /// Creates a aps packet
        /// </summary>
        public ApsPacketBroadcast()
        {
            Protocol = Protocol.Network;
        }
    }
    /// <summary>
    /// Aps packet data
    /// </summary>
    public class ApsPacketData
    {
        #region Propertys

        /// <summary>
        /// Session ID (0x00 a 0xFF)
        /// </summary>
        public byte IdSession
        {
            get
            {
                // The session is the top byte of the 32-bit header, and the packet id is the lower
                // 24 bits.
                return (byte)(_header >> 24);
            }
            set
            {
                _header = (_header & 0x00FFFFFF) | (uint)((uint)value << 24);
            }

        }
        /// <summary>
        /// Packet ID (0x000000 a 0xFFFFFF)
        /// </summary>
        public uint IdPacket
        {
            get
            {
                return _header & 0x00FFFFFF;
            }
            set
            {
                _header = (_header & 0xFF000000) | (value & 0x00FFFFFF);
            }
        }
        /// <summary>
        /// Validity Index (in seconds)
        /// </summary>
        public ushort ValidityIndex
        {
            get
            {
                // ValidityIndex shares the low 16 bits with IdPacket, so setting one overwrites
                // part of the other.
                return (ushort)(_header & 0x0000FFFF);
            }
            set
            {
                _header = (_header & 0xFFFF0000) | (value);
            }
        }
        /// <summary>
        /// Packet data type
        /// </summary>
        public PacketDataType PacketDataType
        {
            get
            {
                return _packetDataType;
            }
        }
        /// <summary>
        /// Gets Bytes
        /// </summary>
        public List<byte> Bytes
        {
            get
            {
                // The serialized bytes are built once and cached. Changing the header or data
                // afterwards does not alter the cached list.
                if (_bytes == null)
                {
                    _bytes = new List<byte>();
                    // BitConverter uses machine byte order, which is little-endian on common
                    // platforms, for the 4-byte header.
                    _bytes.AddRange(BitConverter.GetBytes(_header));
                    _bytes.AddRange(_data.Bytes);
                    ApsSecurity.AlignDataPart(_bytes);
                }
                return _bytes;
            }
        }
        /// <summary>
        /// Data of the packet
        /// </summary>
        public CommandData Data
        {
            get
            {
                return _data;
            }
        }
        #endregion
        #region Fields

        uint _header = 0;
        PacketDataType _packetDataType = PacketDataType.Standard;
        List<byte> _bytes = null;
        CommandData _data = null;
        #endregion

        #region Methods
        /// <summary>
        /// Creates a system packet
        /// </summary>
        /// <param name="idSession">Session id</param>
        /// <param name="idPacket">Packet id</param>
        /// <param name="data">Data</param>
        public ApsPacketData(byte idSession, uint idPacket, CommandData data)
        {

            try
            {
                IdSession = idSession;
                IdPacket = idPacket;
                _data = data;
                _packetDataType = PacketDataType.Standard;
            }
            catch
            {
                throw;
            }
        }        /// <summary>
                 /// Creates a system packet
                 /// </summary>
                 /// <param name="bytes">Bytes</param>
                 /// <param name="index">>Start index in bytes</param>
                 /// <param name="count">>Start count in bytes</param>
        public ApsPacketData(List<byte> bytes, int index, int count)
        {
            try
            {
                _header = BitConverter.ToUInt32(bytes.ToArray(), index);
                // The 4 header bytes and 2 trailing CRC bytes are excluded. For example, count 10
                // leaves 4 command bytes.
                _data = new CommandData(bytes.GetRange(index + 4, count - 6));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Creates a aps packet data
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="packetDataType">Data type</param>
        public ApsPacketData(List<byte> bytes, PacketDataType packetDataType)
        {
            try
            {
                // The caller's list becomes the cached Bytes directly, and CommandData stays null
                // for this constructor.
                _bytes = bytes;
                _header = BitConverter.ToUInt32(bytes.ToArray(), 0);
                _packetDataType = packetDataType;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }

    /// <summary>
    /// Aps packet for network communication
    /// </summary>
    public class ApsPacketNetwork : ApsPacketBase
    {
        internal const byte PACKET_MIN_LENGTH = 10;

        public override byte PacketMinLength => PACKET_MIN_LENGTH;

        public uint Address
        {
            get
            {
                return _address;
            }
        }

        public byte Port
        {
            get
            {
                return _port;
            }
        }

        /// <summary>
        /// Creates a aps packet for communication in network
        /// </summary>
        /// <param name="address">Network address</param>
        /// <param name="port">Port</param>
        /// <param name="direction">Direction</param>
        /// <param name="data">Data</param>
        /// <param name="aesKey">Aes Key</param>
        /// <param name="aesIV">Aes IV</param>
        public ApsPacketNetwork(uint address, byte port, Direction direction, ApsPacketData data, byte[] aesKey, byte[] aesIV) : base(direction, data, aesKey, aesIV)
        {
            _address = address;
            _port = port;
            Protocol = Protocol.Network;
        }

        /// <summary>
        /// Creates a aps packet for communication in network
        /// </summary>
        /// <param name="address">Network address</param>
        /// <param name="port">Port</param>
        /// <param name="direction">Direction</param>
        /// <param name="aesKey">Aes Key</param>
        /// <param name="aesIV">Aes IV</param>
        public ApsPacketNetwork(uint address, byte port, Direction direction, byte[] aesKey, byte[] aesIV) : base(direction, aesKey, aesIV)
        {
            _address = address;
            _port = port;
            Protocol = Protocol.Network;
        }

        /// <summary>
        /// Creates a aps packet for communication in network
        /// </summary>
        /// <param name="address">Network address</param>
        /// <param name="port">Port</param>
        /// <param name="direction">Direction</param>
        /// <param name="data">Data</param>
        public ApsPacketNetwork(uint address, byte port, Direction direction, ApsPacketData data) : base(direction, data)
        {
            _address = address;
            _port = port;
            Protocol = Protocol.Network;
        }

        /// <summary>
        /// Creates a aps packet for communication in network
        /// </summary>
        /// <param name="address">Network address</param>
        /// <param name="port">Port</param>
        public ApsPacketNetwork(uint address, byte port)
        {
            _address = address;
            _port = port;
            Protocol = Protocol.Network;
        }

        /// <summary>
        /// Creates a aps packet for communication in network
        /// </summary>
        public ApsPacketNetwork()
        {
            Protocol = Protocol.Network;
        }

        /// <summary>
        /// Gets a list of bytes that will be used to send the packet to the server
        /// </summary>
        public override List<byte> GetBytes()
        {
            try
            {
                List<byte> packet = new List<byte>();
                ushort a = 0;
                packet.Add(STX);

                packet.AddRange(Escape(_flags));
                // The checksum is a 16-bit wrapping sum of the unescaped flags, address, port and
                // data bytes. It is appended little-endian and escaped, but not itself summed.
                a += _flags;

                // The address is written in machine byte order, which TryReceive reads back as
                // little-endian.
                byte[] ad = BitConverter.GetBytes(_address);
                foreach (byte b in ad)
                {
                    packet.AddRange(Escape(b));
                    a += b;
                }

                packet.AddRange(Escape(_port));
                a += _port;

                var data = _data.Bytes;
                if (Encryption == Encryption.User)
                {
                    ApsSecurity.AlignDataPart(_data.Bytes);
                    data = ApsSecurity.Encrypt(data.ToArray(), UserKey, UserIV).ToList();
                }
                foreach (byte b in data)
                {
                    packet.AddRange(Escape(b));
                    a += b;
                }
                byte[] arrA = BitConverter.GetBytes(a);
                foreach (byte b in arrA)
                {
                    packet.AddRange(Escape(b));
                }
                packet.Add(ETX);
                return packet;
            }
            catch
            {
                throw;
            }
        }
    }
    /// <summary>
    /// Aps packet for point to point communication type 
    /// </summary>
    public class ApsPacketPointToPoint : ApsPacketBase
    {
        internal const byte PACKET_MIN_LENGTH = 5;

        public override byte PacketMinLength => PACKET_MIN_LENGTH;

        /// <summary>
        /// Creates a aps packet for point to point communication type
        /// </summary>
        /// <param name="direction">Direction</param>
        /// <param name="data">Data</param>
        /// <param name="aesKey">Aes Key</param>
        /// <param name="aesIV">Aes IV</param>
        public ApsPacketPointToPoint(Direction direction, ApsPacketData data, byte[] aesKey, byte[] aesIV) : base(direction, data, aesKey, aesIV)
        {
            Protocol = Protocol.PointToPoint;
        }

        /// <summary>
        /// Creates a aps packet for point to point communication type
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="aesKey">Aes Key</param>
        /// <param name="aesIV">Aes IV</param>
        public ApsPacketPointToPoint(Direction direction, byte[] aesKey, byte[] aesIV) : base(direction, aesKey, aesIV)
        {
            Protocol = Protocol.PointToPoint;
        }

        /// <summary>
        /// Creates a aps packet for point to point communication type
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="data"></param>
        public ApsPacketPointToPoint(Direction direction, ApsPacketData data)
            : base(direction, data)
        {
            Protocol = Protocol.PointToPoint;
        }

        /// <summary>
        /// Creates a aps packet for point to point communication type
        /// </summary>
        public ApsPacketPointToPoint()
        {
            Protocol = Protocol.PointToPoint;
        }

        /// <summary>
        /// Gets a list of bytes that will be used to send the packet to the server
        /// </summary>
        public override List<byte> GetBytes()
        {
            try
            {
                List<byte> packet = new List<byte>();
                ushort a = 0;
                packet.Add(STX);
                packet.AddRange(Escape(_flags));
                a += _flags;

                var data = _data.Bytes;

                switch (Encryption)
                {
                    case Encryption.None:
                        break;
                    case Encryption.Factory:
                        break;
                    case Encryption.User:
                        // This pads the cached data list in place. The result is not reassigned,
                        // so data refers to that same list before encryption.
                        ApsSecurity.AlignDataPart(_data.Bytes);
                        data = ApsSecurity.Encrypt(data.ToArray(), UserKey, UserIV).ToList();
                        break;
                    default:
                        throw new NotImplementedException();
                }

                foreach (byte b in data)
                {
                    packet.AddRange(Escape(b));
                    // The sum covers the encrypted bytes, matching what TryReceive verifies before
                    // decrypting.
                    a += b;
                }
                byte[] arrA = BitConverter.GetBytes(a);
                foreach (byte b in arrA)
                {
                    packet.AddRange(Escape(b));
                }
                packet.Add(ETX);
                return packet;
            }
            catch
            {
                throw;
            }
        }

    }
}
