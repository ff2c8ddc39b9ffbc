using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK
{
    /// <summary>
    /// A line (TCP, serial) that carries one request/response exchange at a time. Subclasses open the
    /// line in OnWork, write the request bytes in Send and hand the bytes they receive to Received;
    /// this class matches them to the current exchange and raises the events the device manager runs on.
    /// </summary>
    public abstract class CommunicationLine : PersistentTask, ICloneable
    {
        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler ConnectionFailed;
        public event EventHandler NextRequestRequired;
        public event MasterSlave.MasterSlaveEventHandler ResponseReceived;
        public event MasterSlave.MasterSlaveEventHandler ResponseTimedOut;
        public event MasterSlave.MasterSlaveEventHandler RequestResponseError;

        private volatile bool _reconnect = false;

        public CommunicationLineStatus Status { get; protected set; } = CommunicationLineStatus.Disconnected;
        public long TxCounter { get; protected set; } = 0;

        /// <summary>
        /// The exchange waiting for its response; null when the line is free for the next request.
        /// </summary>
        protected MasterSlave CurrentPacket { get; set; } = null;

        /// <summary>
        /// Milliseconds between a dropped connection and the next attempt.
        /// </summary>
        protected int ReconnectDelayMillies { get; set; } = 5000;

        /// <summary>
        /// No new connection is tried before this time.
        /// </summary>
        protected DateTime ReconnectDateTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Asks OnWork to drop the connection; setting it also puts the next attempt off by ReconnectDelayMillies.
        /// </summary>
        protected bool Reconnect
        {
            get
            {
                return _reconnect;
            }
            set
            {
                if (value)
                    ReconnectDateTime = DateTime.UtcNow.AddMilliseconds(ReconnectDelayMillies);
                _reconnect = value;
            }
        }

        protected CommunicationLine(LogFile logFile)
            : base(logFile)
        {
        }

        /// <summary>
        /// Called once the request bytes are out.
        /// </summary>
        public virtual void Send(MasterSlave packet)
        {
            if (!packet.DoNotLog)
                LogFile?.AddCommunicationDetails(MethodBase.GetCurrentMethod(), "TX: " + BitConverter.ToString(packet.TxBytes.ToArray()));
        }

        public abstract object Clone();

        /// <summary>
        /// Adds received bytes to the current exchange; once it is complete its response (or error) is
        /// reported.
        /// </summary>
        protected void Received(List<byte> bytes)
        {
            MasterSlave packet = CurrentPacket;
            if (packet == null)
                return;

            if (packet.AddRxBytes(bytes))
            {
                if (!packet.DoNotLog)
                    LogFile?.AddCommunicationDetails(MethodBase.GetCurrentMethod(), "RX: " + BitConverter.ToString(packet.RxBytes.ToArray()) + " (" + packet.Status + ")");

                Finish(packet, packet.Status == MasterSlaveStatus.Received_OK ? ResponseReceived : RequestResponseError);
            }
        }

        /// <summary>
        /// Reports a finished exchange. The handler usually sends the next request at once; if it
        /// does not, the line is freed so that OnWork asks for the next one (never both).
        /// </summary>
        private void Finish(MasterSlave packet, MasterSlave.MasterSlaveEventHandler handler)
        {
            // A finished exchange has nothing left to time out.
            packet.TimeoutSent = true;
            try
            {
                handler?.Invoke(this, packet);
            }
            finally
            {
                if (CurrentPacket == packet)
                    CurrentPacket = null;
            }
        }

        protected virtual void OnConnected()
        {
            Connected?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnDisconnected()
        {
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnConnectionFailed()
        {
            ConnectionFailed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnNextRequest()
        {
            NextRequestRequired?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnResponseTimedOut(MasterSlave packet)
        {
            packet.Status = MasterSlaveStatus.TimedOut;
            Finish(packet, ResponseTimedOut);
        }

        protected virtual void OnPacketError(MasterSlave packet)
        {
            if (packet == null)
                return;
            Finish(packet, RequestResponseError);
        }
    }
}
