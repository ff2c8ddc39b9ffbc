using System;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Exchange in the Asimp frame: STX, address, type, a zero byte, data length, data, then the negated
    /// 16-bit sum of the bytes from the address on (low byte first), the layout ProtocolAsimp decodes. After STX, an STX or DLE byte is sent as DLE
    /// followed by the byte less 0x80. The reply is decoded by ProtocolAsimp.
    /// </summary>
    public class MasterSlaveAsimp : MasterSlave
    {
        private const byte STX = 0xAA, DLE = 0x99;

        private readonly byte _address = 0;
        private readonly ProtocolAsimp _protocol;

        public byte TxType { get; } = 0;
        public List<byte> TxData { get; } = null;
        public byte RxType { get; private set; } = 0;
        public List<byte> RxData { get; private set; } = null;

        /// <summary>
        /// Address 0 is the broadcast: any device may answer.
        /// </summary>
        public MasterSlaveAsimp(Device device, byte address, byte txType, List<byte> txData)
            : base(device)
        {
            _address = address;
            TxType = txType;
            TxData = txData;
            ResponseTimeout = ProtocolAsimp.DEFAULT_TIMEOUT_MILLISECONDS;
            _protocol = new ProtocolAsimp(ResponseTimeout);

            List<byte> frame = new List<byte> { address, txType, 0, (byte)txData.Count };
            frame.AddRange(txData);
            int sum = 0;
            foreach (byte b in frame)
                sum += b;
            sum = -sum & 0xFFFF;
            frame.Add((byte)sum);
            frame.Add((byte)(sum >> 8));

            List<byte> bytes = new List<byte> { STX };
            foreach (byte b in frame)
            {
                if (b == STX || b == DLE)
                {
                    bytes.Add(DLE);
                    bytes.Add((byte)(b - 0x80));
                }
                else
                {
                    bytes.Add(b);
                }
            }
            TxBytes = bytes;
        }

        public override bool AddRxBytes(List<byte> bytes)
        {
            base.AddRxBytes(bytes);
            bool isDone = _protocol.AddRxBytes(bytes);
            Status = _protocol.Status;
            if (Status == MasterSlaveStatus.Exception)
                LastException = _protocol.Exception;
            else if (Status == MasterSlaveStatus.Received_OK)
            {
                if (_address != 0 && _protocol.Address != _address)
                {
                    Status = MasterSlaveStatus.Received_InvalidSlaveAddress;
                }
                else
                {
                    RxType = _protocol.RxType;
                    RxData = _protocol.RxData;
                }
            }
            if (isDone)
                RxDateTime = DateTime.UtcNow;
            return isDone;
        }
    }
}
