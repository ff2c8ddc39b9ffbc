/*
 * Queues broadcast commands and hands them one at a time to the communication loop. The public
 * methods build a MasterSlaveAsimp from a BroadcastType code and a data list, set the shared
 * broadcast timeout, and append it to _requests. GetRequest removes the oldest entry, at most once
 * per 250 ms. SetResponse, CommunicationTimedOut and CommunicationError receive the finished
 * exchange and only write its second transmitted byte to the debug log.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK
{
    public class ApsDeviceMiniPlusBroadcast : Device
    {
        /// <summary>
        /// Minimum spacing between two GetRequest results. Every call that passes the gate moves it
        /// forward, even when the queue turns out to be empty.
        /// </summary>
        private const int MIN_REQUESTS_DELAY_MILLIES = 250;
        private const int BROADCAST_RESPONSE_TIMEOUT = 100;

        /// <summary>
        /// Pending broadcasts in send order. GetRequest takes index 0, so the first request added
        /// is the first sent.
        /// </summary>
        private List<MasterSlaveAsimp> _requests = new List<MasterSlaveAsimp>();

        /// <summary>
        /// Starts at MinValue so the first GetRequest call is never held back.
        /// </summary>
        private DateTime _nextRequest = DateTime.MinValue;

        public ApsDeviceMiniPlusBroadcast(LogFile logFile)
            : base(logFile)
        {
        }

        internal override MasterSlave GetRequest()
        {
            try
            {
                DateTime now = DateTime.UtcNow;

                #region requests delay
                // Example: a call at t=0 takes a request and sets the gate to t=250 ms. A call at
                // t=100 returns null without touching the queue, and a call at t=260 may take the
                // next request.
                if (now < _nextRequest)
                {
                    return null;
                }
                _nextRequest = now.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES);
                #endregion

                MasterSlaveAsimp request = null;
                // Reading and removing the head under one lock keeps two GetRequest callers from
                // taking the same request.
                lock (_requests)
                {
                    if (_requests.Count > 0)
                    {
                        request = _requests[0];
                        _requests.RemoveAt(0);
                    }
                }
                return request;
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
                return null;
            }
        }

        internal override void SetResponse(MasterSlave masterSlave)
        {
            try
            {
                DateTime now = DateTime.UtcNow;

                // A MasterSlave of another type makes this cast throw. Here the exception is
                // logged, whereas CommunicationTimedOut and CommunicationError pass it on to their
                // caller.
                MasterSlaveAsimp request = (MasterSlaveAsimp)masterSlave;
                LogFile.AddDebug(MethodInfo.GetCurrentMethod(), string.Format("#{0}", request.TxBytes[1]));
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
            }
        }

        internal override void CommunicationTimedOut(MasterSlave masterSlave)
        {
            try
            {
                DateTime now = DateTime.UtcNow;

                MasterSlaveAsimp request = (MasterSlaveAsimp)masterSlave;
                LogFile.AddDebug(MethodInfo.GetCurrentMethod(), string.Format("#{0}", request.TxBytes[1]));
            }
            catch
            {
                throw;
            }
        }

        internal override void CommunicationError(MasterSlave masterSlave)
        {
            try
            {
                DateTime now = DateTime.UtcNow;

                MasterSlaveAsimp request = (MasterSlaveAsimp)masterSlave;
                LogFile.AddDebug(MethodInfo.GetCurrentMethod(), string.Format("#{0}", request.TxBytes[1]));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each value is cast to a byte and passed as the command code when a broadcast request is
        /// built.
        /// </summary>
        public enum BroadcastType
        {
            SetAddress = 0,
            Reset = 1,
            SetAddressWithAck = 2,
            StopWaitForAck = 3,
            SetAddressWithSerialNumber = 4,
            ReadHWAddressFromJumpers = 5,
            TestRS485Line = 6
        }

        public void TestRs485()
        {
            try
            {
                // Like every request built in this class, this one passes 0 as the second
                // constructor argument; here the data list is empty.
                MasterSlaveAsimp request = new MasterSlaveAsimp(this, 0, (byte)BroadcastType.TestRS485Line, new byte[] { }.ToList());
                request.ResponseTimeout = BROADCAST_RESPONSE_TIMEOUT;
                _requests.Add(request);
            }
            catch
            {
                throw;
            }
        }

        public void CancelTestRS485()
        {
            try
            {
                MasterSlaveAsimp request = new MasterSlaveAsimp(this, 0, (byte)BroadcastType.StopWaitForAck, new byte[] { }.ToList());
                request.ResponseTimeout = BROADCAST_RESPONSE_TIMEOUT;
                _requests.Add(request);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A non-negative int constant given as the second argument binds to this UInt32 overload
        /// rather than the UInt64 one.
        /// </summary>
        public void SetHwAddress(byte hwAddress, UInt32 serialNumber)
        {
            // BitConverter follows the host byte order. On a little-endian host, hwAddress 3 with
            // serial 0x12345678 gives the five data bytes 03 78 56 34 12.
            byte[] b = BitConverter.GetBytes(serialNumber);

            List<byte> data = new List<byte>();
            data.Add(hwAddress); // unit
            for (int i = 0; i < b.Length; i++)
                data.Add(b[i]);    // serial number

            MasterSlaveAsimp request = new MasterSlaveAsimp(this, 0, (byte)BroadcastType.SetAddressWithSerialNumber, data);
            request.ResponseTimeout = BROADCAST_RESPONSE_TIMEOUT;
            _requests.Add(request);
        }

        public void SetHwAddress(byte hwAddress, UInt64 cardId)
        {
            byte[] b = BitConverter.GetBytes(cardId);

            List<byte> data = new List<byte>();
            data.Add(hwAddress); // unit
            // Only the first four of the eight card ID bytes are sent. On a little-endian host
            // that is the low 32 bits, so 0x100000002 goes out as 02 00 00 00.
            for (int i = 0; i < 4; i++)
                data.Add(b[i]);    // CardID

            MasterSlaveAsimp request = new MasterSlaveAsimp(this, 0, (byte)BroadcastType.SetAddressWithAck, data);
            request.ResponseTimeout = BROADCAST_RESPONSE_TIMEOUT;
            _requests.Add(request);
        }

        public void Reset()
        {
            List<byte> data = new List<byte>();

            MasterSlaveAsimp request = new MasterSlaveAsimp(this, 0, (byte)BroadcastType.Reset, data);
            request.ResponseTimeout = BROADCAST_RESPONSE_TIMEOUT;
            _requests.Add(request);
        }

        public void EnterDebug()
        {
        }
    }
}
