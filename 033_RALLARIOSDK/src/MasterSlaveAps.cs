/*
 * Specialises the exchange for packet objects. The request packet's bytes become the transmit
 * bytes, and each received chunk is handed to the response packet, whose TryReceive decides the
 * status from all bytes gathered so far. The exchange finishes once that status is final, whether
 * good or bad, and the finish time is then recorded.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RALLARIO.SDK
{
    public class MasterSlaveAps : MasterSlave
    {
        public ApsPacketBase Request
        {
            get
            {
                return _request;
            }
        }
        public ApsPacketBase Response
        {
            get
            {
                return _response;
            }
        }
        public AsyncRequestEventArgs AsyncEventArgs
        {
            get
            {
                return _asyncEventArgs;
            }
            set
            {
                _asyncEventArgs = value;
            }
        }
        protected ApsPacketBase _request = null;
        protected ApsPacketBase _response = null;
        private AsyncRequestEventArgs _asyncEventArgs = null;

        /// <summary>
        /// The request must be non-null, because its bytes are taken in the base call before the
        /// fields are assigned.
        /// </summary>
        public MasterSlaveAps(Device device, ApsPacketBase request, ApsPacketBase response, int timeout, bool doNotLog)
            : base(device, request.GetBytes(), timeout, doNotLog)
        {
            _request = request;
            _response = response;
        }

        public MasterSlaveAps(Device device, ApsPacketBase request, ApsPacketBase response, int timeout, bool doNotLog, AsyncRequestEventArgs asyncEventArgs) : this(device, request, response, timeout, doNotLog)
        {
            _asyncEventArgs = asyncEventArgs;
        }

        public override bool AddRxBytes(List<byte> bytes)
        {
            try
            {
                base.AddRxBytes(bytes);
                // TryReceive is given the whole accumulated buffer each time, not just the new
                // chunk.
                this.Status = _response.TryReceive(this.RxBytes);
            }
            catch (Exception ex)
            {
                // Parsing errors are kept on the exchange and turned into the Exception status
                // instead of escaping to the receiver.
                this.LastException = ex;
                this.Status = MasterSlaveStatus.Exception;
            }
            // The exchange is done for Exception, TimedOut, Received_OK and each listed Received_
            // error or no-data status. Any other status, such as a partial receive, keeps it
            // waiting.
            var isDone = !(this.Status != MasterSlaveStatus.Exception && this.Status != MasterSlaveStatus.Received_WithoutData && this.Status != MasterSlaveStatus.Received_InvalidSlaveAddress && this.Status != MasterSlaveStatus.Received_InvalidSum && this.Status != MasterSlaveStatus.Received_InvalidCrc && this.Status != MasterSlaveStatus.Received_InvalidFormat && this.Status != MasterSlaveStatus.Received_OK) || this.Status == MasterSlaveStatus.TimedOut;
            if (isDone)
            {
                this.RxDateTime = DateTime.UtcNow;
            }
            return isDone;
        }
    }
}
