/*
 * Drives one reader on a shared bus. The bus side calls GetRequest for the next exchange, then
 * reports its outcome through SetResponse, CommunicationTimedOut or CommunicationError, which set
 * Online. The public write methods only queue requests under a lock. GetRequest hands them out
 * oldest first, at most one per 20 ms, and sends a status poll when the queue is empty. In explore
 * mode the queue is not served, the skip count after timeouts is ignored and each request gets a
 * 100 ms timeout.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK
{
    /// <summary>
    /// APS mini Plus reader at a bus address, in the Asimp frame (MasterSlaveAsimp), like its siblings
    /// ApsDevice400Network and ApsDevice400Controller: queued requests go first, otherwise the device
    /// is polled for its status. In explore mode the timeout is short, so a bus scan moves on quickly.
    /// </summary>
    public class ApsDeviceMiniPlus : Device
    {
        /// <summary>
        /// Minimum gap between two requests; GetRequest returns null when called sooner.
        /// </summary>
        private const int MIN_REQUESTS_DELAY_MILLIES = 20;
        public const int EXPLORE_REQUEST_TIMEOUT_MILLISECONDS = 100;

        /// <summary>
        /// Request types of the mini Plus in this SDK.
        /// </summary>
        public enum RequestType : byte
        {
            /// <summary>
            /// Sent with empty data as the poll whenever no queued request is taken.
            /// </summary>
            ReadStatus = 0x0A,
            WritePlusCard = 0x20,
            WriteMinusCard = 0x21,
            FactoryConfigurationCommand = 0x22,
        }

        /// <summary>
        /// Starts at MinValue, so the first GetRequest is never held back.
        /// </summary>
        private DateTime _nextRequest = DateTime.MinValue;
        /// <summary>
        /// Queue in arrival order, guarded by locking the list itself in PendingRequestsCount,
        /// GetRequest and AddRequest.
        /// </summary>
        private readonly List<MasterSlaveAsimp> _requests = new List<MasterSlaveAsimp>();

        public byte Address { get; } = 0;
        public bool Explore { get; } = false;

        public override int PendingRequestsCount
        {
            get
            {
                lock (_requests)
                    return _requests.Count;
            }
        }

        public ApsDeviceMiniPlus(LogFile logFile, byte address, bool explore)
            : base(logFile)
        {
            Address = address;
            Explore = explore;
        }

        /// <summary>
        /// Null means no request this turn: too early, skipping after a timeout, or an exception.
        /// </summary>
        internal override MasterSlave GetRequest()
        {
            try
            {
                DateTime now = DateTime.UtcNow;
                if (now < _nextRequest)
                    return null;
                // The gap is set before the skip check, so a skipped turn also counts; for
                // example, calls at 0, 10 and 25 ms yield a request, null, then the next request.
                _nextRequest = now.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES);

                // Each passing turn consumes one skip; explore mode goes on sending regardless.
                if (SkipRequestsAfterTimedOut > 0 && !Explore)
                {
                    SkipRequestsAfterTimedOut--;
                    return null;
                }

                MasterSlaveAsimp request = null;
                lock (_requests)
                {
                    // In explore mode queued requests stay where they are and only polls go out.
                    if (_requests.Count > 0 && !Explore)
                    {
                        request = _requests[0];
                        _requests.RemoveAt(0);
                    }
                }
                if (request == null)
                    request = new MasterSlaveAsimp(this, Address, (byte)RequestType.ReadStatus, new List<byte>());
                // In explore mode this is always the poll, given the short timeout so a silent
                // address is passed quickly.
                if (Explore)
                    request.ResponseTimeout = EXPLORE_REQUEST_TIMEOUT_MILLISECONDS;
                return request;
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
                return null;
            }
        }

        internal override void SetResponse(MasterSlave masterSlave)
        {
            try
            {
                // Any answer, whatever its content, marks the device online before the base
                // handles it.
                Online = true;
                base.SetResponse(masterSlave);
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
            }
        }

        internal override void CommunicationTimedOut(MasterSlave masterSlave)
        {
            // A timeout or a communication error marks the device offline.
            Online = false;
            base.CommunicationTimedOut(masterSlave);
        }

        internal override void CommunicationError(MasterSlave masterSlave)
        {
            Online = false;
            base.CommunicationError(masterSlave);
        }

        public void WritePlusCard(ulong id)
        {
            // The id goes out as its 8 bytes in machine byte order, e.g. 1 becomes 01 00 00 00 00
            // 00 00 00 on a little-endian machine.
            AddRequest(RequestType.WritePlusCard, new List<byte>(BitConverter.GetBytes(id)));
        }

        public void WriteMinusCard(ulong id)
        {
            AddRequest(RequestType.WriteMinusCard, new List<byte>(BitConverter.GetBytes(id)));
        }

        internal void WriteFactoryConfigurationCommand(ApsCommon.ConfigurationCommand configurationCommand)
        {
            // Address "00" formatting pads it to two digits, e.g. 5 gives "#05".
            LogFile.AddTrace(MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": WriteFactoryConfigurationCommand - " + configurationCommand.Description);
            AddRequest(RequestType.FactoryConfigurationCommand, new List<byte>(configurationCommand.CommandData));
        }

        /// <summary>
        /// Same request code as the overload above, for the mini Plus's own command type.
        /// </summary>
        internal void WriteFactoryConfigurationCommand(ApsMiniPlus.ConfigurationCommand configurationCommand)
        {
            LogFile.AddTrace(MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": WriteFactoryConfigurationCommand - " + configurationCommand.Description);
            AddRequest(RequestType.FactoryConfigurationCommand, new List<byte>(configurationCommand.CommandData));
        }

        private void AddRequest(RequestType requestType, List<byte> data)
        {
            lock (_requests)
            {
                // Appended at the end, so it is sent after every request already queued.
                _requests.Add(new MasterSlaveAsimp(this, Address, (byte)requestType, data));
            }
        }

        public override string ToString()
        {
            // For example, address 7 gives "#07: ApsDeviceMiniPlus".
            return "#" + Address.ToString("00") + ": " + GetType().Name;
        }

        // For debugging of ApsDeviceMiniPlus.cs
        public void EnterDebug()
        {
        }
    }
}
