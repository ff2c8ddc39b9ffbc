/*
 * Reassembles one framed reply from a byte stream that may arrive in pieces. Callers feed chunks
 * to AddRxBytes, which appends them to a shared buffer and decodes the whole buffer again on each
 * call. Decoding skips to the first STX, strips DLE escapes, then checks the declared body length
 * and a 16-bit additive checksum. The outcome lands in Status, with Address, RxType and RxData
 * filled on success. Because the buffer is never cleared, an instance only ever decodes the first
 * frame in it.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    public class ProtocolAsimp
    {
        /// <summary>
        /// STX marks the start of a frame; DLE flags the next byte, which is stored as its value
        /// plus 0x80, so 0x2A after DLE decodes to 0xAA and 0x19 decodes to 0x99.
        /// </summary>
        private static byte STX = 0xAA, DLE = 0x99;
        public static int DEFAULT_TIMEOUT_MILLISECONDS = 2500;
        /// <summary>
        /// Measured from construction, not from the last received byte; AddRxBytes does not consult
        /// it.
        /// </summary>
        public bool TimedOut => (DateTime.UtcNow - DateTimeCreated).TotalMilliseconds > TimeoutMilliseconds;
        /// <summary>
        /// Grows with every chunk and is never cleared, so each call decodes everything received so
        /// far, starting from the beginning.
        /// </summary>
        private List<byte> RxBytes { get; } = new List<byte>();
        public byte Address { get; private set; } = 0x00;
        public byte RxType { get; private set; } = 0x00;
        /// <summary>
        /// Stays null until a frame passes the checksum; ToString uses that to print NO DATA.
        /// </summary>
        public List<byte> RxData { get; private set; } = null;
        public MasterSlaveStatus Status { get; private set; } = MasterSlaveStatus.Created;
        public DateTime DateTimeCreated { get; } = DateTime.UtcNow;
        public int TimeoutMilliseconds { get; private set; } = DEFAULT_TIMEOUT_MILLISECONDS;
        public Exception Exception { get; private set; } = null;

        public ProtocolAsimp(int timeoutMilliseconds)
        {
            // This is the only constructor, so the initializer value is always overwritten by this
            // argument.
            TimeoutMilliseconds = timeoutMilliseconds;
        }

        /// <summary>
        /// Returns false only while more bytes are needed; every other status this method sets (OK,
        /// invalid sum, exception) returns true.
        /// </summary>
        public bool AddRxBytes(List<byte> bytes)
        {
            try
            {
                RxBytes.AddRange(bytes);
                // Note: For data with DLE the minimum length is 7 bytes:

                // There are 7 bytes:

                // - 1 STX        - required

                // - 1 ADDRESS    - required

                // - 1 CMD        - required

                // - 1 LENGHT     - required

                // - N DATA       - optional

                // - 2 CRC        - required

                // If there are less than 7 bytes we will need to wait for even more bytes:
                if (RxBytes.Count < 7)
                {
                    // - RECEIVED PARTIALLY - WAIT FOR DATA
                    Status = MasterSlaveStatus.ReceivedPartialy_WaitingForData;
                }
                else
                {
                    // fullMessage turns true at the first STX; bytes before it are ignored and
                    // that STX is not kept, so tmpBytes holds the unescaped frame starting at the
                    // address.
                    bool fullMessage = false, dleFound = false;
                    List<byte> tmpBytes = new List<byte>();

                    for (int index = 0; index < RxBytes.Count; index++)
                    {
                        if (!fullMessage)
                        {
                            if (RxBytes[index] == STX)
                                fullMessage = true;
                        }
                        else
                        {
                            if (RxBytes[index] == DLE)
                            {
                                // The DLE byte itself is dropped and only flags the next byte; the
                                // flag is rebuilt from scratch on every call.
                                dleFound = true;
                            }
                            else
                            {
                                if (dleFound)
                                {
                                    // The cast wraps modulo 256: 0x2A becomes 0xAA, 0x19 becomes
                                    // 0x99, and 0x90 would become 0x10.
                                    tmpBytes.Add((byte)(RxBytes[index] + 0x80));
                                    dleFound = false;
                                }
                                else
                                {
                                    tmpBytes.Add(RxBytes[index]);
                                }
                            }
                        }
                    }

                    // If there are less than 4 bytes (after DLE cleaning) we will need to wait for even more bytes
                    if (tmpBytes.Count < 4)
                    {
                        // - RECEIVED PARTIALLY - WAIT FOR DATA
                        Status = MasterSlaveStatus.ReceivedPartialy_WaitingForData;
                    }
                    else
                    {
                        // We will belive that the list contains enough data to extract 4th byte ( kotrolni byte )
                        // IF number of bytes more than needed by the control byte:

                        // Options:
                        // - Address
                        // - Command
                        // - Control byte ( body bytes lenght )
                        // - Body bytes
                        // - CRC 
                        // - CRC                                    

                        // tmpBytes[3] contains count of bytes in body:
                        if (tmpBytes.Count >= tmpBytes[3] + 6)
                        {
                            // After unescaping, [0] is the address, [1] the reply type, [3] the
                            // body length N, [4..N+3] the body, [N+4] the checksum low byte and
                            // [N+5] the high byte; [2] is not read. Address is stored before the
                            // checksum test, so it is set even when the sum fails.
                            Address = tmpBytes[0];

                            // The checksum is the two's complement of the byte sum over the header
                            // and body. Example with 01 10 00 01 05: the sum is 0x17, and negating
                            // and masking gives 0xFFE9, so the frame must end E9 FF.
                            int crc = 0;
                            for (int i = 0; i < tmpBytes[3] + 4; i++)
                            {
                                crc += tmpBytes[i];
                            }
                            crc *= -1;
                            crc &= 0xFFFF;

                            // Any bytes beyond N+6 are ignored.
                            if ((((byte)crc) == tmpBytes[tmpBytes[3] + 4]) && ((byte)(crc >> 8) == tmpBytes[tmpBytes[3] + 5]))
                            {
                                Status = MasterSlaveStatus.Received_OK;
                                RxType = tmpBytes[1];
                                RxData = new List<byte>();
                                // Copies exactly N body bytes; a zero length gives an empty,
                                // non-null RxData.
                                for (int i = 4; i < tmpBytes[3] + 4; i++)
                                {
                                    RxData.Add(tmpBytes[i]);
                                }
                            }
                            else
                            {
                                Status = MasterSlaveStatus.Received_InvalidSum;
                            }
                        }
                        else
                        {
                            // The declared length asks for more than has arrived; for example, N =
                            // 3 needs 9 unescaped bytes.
                            Status = MasterSlaveStatus.ReceivedPartialy_WaitingForData;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null argument, is kept for the caller rather
                // than thrown, and counts as a final outcome.
                Status = MasterSlaveStatus.Exception;
                Exception = ex;
            }

            return (Status == MasterSlaveStatus.Exception ||
                    Status == MasterSlaveStatus.Received_WithoutData ||
                    Status == MasterSlaveStatus.Received_InvalidSlaveAddress ||
                    Status == MasterSlaveStatus.Received_InvalidSum ||
                    Status == MasterSlaveStatus.Received_InvalidCrc ||
                    Status == MasterSlaveStatus.Received_InvalidFormat ||
                    Status == MasterSlaveStatus.Received_OK ||
                    Status == MasterSlaveStatus.TimedOut);
        }

        public override string ToString()
        {
            if (this.RxData != null)
            {
                // Address prints as a two-digit decimal and RxType as hex; BitConverter renders
                // the body as dash-separated hex pairs such as 05-E9.
                return (string.Format("#{0}: 0x{1}, {2}, status = {3}", this.Address.ToString("00"), this.RxType.ToString("X2"), BitConverter.ToString(this.RxData.ToArray()), this.Status));
            }

            return (string.Format("#{0}: 0x{1}, NO DATA, status = {2}", this.Address.ToString("00"), this.RxType.ToString("X2"), this.Status));
        }
    }
}
