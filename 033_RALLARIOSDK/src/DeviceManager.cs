/*
 * Drives one CommunicationLine by polling a collection of devices in rotation. Each line event
 * that ends a request (response, timeout, error) first hands the packet back to its Device and
 * then calls NextRequest. NextRequest, also called when the line asks for work, picks the next
 * request and sends it, so requests are chained one completion at a time. Devices added to the
 * collection get their time offset and enforce-request events wired to this manager, and lose them
 * on removal. Start and Stop toggle a stop flag, checked by the waiting loops in NextRequest, and
 * then start or stop the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Represents the device manager.
    /// </summary>
    public class DeviceManager
    {
        private bool _stop = false;
        private readonly LogFile _logFile = null;
        private CommunicationLine _communicationLine = null;
        private ApsCollection<Device> _devices = null;
        /// <summary>
        /// Starts at -1 so the first increment in NextRequest lands on device 0.
        /// </summary>
        private int _currentDeviceIndex = -1;

        /// <summary>
        /// Used for every device's local time offset request; UTC unless the three-argument
        /// constructor or a caller sets it.
        /// </summary>
        public TimeZoneInfo LocalTimeZone { get; set; } = TimeZoneInfo.Utc;
        /// <summary>
        /// Set by EnforceDevice or a device's EnforceRequest event, consumed and cleared by the
        /// next NextRequest call.
        /// </summary>
        private Device _enforcedDevice = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManager"/> class.
        /// </summary>
        /// <param name="logFile">Log file.</param>
        /// <param name="communicationLine">Communication line.</param>
        public DeviceManager(LogFile logFile, CommunicationLine communicationLine)
        {
            _logFile = logFile;
            if (communicationLine == null)
            {
                throw new ArgumentException("Communication line cannot be null.");
            }
            _communicationLine = communicationLine;
            _communicationLine.Connected += _communicationLine_Connected;
            _communicationLine.Disconnected += _communicationLine_Disconnected;
            _communicationLine.RequestResponseError += _communicationLine_PacketError;
            _communicationLine.ResponseReceived += _communicationLine_ResponseReceived;
            _communicationLine.ResponseTimedOut += _communicationLine_ResponseTimedOut;
            _communicationLine.NextRequestRequired += _communicationLine_NextRequestRequired;
            _communicationLine.ConnectionFailed += _communicationLine_ConnectionFailed;
            _communicationLine.Stopped += _communicationLine_Stopped;
            _communicationLine.Started += _communicationLine_Started;
            if (logFile == null)
            {
                throw new Exception("Log file cannot be null.");
            }
            // Created only after both argument checks; its add/remove hooks wire each device's
            // events to this manager.
            _devices = new ApsCollection<Device>();
            _devices.ItemAdded += _devices_ItemAdded;
            _devices.ItemRemoved += _devices_ItemRemoved;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManager"/> class with a local time zone.
        /// </summary>
        /// <param name="logFile">Log file.</param>
        /// <param name="communicationLine">Communication line.</param>
        /// <param name="localTimeZone">Local time zone.</param>
        public DeviceManager(LogFile logFile, CommunicationLine communicationLine, TimeZoneInfo localTimeZone) : this(logFile, communicationLine)
        {
            LocalTimeZone = localTimeZone;
        }

        /// <summary>
        /// LOG file
        /// </summary>
        public LogFile LogFile => _logFile;

        /// <summary>
        /// Gets the communication line.
        /// </summary>
        public CommunicationLine CommunicationLine => _communicationLine;

        /// <summary>
        /// Gets the device list.
        /// </summary>
        public ApsCollection<Device> Devices => _devices;

        /// <summary>
        /// Gets the number of pending requests at every device.
        /// </summary>
        public int PendingRequestsCount
        {
            get
            {
                int total = 0;
                // Same lock that DeviceAt takes, so the sum is read against a stable collection.
                lock (_devices)
                {
                    foreach (var device in _devices)
                        total += device.PendingRequestsCount;
                }
                return total;
            }
        }

        public event EventHandler Stopped;
        public event EventHandler Started;

        /// <summary>
        /// Checks if the communication line is running.
        /// </summary>
        public bool IsRunning => _communicationLine.IsRunning;

        private void _communicationLine_Started(object sender, EventArgs e)
        {
            OnStarted();
        }

        private void _communicationLine_Stopped(object sender, EventArgs e)
        {
            OnStopped();
        }

        protected void OnStopped()
        {
            Stopped?.Invoke(this, EventArgs.Empty);
        }

        protected void OnStarted()
        {
            Started?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ConnectionFailed;

        private void _communicationLine_ConnectionFailed(object sender, EventArgs e)
        {
            OnConnectionFailed();
        }

        protected void OnConnectionFailed()
        {
            try
            {
                ConnectionFailed?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// The request is chosen and sent on whatever thread raised this event, and may block there
        /// while no devices exist.
        /// </summary>
        private void _communicationLine_NextRequestRequired(object sender, EventArgs e)
        {
            try
            {
                NextRequest();
            }
            catch
            {
                throw;
            }
        }

        private void _communicationLine_ResponseTimedOut(object sender, MasterSlave packet)
        {
            try
            {
                // The device is told first, so its timeout skip counter is updated before it is
                // asked for another request.
                packet.Device.CommunicationTimedOut(packet);
                NextRequest();
            }
            catch
            {
                throw;
            }
        }

        private void _communicationLine_ResponseReceived(object sender, MasterSlave packet)
        {
            try
            {
                // A null packet still calls NextRequest, so polling keeps going.
                if (packet != null)
                    packet.Device.SetResponse(packet);
                NextRequest();
            }
            catch
            {
                throw;
            }
        }

        private void _communicationLine_PacketError(object sender, MasterSlave packet)
        {
            if (packet != null)
                packet.Device.CommunicationError(packet);
            NextRequest();
        }

        private void _communicationLine_Disconnected(object sender, EventArgs e)
        {
            // Each device whose status changes raises its own CommunicationStatusChanged here.
            foreach (var device in _devices) device.Online = false;
        }

        private void _communicationLine_Connected(object sender, EventArgs e)
        {
            // The line itself asks for the first request (NextRequestRequired) once it is free, and
            // every response, timeout or error asks for the next; asking here too would put a second
            // request on the line while the first still waits for its reply.
        }

        private void _devices_ItemRemoved(object sender, ApsEventArgs<Device> e)
        {
            _logFile.AddInformation(MethodBase.GetCurrentMethod(), "Device removed \"" + e.Item.ToString() + "\"");
            // Detaching both handlers means a removed device can no longer ask this manager for
            // offsets or enforce itself.
            e.Item.LocalTimeOffsetRequest -= Device_LocalTimeOffsetRequest;
            e.Item.EnforceRequest -= Item_EnforceRequest;
        }

        private void _devices_ItemAdded(object sender, ApsEventArgs<Device> e)
        {
            _logFile.AddInformation(MethodBase.GetCurrentMethod(), "Device added \"" + e.Item.ToString() + "\"");
            e.Item.LocalTimeOffsetRequest += Device_LocalTimeOffsetRequest;
            e.Item.EnforceRequest += Item_EnforceRequest;
        }

        private void Item_EnforceRequest(object sender, Device device)
        {
            // Served on the next NextRequest call; a second enforce before then replaces the
            // first.
            _enforcedDevice = device;
        }

        /// <summary>
        /// Calculates the relative time between the UTC time and the local time. In  case  of daylight saving time (DST), the algorithm checks which one should be applied, the standard or DST relative time.
        /// </summary>
        /// <param name="localTimeZone">Local time zone.</param>
        /// <param name="dateTime">Date / time. If null, uses UTC time.</param>
        /// <returns>Relative time</returns>
        public static TimeSpan LocalTimeOffset(TimeZoneInfo localTimeZone, DateTime? dateTime)
        {
            var today = DateTime.UtcNow;
            if (!dateTime.HasValue) // do the same as TimeZoneInfo.Local
            {
                return localTimeZone.GetUtcOffset(today);
            }
            else
            {
                // In the repeated hour after a clock change, the offset is chosen so that dateTime
                // minus that offset lies nearest to the current UTC time; subtraction compares
                // ticks regardless of DateTimeKind. Example: dateTime is 1 h after now with
                // offsets +1 h and 0 h, giving differences of 0 s and 3600 s, so +1 h is picked.
                // On a tie the later offset in the array wins.
                if (localTimeZone.IsAmbiguousTime(dateTime.Value))
                {
                    Dictionary<TimeSpan, double> differences = new Dictionary<TimeSpan, double>();
                    var offsets = localTimeZone.GetAmbiguousTimeOffsets(dateTime.Value);
                    foreach (var offset in offsets)
                        differences.Add(offset, Math.Abs((dateTime.Value - today - offset).TotalSeconds));
                    return differences.Keys.Aggregate((x, y) => differences[x] < differences[y] ? x : y);
                }
                else
                {
                    return localTimeZone.GetUtcOffset(dateTime.Value);
                }
            }
        }

        // device request
        private TimeSpan Device_LocalTimeOffsetRequest(object sender, Device device, DateTime? dateTime)
        {
            return LocalTimeOffset(LocalTimeZone, dateTime);
        }

        /// <summary>
        /// Starts the device manager.
        /// </summary>
        public void Start()
        {
            try
            {
                // Cleared before starting so the waiting loops in NextRequest run again after a
                // previous Stop.
                _stop = false;
                _communicationLine.Start();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stops the device manager.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Set before stopping the line so any NextRequest loop still waiting exits instead
                // of sending.
                _stop = true;
                _communicationLine.Stop();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Enforces a device to be sent to the communication line.
        /// </summary>
        /// <param name="device">Device.</param>
        public void EnforceDevice(Device device)
        {
            // The device is only asked first; if it returns no request, the normal rotation
            // supplies one in the same call.
            _enforcedDevice = device;
        }

        /// <summary>
        /// Gets the next request to be sent to the device.
        /// </summary>
        public void NextRequest()
        {
            // Waits in 50 ms steps until a device exists; returns without sending if stopped
            // meanwhile.
            while (_devices.Count == 0)
            {
                if (_stop)
                {
                    return;
                }
                Thread.Sleep(50);
            }
            MasterSlave masterSlave = null;
            // The enforced device is asked even if bypassed, and is cleared whether or not it gave
            // a request.
            if (_enforcedDevice != null)
            {
                masterSlave = _enforcedDevice.GetRequest();
                _enforcedDevice = null;
            }
            var count = _devices.Count;
            // The rotation advances even when the enforced device supplied the request. Example
            // with 3 devices: index 2 becomes 0.
            _currentDeviceIndex = count == 0 ? 0 : ++_currentDeviceIndex % count;
            // Marks where this sweep began; coming back to it means every device was asked once
            // without a result.
            var deviceIndex = _currentDeviceIndex;
            while (masterSlave == null)
            {
                if (_stop)
                {
                    break;
                }
                var device = DeviceAt(_currentDeviceIndex);
                // Bypassed devices and indexes past a shrunken collection count as having nothing
                // to send.
                if (device != null && !device.CommunicationBypassed)
                    masterSlave = device.GetRequest();
                else
                    masterSlave = null;
                if (masterSlave == null)
                {
                    count = _devices.Count;
                    _currentDeviceIndex = count == 0 ? 0 : ++_currentDeviceIndex % count;
                    // If devices were removed so that the sweep's start no longer exists, the
                    // sweep restarts from the current index.
                    if (deviceIndex >= count)
                        deviceIndex = _currentDeviceIndex;
                    if (deviceIndex == _currentDeviceIndex)
                    {
                        // A full sweep found nothing, so pause 5 ms before asking the devices
                        // again instead of spinning.
                        Thread.Sleep(5);
                    }
                }
            }
            // A stop ends the loop with nothing found, and a request found just as stop is set is
            // dropped, not sent.
            if (masterSlave != null && !_stop)
            {
                _communicationLine.Send(masterSlave);
            }
        }

        private Device DeviceAt(int index)
        {
            lock (_devices)
            {
                // Bounds are checked under the lock because the collection can shrink between
                // reading Count and indexing.
                return index < _devices.Count ? _devices[index] : null;
            }
        }

        public void EnterDebug()
        {
            // Only the network line and the two MiniPlus device types take the debug call; every
            // other line or device is left unchanged.
            if (CommunicationLine is CommunicationLineNetwork)
                ((CommunicationLineNetwork)CommunicationLine).EnterDebug();
            foreach (var device in _devices)
            {
                if (device is ApsDeviceMiniPlus)
                    ((ApsDeviceMiniPlus)device).EnterDebug();
                if (device is ApsDeviceMiniPlusBroadcast)
                    ((ApsDeviceMiniPlusBroadcast)device).EnterDebug();
            }
        }

    }
}
