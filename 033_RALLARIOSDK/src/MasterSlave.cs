/*
 * Tracks one request/response exchange with a device: the bytes to send, the bytes received so
 * far, the timing and a status. Reading TxBytes for the first time marks the exchange as sent and
 * starts the response deadline, so ResponseTimeout must be set before that first read. Receivers
 * feed incoming chunks to AddRxBytes. This base version only accumulates them and always returns
 * false, leaving the completion decision to subclasses. TimedOut and ResponseTime are derived from
 * the stored send and receive times.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    public class MasterSlave
    {
        public static int RESPONSE_TIMEOUT_MILLISECONDS_DEFAULT = 500;
        public static int COMMUNICATION_MAX_ATTEMPTS = 15;

        public delegate void MasterSlaveEventHandler(object sender, MasterSlave masterSlave);

        /// <summary>
        /// The getter has a side effect. On the first read while the status is Created, it sets
        /// Status to Sent and stamps TxDateTime. Later reads return the same list without touching
        /// the timing.
        /// </summary>
        public List<byte> TxBytes
        {
            get
            {
                if (this.Status == MasterSlaveStatus.Created)
                {
                    this.Status = MasterSlaveStatus.Sent;
                    this.TxDateTime = DateTime.UtcNow;
                }
                return _txBytes;
            }
            protected set
            {
                _txBytes = value;
            }
        }
        public List<byte> RxBytes { get; } = new List<byte>();
        public bool TimeoutSent { get; set; } = false;
        /// <summary>
        /// False until something has been sent. After that it is true once the deadline has passed,
        /// unless the status is Received_OK.
        /// </summary>
        public bool TimedOut
        {
            get
            {
                if (!_maxRxTime.HasValue)
                    return false;
                return DateTime.UtcNow > _maxRxTime.Value && this.Status != MasterSlaveStatus.Received_OK;
            }
        }
        public MasterSlaveStatus Status { get; set; } = MasterSlaveStatus.Created;
        public DateTime? TxDateTime
        {
            get
            {
                return _txDateTime;
            }
            protected set
            {
                _txDateTime = value;
                if (!_txDateTime.HasValue)
                {
                    _maxRxTime = null;
                }
                else
                {
                    // The deadline is the send time plus ResponseTimeout as read at this moment,
                    // so a 500 ms timeout gives a deadline half a second after the send. Clearing
                    // the send time also clears the deadline.
                    _maxRxTime = _txDateTime.Value.AddMilliseconds(this.ResponseTimeout);
                    this.Status = MasterSlaveStatus.Sent;
                }
            }
        }
        public TimeSpan? ResponseTime
        {
            get
            {
                if (TxDateTime.HasValue && RxDateTime.HasValue)
                    return RxDateTime - TxDateTime;
                else
                    return null;
            }
        }
        public DateTime? RxDateTime { get; protected set; } = null;
        public Exception LastException { get; protected set; } = null;
        public int ResponseTimeout { get; set; } = RESPONSE_TIMEOUT_MILLISECONDS_DEFAULT;
        public Device Device { get; set; } = null;
        public int Attempt { get; set; } = 0;
        public object Tag { get; set; } = null;
        public bool DoNotLog { get; set; } = false;
        private List<byte> _txBytes = null;
        private DateTime? _maxRxTime = null;
        private DateTime? _txDateTime = null;

        public MasterSlave(Device device)
        {
            this.Device = device;
        }

        public MasterSlave(Device device, List<byte> txBytes, int responseTimeout, bool doNotLog)
            : this(device)
        {
            _txBytes = txBytes;
            this.DoNotLog = doNotLog;
            this.ResponseTimeout = responseTimeout;
        }

        /// <summary>
        /// Appends the chunk and returns false, meaning not done. Overrides call this first and
        /// then judge the accumulated RxBytes.
        /// </summary>
        public virtual bool AddRxBytes(List<byte> bytes)
        {
            try
            {
                this.RxBytes.AddRange(bytes);

                return false;
            }
            catch
            {
                throw;
            }
        }
    }
}
