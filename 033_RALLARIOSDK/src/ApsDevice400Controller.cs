/*
 * Polls one controller on the ASIMP link, handing the polling code one request per GetRequest call
 * and turning the replies into events. Requests are throttled to one per 20 ms. One-off commands
 * queued by ExecuteUserEvent go first; otherwise the device alternates between reading the system
 * status and fetching the next event. SetResponse decodes each reply: events get a UTC time and
 * are raised through EventRead, and a 144-byte status snapshot is kept so that SystemStatusChanged
 * fires only when a byte differs. The OnlineAuthorization flag changes the payload of the event
 * fetch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RALLARIO.SDK.Aps400Controller;
using Event = RALLARIO.SDK.Aps400Controller.Event;

namespace RALLARIO.SDK
{
    public class ApsDevice400Controller : Device
    {
        /// <summary>
        /// Minimum spacing between requests from this device; GetRequest returns null until it has
        /// passed.
        /// </summary>
        private const int MIN_REQUESTS_DELAY_MILLIES = 20;

        /// <summary>
        /// Selects the payload of each polled GetEvent request: 1, 3 when true and 1, 2 when false.
        /// </summary>
        public bool OnlineAuthorization
        {
            get => _onlineAuthorization;
            set => _onlineAuthorization = value;
        }

        /// <summary>
        /// Earliest UTC time at which GetRequest may return a request; MinValue lets the first call
        /// through.
        /// </summary>
        private DateTime _nextRequest = DateTime.MinValue;

        /// <summary>
        /// Index into _pollRequests of the last polled request; it is advanced before use.
        /// </summary>
        private int _pollIndex = 0;
        private List<RequestType> _pollRequests = new List<RequestType>();
        /// <summary>
        /// One-off requests that take priority over polling; the queue is concurrent, so
        /// ExecuteUserEvent can enqueue from other threads without a lock.
        /// </summary>
        private ConcurrentQueue<MasterSlaveAsimp> _quickRequests = new ConcurrentQueue<MasterSlaveAsimp>();

        public byte Address { get; } = (byte)0;

        public event Event.EventEventHandler EventRead = null;
        public event EventHandler SystemStatusChanged = null;

        private bool _onlineAuthorization = false;
        /// <summary>
        /// Last system status seen; it starts zeroed, so the first reply raises SystemStatusChanged
        /// unless that reply is all zero too.
        /// </summary>
        private byte[] _systemStatusBytes = new byte[144];

        public ApsDevice400Controller(LogFile logFile, byte address) : base(logFile)
        {
            Address = address;

            // Fixes the poll order: index 0 reads the status and index 1 fetches an event.
            _pollRequests.Add(RequestType.ReadSystemStatus);
            _pollRequests.Add(RequestType.GetEvent);
        }

        internal override MasterSlave GetRequest()
        {
            try
            {
                DateTime now = DateTime.UtcNow;
                if (now < _nextRequest)
                {
                    return null;
                }

                // The deadline moves even when a quick request is returned, so user commands keep
                // the same 20 ms spacing.
                _nextRequest = now.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES);

                MasterSlaveAsimp request = null;

                if (_quickRequests.Count > 0)
                {
                    // Only one quick request is taken per call; the rest wait for later calls.
                    _quickRequests.TryDequeue(out request);
                }

                if (request == null)
                {
                    lock (_pollRequests)
                    {
                        if (_pollRequests.Count > 0)
                        {
                            // The index starts at 0 and advances before use, so the first poll is
                            // GetEvent, followed by ReadSystemStatus, alternating from then on.
                            _pollIndex = (_pollIndex + 1) % _pollRequests.Count;
                        }

                        if (_pollRequests[_pollIndex] == RequestType.GetEvent)
                        {
                            if (_onlineAuthorization)
                                request = new MasterSlaveAsimp(this, Address, (byte)RequestType.GetEvent, new List<byte>() { 1, 3 });
                            else
                                request = new MasterSlaveAsimp(this, Address, (byte)RequestType.GetEvent, new List<byte>() { 1, 2 });
                        }
                        else
                        {
                            // Any other poll entry is sent with its enum value as the type byte
                            // and the payload 1, 2.
                            request = new MasterSlaveAsimp(this, Address, (byte)_pollRequests[_pollIndex], new List<byte>() { 1, 2 });
                        }
                    }
                }

                if (request == null)
                    request = new MasterSlaveAsimp(this, Address, (byte)RequestType.GetEvent, new List<byte>() { 1, 2 });

                
                return request;
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
                return null;
            }
        }
         
        /// <summary>
        /// Queues a command for user event 1 to 64 and reports whether the id was accepted; the
        /// command is sent on a later GetRequest call, ahead of polling.
        /// </summary>
        public bool ExecuteUserEvent(byte id)
        {
            try
            {
                MasterSlaveAsimp request = null;

                if (id > 0 && id < 9)
                {
                    // Ids 1 to 8 map to command bytes 0x3C to 0x43 (id plus 0x3B); e.g. id 3 gives
                    // 0x3E.
                    request = new MasterSlaveAsimp(this, Address, (byte)RequestType.SendCommand, new List<byte>() { 0x05, 0x00, (byte)(id + 0x3B) } );
                }
                else if (id > 0x08 && id < 65)
                {
                    // Ids 9 to 64 map to 0xA1 to 0xD8 (id plus 0x98), so the result always fits in
                    // a byte.
                    request = new MasterSlaveAsimp(this, Address, (byte)RequestType.SendCommand, new List<byte>() { 0x05, 0x00, (byte)(id + 0x98) });
                }

                // An id of 0 or above 64 leaves request null and is rejected with a logged error.
                if (request == null)
                {
                    LogFile.AddError(MethodBase.GetCurrentMethod(), $"Execute user event - invalid event id ({id}).");
                    return false;
                }

                _quickRequests.Enqueue(request);
                LogFile.AddTrace(MethodBase.GetCurrentMethod(), $"Execute user event {id}.");

                return true;
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
                return false;
            }
        }

        internal override void SetResponse(MasterSlave masterSlave)
        {
            try
            {
                DateTime now = DateTime.UtcNow;
                // The cast throws for any other MasterSlave type; the catch below logs it, and
                // base.SetResponse is skipped.
                MasterSlaveAsimp masterSlaveAsimp = (MasterSlaveAsimp)masterSlave;

                // Only type bytes named in ResponseType are decoded; any other type is logged as a
                // warning with the raw bytes.
                if (Enum.IsDefined(typeof(ResponseType), masterSlaveAsimp.RxType))
                {
                    switch ((ResponseType)masterSlaveAsimp.RxType)
                    {
                        case ResponseType.Event:
                            var ev = new Event(Address, masterSlaveAsimp.RxData);
                            // Converts the event's local time to UTC by subtracting the offset the
                            // owner reports for that local time; e.g. 10:00 local with +02:00
                            // gives 08:00 UTC.
                            ev.DateTime = new DateTime(ev.LocalTime.Subtract(OnLocalTimeOffsetRequest(ev.LocalTime)).Ticks, DateTimeKind.Utc);
                            LogFile.AddDebug(MethodBase.GetCurrentMethod(), $"#{Address.ToString("00")} - EventRead ({ev})");
                            // Handlers run synchronously inside this try block, so an exception
                            // from a subscriber is logged here and base.SetResponse is not
                            // reached.
                            OnEventRead(ev);
                            break;
                        case ResponseType.SystemStatus:
                            // A reply of any length other than 144 bytes is rejected and leaves
                            // the stored snapshot unchanged.
                            if (_systemStatusBytes.Length == masterSlaveAsimp.RxData.Count)
                            {
                                bool eventsChanged = false;

                                // Copies every differing byte, so the snapshot matches the last
                                // valid reply, and raises the event at most once per reply.
                                for (int i = 0; i < _systemStatusBytes.Length; i++)
                                {
                                    if (_systemStatusBytes[i] != masterSlaveAsimp.RxData[i])
                                    {
                                        _systemStatusBytes[i] = masterSlaveAsimp.RxData[i];
                                        eventsChanged = true;
                                    }
                                }

                                if (eventsChanged)
                                {
                                    OnSystemStatusChanged();
                                }
                            }
                            else
                            {
                                LogFile.AddError(MethodBase.GetCurrentMethod(), $"Unexpected response data length (system status).");
                            }

                            break;
                        default:
                            // Other known types, such as configuration or factory information, are
                            // only written to the console; an empty archive is skipped silently.
                            if (masterSlaveAsimp.RxType != (byte)ResponseType.EventsArchiveEmpty)
                                Console.WriteLine("Rx: 0x" + masterSlaveAsimp.RxType.ToString("X2"));

                            break;
                    }
                }
                else
                {
                    LogFile.AddWarning(MethodBase.GetCurrentMethod(), $"#{Address.ToString("00")} - {masterSlaveAsimp.Status} - unknown response (0x{masterSlaveAsimp.RxType.ToString("X2")} - {masterSlaveAsimp.TxType.ToString("X2")}, {BitConverter.ToString(masterSlaveAsimp.RxBytes.ToArray())}).");
                }

                // Reached for every reply, known or unknown, that was processed without an
                // exception.
                base.SetResponse(masterSlave);
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
            }
        }

        private void OnEventRead(Event ev)
        {
            EventRead?.Invoke(this, ev);
        }

        private void OnSystemStatusChanged()
        {
            SystemStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Type byte sent as the request type of MasterSlaveAsimp; GetRequest and ExecuteUserEvent
        /// use its values directly.
        /// </summary>
        public enum RequestType : byte
        {
            WriteCardToPosition = 0x00,
            GetEvent = 0x01,
            WriteAccessGroup = 0x06,
            WriteSchedule = 0x07,
            WriteDateTime = 0x08,
            WriteMacro = 0x09,
            ReadStatusQuick = 0x0A,
            WriteParameter = 0x0B,
            WriteHoliday = 0x0C,
            WriteRegister = 0x0D,
            WriteTimer = 0x0E,

            UnknowRequest0x10 = 0x10,

            WriteConfigurationBytes = 0x11,
            SendCommand = 0x12,
            WriteEventToArchive = 0x13,

            SetOutput = 0x46,
            ReadCard = 0x64,
            ReadAccessGroup = 0x6A,
            ReadSchedule = 0x6B,
            ReadDateTime = 0x6C,
            ReadParameter = 0x6F,
            ReadHoliday = 0x70,
            ReadRegisters = 0x71,
            ReadTimers = 0x72,
            ReadSystemStatus = 0x73,
            ReadControllerConfiguration = 0x75,
            ReadMacro = 0x78,
            ReadIdsrStatus = 0x79,
            WriteIdsStatus = 0x7A,
            ReadRam = 0x7B,

            OnlineAuthorizationResult = 0x7D,

            WriteCardSmart = 0x7E,
            WriteCardSmartStart = 0x7F,
            WriteCardSmartStop = 0x80,
            DeleteCardSmart = 0x81,
            ReadGroupCountersLo = 0x82,
            ReadGroupCountersHi = 0x83,
            ReadUserCountersLo = 0x84,
            ReadUserCountersHi = 0x85,
            WriteCardFlags = 0x86,
            ReadCardFlags = 0x87,
            ReadFactoryInformation = 0x89,
            WriteFactoryInformation = 0x8A,

            BridgeToApsBus_ = 0x8B,
            BridgeToApsBus = 0xF9
        }

        /// <summary>
        /// Reply type bytes that SetResponse recognises; only Event and SystemStatus are decoded.
        /// </summary>
        public enum ResponseType : byte
        {
            EventsArchiveEmpty = 0x00,
            Event = 0x01,
            SystemStatus = 0x73,
            ControllerConfiguration = 0x75,
            FactoryInformation = 0x89,
            BridgeToApsBus = 0xF9
        }
    }
}
