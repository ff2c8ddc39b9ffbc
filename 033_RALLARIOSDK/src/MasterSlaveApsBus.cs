/*
 * Builds and parses frames laid out as address, data length, type, the data bytes, then a 16-bit
 * checksum sent low byte first. The constructor assembles the transmit frame from the given
 * address, type and data. AddRxBytes waits until a complete frame has arrived, checks its address
 * and checksum, and then extracts the reply type and data. The checksum is the two's complement of
 * the 16-bit sum of all preceding bytes, so adding it back gives zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALLARIO.SDK
{
    public class MasterSlaveApsBus : MasterSlave
    {
        private byte _address = 0;

        public byte TxType { get; } = 0;
        public byte RxType { get; private set; } = 0;
        public List<byte> TxData { get; } = null;
        public List<byte> RxData { get; private set; } = null;

        public MasterSlaveApsBus(Device device, byte address, byte txType, List<byte> txData)
            : base(device)
        {
            _address = address;
            this.TxType = txType;
            this.TxData = txData;

            var response = new List<byte>();
            response.Add(_address);
            response.Add((byte)this.TxData.Count);
            response.Add(this.TxType);

            // The loop walks header indices 0 to 2, then appends and sums each data byte. Example:
            // address 1, type 2 and data [3] give bytes 01 01 02 03 with sum 7, checksum 0x10000 -
            // 7 = 0xFFF9, and frame 01 01 02 03 F9 FF.
            var sum = 0;
            for (var i = 0; i < this.TxData.Count + 3; i++)
            {
                if (i > 2)
                    response.Add(this.TxData[i - 3]);
                sum += response[i];
            }
            sum &= 0xFFFF;
            sum = 0xFFFF - sum;
            sum += 1;
            sum &= 0xFFFF;

            response.Add((byte)sum);
            response.Add((byte)(sum >> 8));

            // Assigned through the setter, so the status stays Created and no send time is stamped
            // yet.
            this.TxBytes = response;
        }

        /// <summary>
        /// The timeout is set after the frame is built but before any TxBytes read, so the deadline
        /// will use it.
        /// </summary>
        public MasterSlaveApsBus(Device device, byte address, byte txType, List<byte> txData, int responseTimeout, bool doNotLog)
            : this(device, address, txType, txData)
        {
            this.DoNotLog = doNotLog;
            this.ResponseTimeout = responseTimeout;
        }

        public override bool AddRxBytes(List<byte> bytes)
        {
            try
            {
                base.AddRxBytes(bytes);

                if (this.RxBytes.Count < 4)
                    this.Status = MasterSlaveStatus.ReceivedPartialy_WaitingForData;
                else
                {
                    // Waits until the count reaches length + 5: three header bytes, the data, and
                    // two checksum bytes. Any extra trailing bytes are ignored.
                    if (this.RxBytes[1] + 4 < this.RxBytes.Count)
                    {
                        if (_address != this.RxBytes[0])
                            this.Status = MasterSlaveStatus.Received_InvalidSlaveAddress;
                        else
                        {
                            // Starts from the high checksum byte shifted up, then adds the low
                            // byte and every earlier byte; a valid frame wraps to zero. For the
                            // example frame: 0xFF00 + 0x01 + 0x01 + 0x02 + 0x03 + 0xF9 = 0x10000,
                            // which masks to 0.
                            var sum = this.RxBytes[(this.RxBytes[1] + 4)] << 8;
                            for (var i = 0; i <= this.RxBytes[1] + 3; i++)
                            {
                                sum += this.RxBytes[i];
                                sum &= 0xFFFF;
                            }
                            if (sum == 0)
                            {
                                this.RxType = this.RxBytes[2];
                                this.RxData = new List<byte>();
                                for (var i = 0; i < this.RxBytes[1]; i++)
                                {
                                    this.RxData.Add(this.RxBytes[i + 3]);
                                }
                                this.Status = MasterSlaveStatus.Received_OK;
                            }
                            else
                                this.Status = MasterSlaveStatus.Received_InvalidSum;
                        }
                    }
                    else
                        this.Status = MasterSlaveStatus.ReceivedPartialy_WaitingForData;
                }
            }
            catch (Exception ex)
            {
                // Failures are stored, printed to the console, and end the exchange with the
                // Exception status.
                this.Status = MasterSlaveStatus.Exception;
                this.LastException = ex;
                Console.WriteLine("CATCH in APSBUS: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            // Same completion rule as the packet-based exchange: any final status, good or bad,
            // ends the exchange and stamps the receive time.
            var isDone = !(this.Status != MasterSlaveStatus.Exception && this.Status != MasterSlaveStatus.Received_WithoutData && this.Status != MasterSlaveStatus.Received_InvalidSlaveAddress && this.Status != MasterSlaveStatus.Received_InvalidSum && this.Status != MasterSlaveStatus.Received_InvalidCrc && this.Status != MasterSlaveStatus.Received_InvalidFormat && this.Status != MasterSlaveStatus.Received_OK) || this.Status == MasterSlaveStatus.TimedOut;
            if (isDone)
            {
                this.RxDateTime = DateTime.UtcNow;
            }
            return isDone;
        }
    }
}
