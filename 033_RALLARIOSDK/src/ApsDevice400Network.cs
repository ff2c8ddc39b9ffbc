/*
 * Drives one addressed device on a polled master/slave bus. The bus side asks GetRequest for the
 * next request and reports back through SetResponse, CommunicationTimedOut or CommunicationError.
 * GetRequest spaces polls with _nextRequest. After a warm-up of consecutive successful replies it
 * serves the head file transaction or a firmware-data read, then a pending WriteSync request, then
 * the _requests queue; otherwise it sends a status poll carrying the output bits and at most one
 * queued command. SetResponse decodes replies into input, tamper, card, configuration and firmware
 * state and raises change events. The failure handlers requeue tunnel and configuration-byte
 * requests, pause polling after repeated failures and take the device offline when failures keep
 * coming.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Linq;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Represent 2-wire APS 400 Network device class
    /// </summary>
    public class ApsDevice400Network : Device
    {
        /// <summary>
        /// Minimum gap between two polls of a device that is not marked old. GetRequest moves
        /// _nextRequest this far ahead on every call that passes its time check, so polls are at
        /// least 5 ms apart.
        /// </summary>
        private const int MIN_REQUESTS_DELAY_MILLIES = 5;
        /// <summary>
        /// Gap used instead of the 5 ms one when IsOldDevice is set, which gives at most one poll
        /// every 150 ms.
        /// </summary>
        private const int MIN_REQUESTS_DELAY_MILLIES_OLD_DEVICE = 150;
        /// <summary>
        /// Explore request timeout time in milliseconds 
        /// </summary>
        public const int EXPLORE_REQUEST_TIMEOUT_MILLISECONDS = 100;
        /// <summary>
        /// Lower bound of FloatingTimeout. The setter turns any smaller value into 50 ms, and it is
        /// also the starting value.
        /// </summary>
        private const int MIN_RESPONSE_TIMEOUT_MILLISECONDS = 50;
        /// <summary>
        /// FloatingTimeout is reset to this value after any timeout or error. SetResponse then
        /// shrinks it again from there.
        /// </summary>
        private const int MAX_RESPONSE_TIMEOUT_MILLISECONDS = 200;
        /// <summary>
        /// Shared limit for three things: retries of a repeatable request, retries of one
        /// file-transfer block, and the failure streak. FailedCount above it takes the device
        /// offline, and reaching it starts the long pause.
        /// </summary>
        private const int MAX_REQUEST_ATTEMPTS = 5;
        /// <summary>
        /// Pause booked when a file transaction is in Begin status. The request built in that call
        /// still goes out, but the following poll waits this long.
        /// </summary>
        private const int WAIT_BEFORE_BOOTLOADER_MILLIES = 500;
        /// <summary>
        /// Silence after a finished firmware upload. The same delay is used before a WriteSync
        /// request of type SYNC_LONG_DELAY_REQUEST_TYPE.
        /// </summary>
        private const int NEXT_REQUEST_AFTER_FIRMWARE_UPLOAD_DELAY_MILLISECONDS = 7000;
        /// <summary>
        /// Used as seconds, not as a count of requests. After MAX_REQUEST_ATTEMPTS consecutive
        /// failures, the next poll is pushed 15 s into the future.
        /// </summary>
        private const int SKIP_REQUESTS_AFTER_MAX_ATTEMPTS = 15;
        /// <summary>
        /// Both GetRequest and SetResponse compare with "greater than", so 11 successful replies in
        /// a row are needed. Only then does the device go online and queued traffic start.
        /// </summary>
        private const int MIN_SUCCESSFUL_REQUESTS_BEFORE_STANDARD_COMMUNICATION = 10;
        /// <summary>
        /// First data byte of the tunnel request built by WriteFactoryConfigurationCommand, placed
        /// ahead of the command's own bytes.
        /// </summary>
        private const byte FACTORY_CONFIGURATION_COMMAND_TUNEL_REQUEST = 2;
        /// <summary>
        /// WriteSync request type that delays its own transmission by
        /// NEXT_REQUEST_AFTER_FIRMWARE_UPLOAD_DELAY_MILLISECONDS instead of the 5 ms minimum.
        /// </summary>
        private const byte SYNC_LONG_DELAY_REQUEST_TYPE = 250;

        #region Public Properties
        /// <summary>
        /// Gets the successful requests counter
        /// </summary>
        [Category("Communication")]
        [Browsable(false)]
        public int SuccessfulCount
        {
            get
            {
                return _successfulCount;
            }
            // Any positive count clears FailedCount, so one success ends a failure streak. Setting
            // zero leaves FailedCount alone, so this setter and the FailedCount setter never keep
            // resetting each other.
            set
            {
                if (value > 0)
                {
                    FailedCount = 0;
                }
                _successfulCount = value;
                // Clamped 10 below int.MaxValue so that SuccessfulCount++ in SetResponse cannot
                // overflow into a negative value. At the cap, every further increment is clamped
                // back.
                if (_successfulCount > int.MaxValue - 10)
                    _successfulCount = int.MaxValue - 10;
            }
        }
        /// <summary>
        /// Gets the failed requests counter
        /// </summary>
        [Category("Communication")]
        [Browsable(false)]
        public int FailedCount
        {
            get
            {
                return _failedCount;
            }
            // Only the timeout and error handlers increment this. A positive value zeroes
            // SuccessfulCount, so the device must again collect 11 consecutive successes before
            // queued traffic resumes.
            private set
            {
                if (value > 0)
                {
                    SuccessfulCount = 0;
                }
                _failedCount = value;
                if (_failedCount > int.MaxValue - 10)
                    _failedCount = int.MaxValue - 10;
                // With MAX_REQUEST_ATTEMPTS = 5, the sixth consecutive failure sets Online to
                // false and raises Disconnected. The fifth only starts the 15 s pause in the
                // failure handlers.
                if (_failedCount > MAX_REQUEST_ATTEMPTS)
                    Online = false;
            }
        }
        /// <summary>
        /// Gets the business name of the device
        /// </summary>
        /// <returns>Business name</returns>
        public string BusinessName
        {
            get
            {
                // Both data sets must have been read. Until then the name is "?", the same
                // placeholder ToString falls back to.
                if (FactoryData.Read && FirmwareData.Read)
                    return Aps400Network.DeviceInformation.GetDeviceName(FactoryData, FirmwareData);
                else
                    return "?";
            }
        }
        /// <summary>
        /// Gets the device hardware address
        /// </summary>
        [Category("Communication")]
        [Browsable(true)]
        [Description("Gets the device hardware address.")]
        public byte Address
        { get; private set; } = 0;
        /// <summary>
        /// Gets the device firmware data
        /// </summary>
        [Browsable(true)]
        [Category("Device information")]
        public Aps400Network.FirmwareData FirmwareData { get; } = new Aps400Network.FirmwareData();
        /// <summary>
        /// Gets the device factory data
        /// </summary>
        [Browsable(true)]
        [Category("Device information")]
        public Aps400Network.FactoryData FactoryData { get; } = new Aps400Network.FactoryData();
        /// <summary>
        /// Device firmware version is less then 2.70
        /// </summary>
        [Category("Communication")]
        [Browsable(true)]
        [Description("Device firmware version is less then 2.70.")]
        public bool IsOldDevice { get; set; } = false;
        /// <summary>
        /// Gets or sets the device status Online true for connected or false for disconnected
        /// </summary>
        public override bool Online
        {
            get
            {
                return base.Online;
            }
            // Acts only on a real change, so the Online = true assignment made by every reply
            // after the warm-up raises Connected once. Exceptions from the handlers are logged (to
            // Debug output when there is no LogFile) and never reach the polling code.
            internal set
            {
                try
                {
                    if (Online != value)
                    {
                        base.Online = value;
                        if (Online)
                            OnConnected();
                        else
                            OnDisconnected();
                    }
                }
                catch (Exception x)
                {
                    if (LogFile == null)
                        Debug.WriteLine(x.Message);
                    else
                        LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), x);
                }
            }
        }
        /// <summary>
        /// Event occurs when device information were read
        /// </summary>
        public event Device.DeviceEventHandler DeviceInformationRead = null;
        /// <summary>
        /// Event occurs when firmware is uploading
        /// </summary>
        public event ProgressEventHandler FirmwareUploadProgressChanged = null;
        /// <summary>
        /// Event occurs when firmware write asynchrone operation completed
        /// </summary>
        public event ApsCommon.WriteTfFwFileAsyncEventArgs.WriteTfFwFileAsyncEventHandler WriteTfFwFileAsyncCompleted = null;
        #endregion

        #region Device events
        /// <summary>
        /// Event occurs when device is connected
        /// </summary>
        public event Device.DeviceEventHandler Connected;
        /// <summary>
        /// Event occurs when device is disconnected
        /// </summary>
        public event Device.DeviceEventHandler Disconnected;
        /// <summary>
        /// Event occurs when status of device changed
        /// </summary>
        public event Device.DeviceEventHandler StatusChanged;
        /// <summary>
        /// Event occurs when input 1 status On
        /// </summary>
        public event Device.DeviceEventHandler Input1On;
        /// <summary>
        /// Event occurs when input 1 status Off
        /// </summary>
        public event Device.DeviceEventHandler Input1Off;
        /// <summary>
        /// Event occurs when input 2 status On
        /// </summary>
        public event Device.DeviceEventHandler Input2On;
        /// <summary>
        /// Event occurs when input 2 status Off
        /// </summary>
        public event Device.DeviceEventHandler Input2Off;
        /// <summary>
        /// Event occurs when tamper status On
        /// </summary>
        public event Device.DeviceEventHandler TamperOn;
        /// <summary>
        /// Event occurs when tamper status Off
        /// </summary>
        public event Device.DeviceEventHandler TamperOff;
        /// <summary>
        /// Event occurs when programming card is read
        /// </summary>
        public event Aps400Network.IdReadEventHandler IdRead;
        /// <summary>
        /// Event occurs when output 1 status On
        /// </summary>
        public event Device.DeviceEventHandler Output1On;
        /// <summary>
        /// Event occurs when output 1 status Off
        /// </summary>
        public event Device.DeviceEventHandler Output1Off;
        /// <summary>
        /// Event occurs when output 2 status On
        /// </summary>
        public event Device.DeviceEventHandler Output2On;
        /// <summary>
        /// Event occurs when output 2 status Off
        /// </summary>
        public event Device.DeviceEventHandler Output2Off;
        /// <summary>
        /// Event occurs when beep status On
        /// </summary>
        public event Device.DeviceEventHandler BeepOn;
        /// <summary>
        /// Event occurs when beep status Off
        /// </summary>
        public event Device.DeviceEventHandler BeepOff;
        #endregion

        #region Private
        /// <summary>
        /// Set by ReadAsync to the arguments of the latest asynchronous configuration read.
        /// </summary>
        private Aps400Network.ConfigurationAsyncEventArgs _configurationAsyncEventArgs = null;
        /// <summary>
        /// Last raw status byte from a DefaultResponse. It stays null until the first one, so that
        /// first reply always counts as a status change.
        /// </summary>
        private byte? _inputStatus = null;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the status of input 1
        /// </summary>
        [Browsable(true)]
        [Category("Inputs && outputs")]
        [System.ComponentModel.Description("Gets input 1 status.")]
        public IOLogicalStatus Input1
        {
            get
            {
                return _input1;
            }
            // An event fires only on a change between two known states. The first value after
            // Unknown is stored silently, so subscribers get no Input1On or Input1Off for the
            // initial reading.
            private set
            {

                if (_input1 != value)
                {
                    bool statusChanged = _input1 != IOLogicalStatus.Unknown;
                    _input1 = value;
                    if (statusChanged)
                    {
                        switch (_input1)
                        {
                            case IOLogicalStatus.On:
                                OnInput1On();
                                break;
                            case IOLogicalStatus.Off:
                                OnInput1Off();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets the status of input 2
        /// </summary>
        [Browsable(true)]
        [Category("Inputs && outputs")]
        [System.ComponentModel.Description("Gets input 2 status.")]
        public IOLogicalStatus Input2
        {
            get
            {
                return _input2;
            }
            // Same rule as Input1: the step out of Unknown is silent, and later On/Off changes
            // raise Input2On or Input2Off.
            private set
            {

                if (_input2 != value)
                {
                    bool statusChanged = _input2 != IOLogicalStatus.Unknown;
                    _input2 = value;
                    if (statusChanged)
                    {
                        switch (_input2)
                        {
                            case IOLogicalStatus.On:
                                OnInput2On();
                                break;
                            case IOLogicalStatus.Off:
                                OnInput2Off();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets the tamper status
        /// </summary>
        [Browsable(true)]
        [Category("Inputs && outputs")]
        [System.ComponentModel.Description("Gets tamper status.")]
        public IOLogicalStatus Tamper
        {
            get
            {
                return _tamper;
            }
            // Same rule as the inputs: the first tamper value is stored without an event, and
            // later changes raise TamperOn or TamperOff.
            private set
            {

                if (_tamper != value)
                {
                    bool statusChanged = _tamper != IOLogicalStatus.Unknown;
                    _tamper = value;
                    if (statusChanged)
                    {
                        switch (_tamper)
                        {
                            case IOLogicalStatus.On:
                                OnTamperOn();
                                break;
                            case IOLogicalStatus.Off:
                                OnTamperOff();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the status of output 1
        /// </summary>
        [Browsable(true)]
        [Category("Inputs && outputs")]
        [System.ComponentModel.Description("Gets or sets output 1 status.")]
        public IOLogicalStatus Output1
        {
            get
            {
                return _output1;
            }
            // Any value other than On, including Unknown, is stored as Off, so once set the output
            // never returns to Unknown. StatusChanged and Output1On/Off are raised only when the
            // old value was already known, which keeps GetRequest's defaulting of Unknown to Off
            // silent.
            set
            {
                if (value != _output1)
                {
                    bool statusChanged = _output1 != IOLogicalStatus.Unknown;
                    if (value == IOLogicalStatus.On)
                        _output1 = IOLogicalStatus.On;
                    else
                        _output1 = IOLogicalStatus.Off;
                    if (statusChanged)
                    {
                        OnStatusChanged();
                        switch (_output1)
                        {
                            case IOLogicalStatus.On:
                                OnOutput1On();
                                break;
                            case IOLogicalStatus.Off:
                                OnOutput1Off();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the status of output 2
        /// </summary>
        [Browsable(true)]
        [Category("Inputs && outputs")]
        [System.ComponentModel.Description("Gets or sets output 2 status.")]
        public IOLogicalStatus Output2
        {
            get
            {
                return _output2;
            }
            // Same storing and event rules as Output1. The stored value becomes bit 4 of the
            // status-poll output byte.
            set
            {
                if (value != _output2)
                {
                    bool statusChanged = _output2 != IOLogicalStatus.Unknown;
                    if (value == IOLogicalStatus.On)
                        _output2 = IOLogicalStatus.On;
                    else
                        _output2 = IOLogicalStatus.Off;
                    if (statusChanged)
                    {
                        OnStatusChanged();
                        switch (_output2)
                        {
                            case IOLogicalStatus.On:
                                OnOutput2On();
                                break;
                            case IOLogicalStatus.Off:
                                OnOutput2Off();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the status of integraded beeper
        /// </summary>
        [Browsable(true)]
        [Category("Inputs && outputs")]
        [System.ComponentModel.Description("Gets or sets beep status.")]
        public IOLogicalStatus Beep
        {
            get
            {
                return _beep;
            }
            // Same storing and event rules as Output1. The stored value becomes bit 2 of the
            // status-poll output byte.
            set
            {
                if (value != _beep)
                {
                    bool statusChanged = _beep != IOLogicalStatus.Unknown;
                    if (value == IOLogicalStatus.On)
                        _beep = IOLogicalStatus.On;
                    else
                        _beep = IOLogicalStatus.Off;
                    if (statusChanged)
                    {
                        OnStatusChanged();
                        switch (_beep)
                        {
                            case IOLogicalStatus.On:
                                OnBeepOn();
                                break;
                            case IOLogicalStatus.Off:
                                OnBeepOff();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the "BypassPin" property
        /// </summary>
        [Browsable(true)]
        [Category("Setting")]
        [Description("Gets or sets the \"BypassPin\" property.")]
        public bool BypassPin
        {
            get
            {
                return _bypassPin;
            }
            // Only the local flag changes here. It reaches the device as value 8 in the output
            // byte of the next status poll built by GetRequest.
            set
            {
                if (value != _bypassPin)
                {
                    _bypassPin = value;
                }
            }
        }
        /// <summary>
        /// Every IO state starts Unknown. Inputs leave it on the first status reply, outputs on the
        /// first status poll.
        /// </summary>
        IOLogicalStatus _input1 = IOLogicalStatus.Unknown;
        IOLogicalStatus _input2 = IOLogicalStatus.Unknown;
        IOLogicalStatus _tamper = IOLogicalStatus.Unknown;
        IOLogicalStatus _output1 = IOLogicalStatus.Unknown;
        IOLogicalStatus _output2 = IOLogicalStatus.Unknown;
        IOLogicalStatus _beep = IOLogicalStatus.Unknown;
        bool _bypassPin = false;
        #endregion

        #region Private variables & properties
        /// <summary>
        /// Reset commands from SendCommand, consumed one per status poll. It is a ConcurrentQueue,
        /// so it is used without a lock.
        /// </summary>
        ConcurrentQueue<byte> _commands = new ConcurrentQueue<byte>();
        /// <summary>
        /// Pending requests in send order. Every change to it happens under lock(_requests), and
        /// retries go to the front through InsertRequest.
        /// </summary>
        List<MasterSlaveApsBus> _requests = new List<MasterSlaveApsBus>();
        /// <summary>
        /// File transfers, processed strictly from the head. GetRequest and the firmware WriteAsync
        /// lock on the list itself.
        /// </summary>
        List<ApsCommon.FileTransaction> _transactions = new List<ApsCommon.FileTransaction>();
        /// <summary>
        /// Keeps DeviceInformationRead from being raised more than once per read cycle on the
        /// per-byte path. ReadFirmwareData and finished or canceled transactions clear it.
        /// </summary>
        bool _deviceInformationReadHandled = false;
        int _successfulCount = 0;
        int _failedCount = 0;
        /// <summary>
        /// Gets the explore mode
        /// </summary>
        [Browsable(false)]
        public bool Explore { get; } = false;
        /// <summary>
        /// Gets or sets the explore request timeout in milliseconds
        /// </summary>
        [Browsable(false)]
        public int ExploreRequestTimeout
        {
            get;
            set;
        } = EXPLORE_REQUEST_TIMEOUT_MILLISECONDS;

        /// <summary>
        /// Response timeout given to each status poll. It starts at the 50 ms floor, shrinks to
        /// twice a measured response time and jumps to 200 ms after a failure.
        /// </summary>
        int _floatingTimeout = MIN_RESPONSE_TIMEOUT_MILLISECONDS;
        /// <summary>
        /// Gets or sets the floating response timeout
        /// </summary>
        [Browsable(false)]
        public int FloatingTimeout
        {
            get
            {
                return _floatingTimeout;
            }
            // No upper bound is applied here. Values under 50 ms become 50 ms, and a debug line is
            // logged only when the stored value really changes, so repeated low values log once.
            set
            {
                if (_floatingTimeout != value)
                {
                    if (value < MIN_RESPONSE_TIMEOUT_MILLISECONDS)
                    {
                        if (_floatingTimeout != MIN_RESPONSE_TIMEOUT_MILLISECONDS)
                        {
                            _floatingTimeout = MIN_RESPONSE_TIMEOUT_MILLISECONDS;
                            LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: FloatingTimeout = {1} ms.", Address.ToString("00"), _floatingTimeout));
                        }
                    }
                    else
                    {
                        _floatingTimeout = value;
                        LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: FloatingTimeout = {1} ms.", Address.ToString("00"), _floatingTimeout));
                    }
                }
            }
        }
        /// <summary>
        /// Earliest UTC time the next poll may be sent. GetRequest returns null before then, and
        /// several paths push it further out to create pauses.
        /// </summary>
        DateTime _nextRequest = DateTime.MinValue;
        /// <summary>
        /// Request handed over by WriteSync. It is non-null while that caller waits, and
        /// SetResponse or a failure handler clears it to release the caller.
        /// </summary>
        MasterSlaveApsBus _syncMasterSlave = null;
        #endregion

        /// <summary>
        /// Cteate new instance of ApsDevice400Network class
        /// </summary>
        /// <param name="logFile">Instance of LogFile for logging program execution</param>
        /// <param name="address">Device hardware address</param>
        /// <param name="explore">Explore mode</param>
        public ApsDevice400Network(LogFile logFile, byte address, bool explore) : base(logFile)
        {
            // The address is fixed for the object's life and goes into every request and every log
            // prefix.
            Address = address;
            Explore = explore;
        }
        /// <summary>
        /// Returns flag if device repeat request when response failed
        /// </summary>
        /// <returns>True is device repeat request when response failed</returns>
        public static bool RepeatRequestWhenResponseFailed(byte requestType)
        {
            try
            {
                // Only configuration-byte reads and writes and tunnel requests are repeated. A
                // failed request of any other type, such as a status poll or HWInfoRead, is simply
                // dropped.
                switch (requestType)
                {
                    case (byte)Aps400Network.RequestType.CfgByteWrite:
                    case (byte)Aps400Network.RequestType.CfgByteRead:
                    case (byte)Aps400Network.RequestType.Tunel:
                        return true;
                    default:
                        return false;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Read firmware data from device
        /// </summary>
        public void ReadFirmwareData()
        {
            try
            {
                // Clearing the handled flag lets the factory bytes read after the HWInfoRead reply
                // raise DeviceInformationRead again. The request goes through AddRequest, so for
                // an old device nothing is queued.
                _deviceInformationReadHandled = false;
                FactoryData.Read = false;
                AddRequest(new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.HWInfoRead, new List<byte>()));
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Front insertion makes a retried request the next queued one to go out, ahead of anything
        /// added meanwhile. Unlike AddRequest, it does not check IsOldDevice.
        /// </summary>
        void InsertRequest(MasterSlaveApsBus ms)
        {
            try
            {
                lock (_requests)
                {
                    _requests.Insert(0, ms);
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Every normally queued request passes through here. For an old device it is discarded
        /// without notice, so reads and writes on such devices never reach the bus.
        /// </summary>
        void AddRequest(MasterSlaveApsBus ms)
        {
            try
            {
                if (!IsOldDevice)
                {
                    lock (_requests)
                    {
                        _requests.Add(ms);
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Read device factory data
        /// </summary>
        public void ReadFactoryData()
        {
            try
            {

                // The lock spans the whole loop, so GetRequest cannot dequeue the first of these
                // requests before the rest are queued. AddRequest's own lock on the same list
                // re-enters it.
                lock (_requests)
                {
                    // Firmware major 3 and later returns factory bytes 0 to 31 in one tunnel
                    // reply. Older firmware is asked byte by byte, and bytes its version lacks are
                    // set to 0 and marked read without any request.
                    if (FirmwareData.FirmwareVersionMajor >= 3)
                    {
                        AddRequest(new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.Tunel, new byte[] { (byte)Aps400Network.TunelRequestType.ConfigurationBytesRead_00To31 }.ToList()));
                    }
                    else
                    {
                        foreach (ApsCommon.ConfigurationByte cb in FactoryData.ConfigurationBytes)
                        {
                            if (cb.AvailableInVersion(FirmwareData.FirmwareVersionMajor, FirmwareData.FirmwareVersionMinor))
                            {
                                AddRequest(new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.CfgByteRead, new byte[] { cb.Index }.ToList()));
                            }
                            else
                            {
                                cb.Value = 0;
                                cb.Read = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Called by the bus side for each poll slot. It returns the next request for this device,
        /// or null when the device must stay quiet; null is also returned after any exception,
        /// which is logged.
        /// </summary>
        internal override MasterSlave GetRequest()
        {
            try
            {
                MasterSlaveApsBus masterSlave = null;
                DateTime utcNow = DateTime.UtcNow;
                // Throttle: before _nextRequest nothing is sent, and a call that passes books the
                // next slot 5 ms ahead (150 ms for an old device). Later branches may push it
                // further.
                if (utcNow < _nextRequest)
                {
                    return null;
                }
                if (IsOldDevice)
                {
                    _nextRequest = utcNow.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES_OLD_DEVICE);
                }
                else
                {
                    _nextRequest = utcNow.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES);
                }
                // SkipRequestsAfterTimedOut comes from the base class. Each call while it is
                // positive uses up one skip and sends nothing, but explore mode never skips.
                if (SkipRequestsAfterTimedOut > 0 && !Explore)
                {
                    SkipRequestsAfterTimedOut--;
                    return null;
                }
                // Queued requests, file transfers and the firmware-data read only begin after more
                // than 10 successful polls in a row. Until then, and always for old devices or in
                // explore mode, only a pending WriteSync request or the default status poll is sent.
                if (SuccessfulCount > MIN_SUCCESSFUL_REQUESTS_BEFORE_STANDARD_COMMUNICATION && !IsOldDevice && !Explore)
                {
                    // File transactions wait until the firmware data is known. Until then, every
                    // call in this phase sends a direct HWInfoRead instead, without using the
                    // queue.
                    if (FirmwareData.Read)
                    {
                        lock (_transactions)
                        {
                            if (_transactions.Count > 0)
                            {
                                // End: for firmware, the device gets 7 s of silence and
                                // SuccessfulCount is zeroed, so it must pass the 11-reply warm-up
                                // again before queued traffic resumes. Other files are only
                                // logged.
                                if (_transactions[0].Status == ApsCommon.FileTransactionStatus.End)
                                {
                                    if (_transactions[0].Destination == ApsCommon.FileTransactionDestination.Firmware)
                                    {
                                        LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Firmware upgrade successful, duration = " + _transactions[0].Duration.TotalSeconds.ToString("0") + " s.");
                                        _nextRequest = DateTime.UtcNow.AddMilliseconds(NEXT_REQUEST_AFTER_FIRMWARE_UPLOAD_DELAY_MILLISECONDS);
                                        UpgradingFirmware = false;
                                        SuccessfulCount = 0;
                                    }
                                    else
                                    {
                                        LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": File transaction successful, duration = " + _transactions[0].Duration.TotalSeconds.ToString("0") + " s.");
                                    }
                                    // The transaction leaves the list before Completed runs, and
                                    // this call sends nothing. The firmware-data read it queues
                                    // goes out on a later poll.
                                    ApsCommon.FileTransaction ft = _transactions[0];
                                    _transactions.RemoveAt(0);
                                    ft.Completed(this, true);
                                    _deviceInformationReadHandled = false;
                                    ReadFirmwareData();
                                    return null;
                                }
                                else if (_transactions[0].Status == ApsCommon.FileTransactionStatus.Cancel)
                                {
                                    if (_transactions[0].Destination == ApsCommon.FileTransactionDestination.Firmware)
                                        LogFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Firmware upgrade canceled.");
                                    else
                                        LogFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": File transaction canceled.");
                                    ApsCommon.FileTransaction ft = _transactions[0];
                                    _transactions.RemoveAt(0);
                                    UpgradingFirmware = false;
                                    ft.Completed(this, false);
                                    _deviceInformationReadHandled = false;
                                    ReadFirmwareData();
                                    return null;
                                }
                                else
                                {
                                    // Any other status means the transfer is active.
                                    // UpgradingFirmware is held true for firmware transfers while
                                    // blocks go out.
                                    if (_transactions[0].Destination == ApsCommon.FileTransactionDestination.Firmware)
                                        UpgradingFirmware = true;
                                    // Begin: the request built below is still sent now, but the
                                    // following poll waits 500 ms.
                                    if (_transactions[0].Status == ApsCommon.FileTransactionStatus.Begin)
                                    {
                                        _nextRequest = DateTime.UtcNow.AddMilliseconds(WAIT_BEFORE_BOOTLOADER_MILLIES);
                                        if (_transactions[0].Destination == ApsCommon.FileTransactionDestination.Firmware)
                                            LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Firmware upgrade started.");
                                        else
                                            LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": File transaction started.");
                                    }
                                    // Progress is whole percent of blocks, taken before and after
                                    // the transaction builds its request. Example: with 200
                                    // blocks, CurrentBlock going from 9 to 10 gives 4 then 5; 5 is
                                    // higher and a multiple of 5, so it is logged and reported.
                                    // The 1 % case catches the first step, e.g. 100 blocks going
                                    // from 0 to 1.
                                    int oldProgress = (_transactions[0].CurrentBlock * 100) / _transactions[0].DataBlocks.Count;
                                    byte[] requestData = _transactions[0].GetRequest();
                                    // An empty request means the transaction has nothing to send
                                    // now. masterSlave stays null and the code below falls back to
                                    // a WriteSync request, the queue or a status poll.
                                    if (requestData.Length > 0)
                                    {
                                        List<byte> data = new List<byte>();
                                        data.Add((byte)Aps400Network.TunelRequestType.FileTransfer);
                                        data.AddRange(requestData);
                                        // The transaction's bytes follow the FileTransfer tunnel
                                        // subtype. The Tag is what sends a failure of this request
                                        // to ProcessFileTransactionTimeoutOrError instead of the
                                        // per-request retry rules.
                                        masterSlave = new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.Tunel, data.ToList());
                                        masterSlave.Tag = _transactions[0];
                                        int newProgress = (_transactions[0].CurrentBlock * 100) / _transactions[0].DataBlocks.Count;
                                        if (newProgress > oldProgress && (newProgress % 5 == 0 || newProgress == 1))
                                        {
                                            LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Firmware upload progress = {1}.", Address.ToString("00"), newProgress));
                                            OnFirmwareProgress(newProgress);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No transaction is pending, so the upgrade flag is cleared.
                                UpgradingFirmware = false;
                            }
                        }
                    }
                    else
                    {
                        // This HWInfoRead goes out on every call in this phase until its reply
                        // fills FirmwareData; queued requests wait meanwhile.
                        LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Read firmware data.");
                        masterSlave = new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.HWInfoRead, new List<byte>());
                    }
                    // After transactions and the firmware read, a waiting WriteSync request comes
                    // first, then the head of the queue. The dequeued request has DoNotLog cleared
                    // before it is sent.
                    if (masterSlave == null)
                    {
                        if (_syncMasterSlave != null)
                        {
                            masterSlave = _syncMasterSlave;
                        }
                        else if (_requests.Count > 0)
                        {
                            lock (_requests)
                            {
                                masterSlave = _requests[0];
                                masterSlave.DoNotLog = false;
                                _requests.RemoveAt(0);
                            }
                        }
                    }
                }
                // Outside standard communication (warm-up, old device or explore mode), a
                // WriteSync request still gets through here. It stays in _syncMasterSlave until
                // its reply or failure clears it.
                if (masterSlave == null && _syncMasterSlave != null)
                {
                    masterSlave = _syncMasterSlave;
                }
                // Default status poll. Unknown outputs are first set to Off through their setters,
                // which raise no events for a step out of Unknown.
                if (masterSlave == null)
                {
                    if (_output1 == IOLogicalStatus.Unknown)
                        Output1 = IOLogicalStatus.Off;
                    if (_beep == IOLogicalStatus.Unknown)
                        Beep = IOLogicalStatus.Off;
                    if (Output2 == IOLogicalStatus.Unknown)
                        Output2 = IOLogicalStatus.Off;
                    // Output bits are Output1 = 1, Beep = 2, Output2 = 4, BypassPin = 8. Example:
                    // Output1 On, Beep Off, Output2 On and BypassPin true give 1 | 4 | 8 = 13.
                    byte ouput = (byte)((_output1 == IOLogicalStatus.On ? 1 : 0) | (_beep == IOLogicalStatus.On ? 2 : 0) | (_output2 == IOLogicalStatus.On ? 4 : 0) | (_bypassPin ? 8 : 0));
                    byte command = 0;
                    // At most one queued command rides on each poll. With none queued, or if
                    // TryDequeue fails, the command byte is 0.
                    if (_commands.Count > 0)
                    {
                        if (!_commands.TryDequeue(out command))
                        {
                            command = 0;
                        }
                    }
                    // Status polls use the adaptive FloatingTimeout, which is replaced by the
                    // fixed 100 ms in explore mode.
                    masterSlave = new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.DefaultRequest, new byte[] { command, ouput }.ToList(), FloatingTimeout, false);
                    if (Explore)
                    {
                        masterSlave.ResponseTimeout = EXPLORE_REQUEST_TIMEOUT_MILLISECONDS;
                    }
                }
                return masterSlave;
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                return null;
            }
        }
        /// <summary>
        /// Handles a successful reply: it updates the timeout and counters, then decodes the reply
        /// by type. A WriteSync reply is not decoded here; it only releases the waiting caller.
        /// </summary>
        internal override void SetResponse(MasterSlave masterSlave)
        {
            try
            {
                // FloatingTimeout only shrinks here, to twice the measured response time. Example:
                // at 200 ms after a failure, a 40 ms reply gives 80 ms; a 15 ms reply would give
                // 30 ms, which the setter raises to 50 ms.
                if (masterSlave.ResponseTime.HasValue)
                {
                    TimeSpan ts = (masterSlave.ResponseTime as TimeSpan?).Value;
                    if (FloatingTimeout > ts.TotalMilliseconds * 2)
                        FloatingTimeout = (int)(ts.TotalMilliseconds * 2);
                }
                DateTime utcNow = DateTime.UtcNow;
                MasterSlaveApsBus ms = (MasterSlaveApsBus)masterSlave;
                // The increment zeroes FailedCount. The eleventh consecutive success sets Online,
                // which raises Connected only on the change.
                SuccessfulCount++;
                if (SuccessfulCount > MIN_SUCCESSFUL_REQUESTS_BEFORE_STANDARD_COMMUNICATION)
                {
                    Online = true;
                }
                // This is a reference comparison with the WriteSync request. Clearing the field
                // ends WriteSync's wait loop, and the caller reads the reply from the returned
                // object.
                if (_syncMasterSlave == ms)
                {
                    _syncMasterSlave = null;
                }
                else if (Enum.IsDefined(typeof(Aps400Network.ResponseType), ms.RxType))
                {
                    bool inputStatusChanged = false;

                    // Replies whose type is not in ResponseType skip this switch and are only
                    // logged below.
                    switch ((Aps400Network.ResponseType)ms.RxType)
                    {
                        case Aps400Network.ResponseType.DefaultResponse:
                            // The raw byte is compared, so a change in any bit, including bits not
                            // mapped to an input, raises StatusChanged, and so does the very first
                            // reply.
                            if (!_inputStatus.HasValue)
                            {
                                _inputStatus = ms.RxData[0];
                                inputStatusChanged = true;
                            }
                            else if (_inputStatus.Value != ms.RxData[0])
                            {
                                _inputStatus = ms.RxData[0];
                                inputStatusChanged = true;
                            }
                            // Input bits are read inverted: a set bit means Off. Bit 1 is input 1,
                            // bit 2 is tamper and bit 4 is input 2. Example: 0x05 gives input 1
                            // Off, input 2 Off and tamper On.
                            Input1 = (ms.RxData[0] & 1) != 0 ? IOLogicalStatus.Off : IOLogicalStatus.On;
                            Input2 = (ms.RxData[0] & 4) != 0 ? IOLogicalStatus.Off : IOLogicalStatus.On;
                            Tamper = (ms.RxData[0] & 2) != 0 ? IOLogicalStatus.Off : IOLogicalStatus.On;
                            Output1 = _output1;
                            Output2 = _output2;
                            Beep = _beep;
                            BypassPin = _bypassPin;
                            // StatusChanged comes after the individual input events, so its
                            // handlers see all three updated values.
                            if (inputStatusChanged)
                            {
                                OnStatusChanged();
                            }
                            break;
                        // The ID is a UInt64 taken from bytes 1 to 8 in machine byte order. A
                        // 10-byte reply adds byte 9 as a second value; a 14-byte reply adds four
                        // ASCII digits from bytes 10 to 13, e.g. 0x31 0x32 0x33 0x34 gives 1234. A
                        // reply under 9 bytes makes BitConverter throw; the outer catch logs it
                        // and base.SetResponse is not reached.
                        case Aps400Network.ResponseType.CardRead:
                            Aps400Network.IdReadEventArgs idRead;
                            if (ms.RxData.Count == 10)
                            {
                                idRead = new Aps400Network.IdReadEventArgs(this, BitConverter.ToUInt64(ms.RxData.ToArray(), 1), ms.RxData[9]);
                            }
                            else if (ms.RxData.Count == 14)
                            {
                                idRead = new Aps400Network.IdReadEventArgs(this, BitConverter.ToUInt64(ms.RxData.ToArray(), 1), (UInt16)((ms.RxData[10] - 0x30) * 1000 + (ms.RxData[11] - 0x30) * 100 + (ms.RxData[12] - 0x30) * 10 + (ms.RxData[13] - 0x30)));
                            }
                            else
                            {
                                idRead = new Aps400Network.IdReadEventArgs(this, BitConverter.ToUInt64(ms.RxData.ToArray(), 1));
                            }
                            OnIdRead(idRead);
                            break;
                        case Aps400Network.ResponseType.CfgByteRead:
                            // Reply bytes are index, then value. The value goes to the matching
                            // FactoryData byte. If none matches, it goes to the byte with that
                            // index in the configuration carried by the Tag, and Completed fires
                            // once that configuration reports Read.
                            if (ms.RxData.Count >= 2)
                            {
                                bool read = false;
                                foreach (ApsCommon.ConfigurationByte cb in FactoryData.ConfigurationBytes)
                                    if (cb.Index == ms.RxData[0])
                                    {
                                        cb.Value = ms.RxData[1];
                                        read = true;
                                        break;
                                    }
                                // Raised on the first byte reply after FactoryData reports Read,
                                // then suppressed by the flag until ReadFirmwareData clears it.
                                if (FactoryData.Read && !_deviceInformationReadHandled)
                                {
                                    _deviceInformationReadHandled = true;
                                    LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Device information read {1}.", Address.ToString("00"), this));
                                    OnDeviceInformationRead();
                                }
                                if (!read)
                                {
                                    if (ms.Tag is Aps400Network.ConfigurationAsyncEventArgs)
                                    {
                                        Aps400Network.ConfigurationAsyncEventArgs configurationAsyncEventArgs = (Aps400Network.ConfigurationAsyncEventArgs)ms.Tag;
                                        foreach (ApsCommon.ConfigurationByte cb in configurationAsyncEventArgs.Configuration.ConfigurationBytes)
                                            if (cb.Index == ms.RxData[0])
                                            {
                                                cb.Value = ms.RxData[1];
                                                break;
                                            }
                                        if (configurationAsyncEventArgs.Configuration.Read)
                                            OnConfigurationRead(configurationAsyncEventArgs);
                                    }
                                }
                            }
                            break;
                        // Reply bytes 0 to 2 fill firmware bytes 0 to 2. With 6 or more bytes,
                        // reply bytes 4 and 5 fill firmware bytes 3 and 4 and reply byte 3 is not
                        // used; shorter replies set those two to 0.
                        case Aps400Network.ResponseType.HWInfoRead:
                            if (ms.RxData.Count >= 3)
                            {
                                FirmwareData.ConfigurationBytes[0].Value = ms.RxData[0];
                                FirmwareData.ConfigurationBytes[1].Value = ms.RxData[1];
                                FirmwareData.ConfigurationBytes[2].Value = ms.RxData[2]; ;
                                if (ms.RxData.Count >= 6)
                                {
                                    FirmwareData.ConfigurationBytes[3].Value = ms.RxData[4];
                                    FirmwareData.ConfigurationBytes[4].Value = ms.RxData[5];
                                }
                                else
                                {
                                    FirmwareData.ConfigurationBytes[3].Value = 0;
                                    FirmwareData.ConfigurationBytes[4].Value = 0;
                                }
                                // This runs after the firmware bytes are stored because
                                // ReadFactoryData picks block or per-byte reading from the version
                                // just received.
                                ReadFactoryData();
                                LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Firmware data read: {1}", Address.ToString("00"), FirmwareData));
                            }
                            break;
                        case Aps400Network.ResponseType.Tunel:
                            // Tunnel replies carry their subtype in byte 0. Unknown subtypes are
                            // logged with the first sent data byte and the raw reply bytes.
                            if (Enum.IsDefined(typeof(Aps400Network.TunelResponseType), ms.RxData[0]))
                            {
                                switch ((Aps400Network.TunelResponseType)ms.RxData[0])
                                {
                                    case Aps400Network.TunelResponseType.ConfigurationByteWritten:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.ConfigurationByteRejected:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.FirmwareVersionRead:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.ConfigurationByteRead:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.ConfigurationBytesRead_00To31:
                                        // Reply byte i holds factory byte index i - 1, so reply
                                        // byte 1 is index 0. Reply bytes with no matching
                                        // FactoryData index are ignored. This path raises
                                        // DeviceInformationRead on every such reply, without
                                        // checking the handled flag.
                                        for (int i = 1; i < ms.RxData.Count; i++)
                                        {
                                            bool read = false;
                                            if (!read)
                                            {
                                                for (int j = 0; j < FactoryData.ConfigurationBytes.Length; j++)
                                                {
                                                    if (FactoryData.ConfigurationBytes[j].Index == (byte)(i - 1))
                                                    {
                                                        read = true;
                                                        FactoryData.ConfigurationBytes[j].Value = ms.RxData[i];
                                                    }
                                                    if (read)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        _deviceInformationReadHandled = true;
                                        LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Device information read {1}.", Address.ToString("00"), this));
                                        OnDeviceInformationRead();
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not fully implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.ConfigurationBytesRead_32To63:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.ConfigurationBytesRead_64To95:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.ConfigurationBytesRead_96To127:
                                        LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Not implemented tunel response {1} received.", Address.ToString("00"), (Aps400Network.TunelResponseType)ms.RxData[0]));
                                        break;
                                    case Aps400Network.TunelResponseType.FileTransfer:
                                        // The subtype byte is stripped and the rest is handed to
                                        // the head transaction, whose status and block counter it
                                        // drives. With no transaction, the reply is ignored.
                                        if (_transactions.Count > 0)
                                        {
                                            byte[] data = new byte[ms.RxData.Count - 1];
                                            ms.RxData.CopyTo(1, data, 0, data.Length);
                                            _transactions[0].SetResponse(data);
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Unknown tunel response  (Rx = 0x" + ms.RxData[0].ToString("X2") + ", Tx = 0x" + ms.TxData[0].ToString("X2") + ", " + BitConverter.ToString(ms.RxBytes.ToArray(), 1) + ").");
                            }
                            break;
                        default:
                            LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Unknown response 0x" + ms.RxType.ToString("X2") + ".");
                            break;
                    }
                }
                else
                {
                    LogFile.AddWarning(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Unknown response  (Rx = 0x" + ms.RxType.ToString("X2") + ", Tx = 0x" + ms.TxType.ToString("X2") + ", " + BitConverter.ToString(ms.RxBytes.ToArray()) + ").");
                }
                // Base handling runs after the reply is decoded, and only if nothing above threw.
                base.SetResponse(masterSlave);
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Failure path for file-transfer requests; only a transaction in Data status is touched.
        /// CurrentBlock is stepped back by one, and the block at the new index gets another try
        /// while its Attempt is under 5. Otherwise the transaction is canceled, and GetRequest
        /// reports that on its next call.
        /// </summary>
        private void ProcessFileTransactionTimeoutOrError(MasterSlave ms)
        {
            try
            {
                ApsCommon.FileTransaction fileTransaction = (ApsCommon.FileTransaction)ms.Tag;
                if (fileTransaction.Status == ApsCommon.FileTransactionStatus.Data)
                {
                    // Example: a failure with CurrentBlock at 8 moves it to 7 and raises block 7's
                    // Attempt, say from 2 to 3. A block already at 5 cancels the transaction
                    // instead.
                    _transactions[0].CurrentBlock--;
                    if (_transactions[0].DataBlocks[(int)_transactions[0].CurrentBlock].Attempt < MAX_REQUEST_ATTEMPTS)
                    {
                        _transactions[0].DataBlocks[(int)_transactions[0].CurrentBlock].Attempt++;
                        LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Transaction block {1} repeat, attempt = {2}.", Address.ToString("00"), _transactions[0].CurrentBlock, _transactions[0].DataBlocks[(int)_transactions[0].CurrentBlock].Attempt));
                    }
                    else
                    {
                        LogFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Transaction block {1} max. attemts ({2}) reached, transaction canceled.", Address.ToString("00"), _transactions[0].CurrentBlock, MAX_REQUEST_ATTEMPTS));
                        _transactions[0].Cancel();
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// For repeatable types, a fresh copy of the request with Attempt one higher and the same
        /// Tag goes to the front of the queue, so it is sent next. A request already at Attempt 5
        /// is dropped and logged. Keeping the Tag lets a retried ReadAsync byte still complete its
        /// read.
        /// </summary>
        private void ProcessRequestTimeoutOrError(MasterSlaveApsBus ms)
        {
            try
            {
                if (RepeatRequestWhenResponseFailed(ms.TxType))
                {
                    if (ms.Attempt < MAX_REQUEST_ATTEMPTS)
                    {
                        MasterSlaveApsBus masterSlave = new MasterSlaveApsBus(this, Address, ms.TxType, ms.TxData);
                        masterSlave.Attempt = ms.Attempt + 1;
                        masterSlave.Tag = ms.Tag;
                        InsertRequest(masterSlave);
                    }
                    else
                    {
                        // The log names byte 1 of the sent bytes when at least two exist;
                        // otherwise it says unknown.
                        if (ms.TxBytes == null)
                        {
                            LogFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("{0}: Request (unknown) max. attemts ({1}) reached, request removed.", Address.ToString("00"), MAX_REQUEST_ATTEMPTS));
                        }
                        else
                        {
                            if (ms.TxBytes.Count > 1)
                            {
                                LogFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("{0}: Request 0x{1} max. attemts ({2}) reached, request removed.", Address.ToString("00"), ms.TxBytes[1].ToString("X2"), MAX_REQUEST_ATTEMPTS));
                            }
                            else
                            {
                                LogFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("{0}: Request (unknown) max. attemts ({1}) reached, request removed.", Address.ToString("00"), MAX_REQUEST_ATTEMPTS));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Failure bookkeeping for a timed-out request: the timeout goes back to 200 ms and
        /// FailedCount goes up, which zeroes SuccessfulCount and, past 5, sets Online to false.
        /// </summary>
        internal override void CommunicationTimedOut(MasterSlave masterSlave)
        {
            try
            {
                LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: timed out ({1})", Address.ToString("00"), ((MasterSlaveApsBus)masterSlave).TxType));
                FloatingTimeout = MAX_RESPONSE_TIMEOUT_MILLISECONDS;
                FailedCount++;
                MasterSlaveApsBus ms = (MasterSlaveApsBus)masterSlave;
                // A failed WriteSync request releases its caller at once and skips the long pause.
                // Since the code continues below, a repeatable sync request is also requeued as a
                // normal request.
                if (_syncMasterSlave == masterSlave)
                {
                    _syncMasterSlave = null;
                }
                else if (FailedCount >= MAX_REQUEST_ATTEMPTS)
                {
                    // Example: the fifth consecutive failure sets the next poll 15 s ahead. If the
                    // poll after the pause also fails, the count reaches 6 and the device goes
                    // offline.
                    _nextRequest = DateTime.UtcNow.AddSeconds(SKIP_REQUESTS_AFTER_MAX_ATTEMPTS);
                }
                // File-transfer failures change the head transaction's block counters. Everything
                // else goes through the per-request retry rules.
                if (masterSlave.Tag is ApsCommon.FileTransaction)
                {
                    ProcessFileTransactionTimeoutOrError(masterSlave);
                }
                else
                {
                    ProcessRequestTimeoutOrError((MasterSlaveApsBus)masterSlave);
                }
                // Base handling runs last, after any retry has been queued.
                base.CommunicationTimedOut(masterSlave);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same steps as CommunicationTimedOut for a request reported as an error. Both paths share
        /// the counters, the pause and the retry helpers.
        /// </summary>
        internal override void CommunicationError(MasterSlave masterSlave)
        {
            try
            {
                LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: error ({1})", Address.ToString("00"), ((MasterSlaveApsBus)masterSlave).TxType));
                FloatingTimeout = MAX_RESPONSE_TIMEOUT_MILLISECONDS;
                FailedCount++;
                MasterSlaveApsBus ms = (MasterSlaveApsBus)masterSlave;
                if (_syncMasterSlave == masterSlave)
                {
                    _syncMasterSlave = null;
                }
                else if (FailedCount >= MAX_REQUEST_ATTEMPTS)
                {
                    _nextRequest = DateTime.UtcNow.AddSeconds(SKIP_REQUESTS_AFTER_MAX_ATTEMPTS);
                }
                if (masterSlave.Tag is ApsCommon.FileTransaction)
                {
                    ProcessFileTransactionTimeoutOrError(masterSlave);
                }
                else
                {
                    ProcessRequestTimeoutOrError((MasterSlaveApsBus)masterSlave);
                }
                base.CommunicationError(masterSlave);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Raises the "Connected" event
        /// </summary>
        protected void OnConnected()
        {
            // Each event raiser below logs and invokes its event inside try, so an exception from
            // a subscriber is logged and never reaches the property setter or polling call that
            // triggered it.
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Connected");
                Connected?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "Disconnected" event
        /// </summary>
        protected void OnDisconnected()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Disconnected");
                Disconnected?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "Input1On" event
        /// </summary>
        protected void OnInput1On()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Input 1 On");
                Input1On?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "Input1Off" event
        /// </summary>
        protected void OnInput1Off()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Input 1 Off");
                Input1Off?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "Input2On" event
        /// </summary>
        protected void OnInput2On()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Input 2 On");
                Input2On?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "Input2Off" event
        /// </summary>
        protected void OnInput2Off()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Input 2 Off");
                Input2Off?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "TamperOn" event
        /// </summary>
        protected void OnTamperOn()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Tamper On");
                TamperOn?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "TamperOff" event
        /// </summary>
        protected void OnTamperOff()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Tamper Off");
                TamperOff?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "IdRead" event
        /// </summary>
        /// <param name="idRead">Id read</param>
        protected void OnIdRead(Aps400Network.IdReadEventArgs idRead)
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                // Card reads are logged at information level, while input and output changes are
                // logged at debug level.
                LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Id read: {1}", Address.ToString("00"), idRead));
                IdRead?.Invoke(this, idRead);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises the "CommunicationStatusChanged" status
        /// </summary>
        protected override void OnCommunicationStatusChanged()
        {
            // Logs the new CommunicationStatus before the base class raises the event.
            LogFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Communication status changed: {1}", Address.ToString("00"), CommunicationStatus));
            base.OnCommunicationStatusChanged();
        }
        /// <summary>
        /// Raises "Output1On" event
        /// </summary>
        protected void OnOutput1On()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Output 1 On");
                Output1On?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises "Output1Off" event
        /// </summary>
        protected void OnOutput1Off()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Output 1 Off");
                Output1Off?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises "Output2On" event
        /// </summary>
        protected void OnOutput2On()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Output 2 On");
                Output2On?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises "Output2Off" event
        /// </summary>
        protected void OnOutput2Off()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Output 2 Off");
                Output2Off?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises "BeepOn" event
        /// </summary>
        protected void OnBeepOn()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Beep On");
                BeepOn?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Raises "BeepOff" event
        /// </summary>
        protected void OnBeepOff()
        {
            System.Reflection.MethodBase methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
            try
            {
                LogFile.AddDebug(methodInfo, "#" + Address.ToString("00") + ": Beep Off");
                BeepOff?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(methodInfo, e);
            }
        }
        /// <summary>
        /// Send command to device
        /// </summary>
        /// <param name="command"></param>
        public void SendCommand(Aps400Network.Aps400NetworkDeviceCommand command)
        {
            try
            {
                // The default enum value is ignored. Reset commands put the value into the high
                // nibble as (value << 4) & 0xF0, so a value of 3 becomes 0x30 and only its low
                // four bits survive. Any other command throws NotSupportedException, which is
                // caught and logged here, so the caller sees no exception.
                switch (command)
                {
                    case default(Aps400Network.Aps400NetworkDeviceCommand):
                        break;
                    case Aps400Network.Aps400NetworkDeviceCommand.ResetReader1:
                    case Aps400Network.Aps400NetworkDeviceCommand.ResetReader2:
                    case Aps400Network.Aps400NetworkDeviceCommand.ResetReader3:
                    case Aps400Network.Aps400NetworkDeviceCommand.ResetReader4:
                    case Aps400Network.Aps400NetworkDeviceCommand.ResetReader5:
                    case Aps400Network.Aps400NetworkDeviceCommand.ResetReader6:

                        // The byte waits in _commands and goes out as the first data byte of a
                        // later status poll, one command per poll.
                        _commands.Enqueue((byte)((((byte)command) << 4)& 0xF0));
                        break;
                    default:
                        throw new NotSupportedException(string.Format("Command {0} is not implemented.", command));
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Raises the "DeviceInformationRead" event
        /// </summary>
        protected void OnDeviceInformationRead()
        {
            try
            {
                DeviceInformationRead?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Completion is handed to the arguments object, which receives this device.
        /// </summary>
        void OnConfigurationRead(Aps400Network.ConfigurationAsyncEventArgs e)
        {
            e.Completed(this);
        }
        /// <summary>
        /// Async read single configuration byte
        /// </summary>
        /// <param name="e"></param>
        public void ReadAsync(Aps400Network.ConfigurationAsyncEventArgs e)
        {
            try
            {
                // Each byte the firmware version supports is marked unread and requested, with e
                // in the Tag; unsupported bytes are marked read at once. Completion is signalled
                // only from SetResponse when a reply finds the configuration read, so a
                // configuration with no supported byte queues nothing and is not completed from
                // here.
                _configurationAsyncEventArgs = e;
                lock (_requests)
                {
                    foreach (ApsCommon.ConfigurationByte cb in e.Configuration.ConfigurationBytes)
                    {
                        if (cb.AvailableInVersion(FirmwareData.FirmwareVersionMajor, FirmwareData.FirmwareVersionMinor))
                        {
                            cb.Read = false;
                            MasterSlaveApsBus ms = new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.CfgByteRead, new List<byte>() { { cb.Index } });
                            ms.Tag = e;
                            AddRequest(ms);
                        }
                        else
                        {
                            cb.Read = true;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Write device configuration
        /// </summary>
        /// <param name="configuration">Device configuration</param>
        public void Write(Aps400Network.Configuration configuration)
        {
            try
            {
                // Bytes are only queued here. Each becomes a CfgByteWrite with data [index,
                // value], sent in order once standard communication runs and repeated while its
                // Attempt is under 5. Bytes the firmware version lacks are skipped and logged.
                lock (_requests)
                {
                    foreach (ApsCommon.ConfigurationByte cb in configuration.ConfigurationBytes)
                    {
                        if (cb.AvailableInVersion(FirmwareData.FirmwareVersionMajor, FirmwareData.FirmwareVersionMinor))
                        {
                            AddRequest(new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.CfgByteWrite, new List<byte>() { { cb.Index }, { cb.Value } }));
                            Debug.WriteLine(string.Format("#{0}: Configuration byte[{1}].Value = 0x{2} written.", Address.ToString("00"), cb.Index, cb.Value.ToString("X2")));
                        }
                        else
                        {
                            LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Configuration byte [{1}] bypassed.", Address.ToString("00"), cb.Index));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Write device configuration
        /// </summary>
        /// <param name="configurationBytes">List of configuration bytes to write</param>
        public void Write(List<ApsCommon.ConfigurationByte> configurationBytes)
        {
            try
            {
                // Same queuing as the Configuration overload, for any list of bytes. One lock
                // covers the whole list, so the writes stay together in the queue.
                lock (_requests)
                {
                    foreach (ApsCommon.ConfigurationByte cb in configurationBytes)
                    {
                        if (cb.AvailableInVersion(FirmwareData.FirmwareVersionMajor, FirmwareData.FirmwareVersionMinor))
                        {
                            AddRequest(new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.CfgByteWrite, new List<byte>() { { cb.Index }, { cb.Value } }));
                            Debug.WriteLine(string.Format("#{0}: Configuration byte[{1}].Value = 0x{2} written.", Address.ToString("00"), cb.Index, cb.Value.ToString("X2")));
                        }
                        else
                        {
                            LogFile.AddDebug(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("#{0}: Configuration byte [{1}] bypassed.", Address.ToString("00"), cb.Index));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Write Software/Firmware File
        /// </summary>
        /// <param name="e">TFFW file container</param>
        public void WriteAsync(ApsCommon.WriteTfFwFileAsyncEventArgs e)
        {
            try
            {
                // The arguments get this device, and their completion is routed to
                // WriteTfFwFileAsync_AsyncCompleted. A firmware part becomes a file transaction;
                // otherwise the arguments object performs the card and configuration writes
                // itself.
                LogFile.AddTrace(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Write TFFW async");
                e.Device = this;
                e.AsyncCompleted += WriteTfFwFileAsync_AsyncCompleted;
                if (e.WriteFirmwareAsyncEventArgs != null)
                {
                    WriteAsync(e.WriteFirmwareAsyncEventArgs);
                }
                else
                {
                    e.WriteProgrammingCardsAndConfiguration();
                }
            }
            catch
            {
                throw;
            }
        }
        void OnWriteTfFwFileAsyncCompleted(ApsCommon.WriteTfFwFileAsyncEventArgs e)
        {
            try
            {
                WriteTfFwFileAsyncCompleted?.Invoke(this, e);
            }
            catch (Exception x)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), x);
            }
        }
        /// <summary>
        /// Forwards the completion to WriteTfFwFileAsyncCompleted subscribers first, then queues a
        /// firmware-data read. That read refreshes FirmwareData and, through its reply,
        /// FactoryData.
        /// </summary>
        void WriteTfFwFileAsync_AsyncCompleted(object sender, ApsCommon.WriteTfFwFileAsyncEventArgs e)
        {
            try
            {
                LogFile.AddTrace(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Write TFFW async - completed");
                OnWriteTfFwFileAsyncCompleted(e);
                ReadFirmwareData();
            }
            catch (Exception x)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), x);
            }
        }
        /// <summary>
        /// Write firmware
        /// </summary>
        /// <param name="e">Arguments for WriteFirmwareAsync</param>
        internal void WriteAsync(ApsCommon.WriteFirmwareAsyncEventArgs e)
        {
            try
            {
                LogFile.AddTrace(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": Write firmware async");
                lock (_transactions)
                {
                    // Only appends the transaction. GetRequest starts it after any transactions
                    // already waiting, once firmware data is read and standard communication runs.
                    _transactions.Add(e.FileTransaction);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Write programming card or configuration
        /// </summary>
        /// <param name="configurationCommand">Configration command object</param>
        internal void WriteFactoryConfigurationCommand(ApsCommon.ConfigurationCommand configurationCommand)
        {
            try
            {
                // Builds a tunnel request whose data is 2 followed by the command bytes, e.g.
                // command bytes 0x10 0x20 give data 2, 0x10, 0x20. It is queued and repeated like
                // other tunnel requests.
                lock (_requests)
                {
                    LogFile.AddTrace(System.Reflection.MethodBase.GetCurrentMethod(), "#" + Address.ToString("00") + ": WriteFactoryConfigurationCommand - " + configurationCommand.Description);
                    List<byte> data = new List<byte>();
                    data.Add(FACTORY_CONFIGURATION_COMMAND_TUNEL_REQUEST);
                    data.AddRange(configurationCommand.CommandData);
                    AddRequest(new MasterSlaveApsBus(this, Address, (byte)Aps400Network.RequestType.Tunel, data));
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Convert class to string
        /// </summary>
        /// <returns>String that represents the object</returns>
        public override string ToString()
        {
            try
            {
                // Old devices get a fixed text, since this class never reads their factory or
                // firmware data. Otherwise the full details need both data sets.
                if (IsOldDevice)
                    return "#" + Address.ToString("00") + ": Old device (firmware version less than 2.70)";
                if (FactoryData.Read && FirmwareData.Read)
                    return "#" + Address.ToString("00") + ": " + Aps400Network.DeviceInformation.GetDeviceName(FactoryData, FirmwareData) + ", SN = " + FactoryData.SerialNumber + ", FW = " + FirmwareData.FirmwareVersionString + ", Licenses = " + FactoryData.LicenseInfo + ", Production date = " + FactoryData.ProductionDateAsString;
                return "#" + Address.ToString("00") + ": ?";
            }
            catch
            {
                throw;
            }
        }
        private void OnFirmwareProgress(int progress)
        {
            try
            {
                // Called from GetRequest while the _transactions lock is held, so subscribers run
                // inside that lock.
                FirmwareUploadProgressChanged?.Invoke(this, new ProgressEventArgs(progress, EXPLORE_REQUEST_TIMEOUT_MILLISECONDS));
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Creates a slave message, sends it to slave and waits until the response is received
        /// </summary>
        /// <param name="txType">Variable that specifies the transmitted message type</param>
        /// <param name="txData">Variable that specifies the transmitted data</param>
        /// <returns>Instance of the MasterSlaveApsBus class that contains the response</returns>
        public MasterSlaveApsBus WriteSync(byte txType, List<byte> txData)
        {
            // Blocks the calling thread. The request is parked in _syncMasterSlave and
            // OnEnforceRequest is called; the loop then sleeps 1 ms at a time until SetResponse,
            // CommunicationTimedOut or CommunicationError clears the field. The returned object is
            // the one sent and holds its reply; null comes back only after an exception.
            try
            {
                MasterSlaveApsBus msa = new MasterSlaveApsBus(this, Address, txType, txData);
                // Type 250 holds the request back for 7 s, and any other type waits the 5 ms
                // minimum. Both overwrite the throttle, so the request can go out only once that
                // time passes.
                if (txType == SYNC_LONG_DELAY_REQUEST_TYPE)
                    _nextRequest = DateTime.UtcNow.AddMilliseconds(NEXT_REQUEST_AFTER_FIRMWARE_UPLOAD_DELAY_MILLISECONDS);
                else
                    _nextRequest = DateTime.UtcNow.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES);
                _syncMasterSlave = msa;
                OnEnforceRequest();
                // The loop has no limit of its own. It ends only when one of the three handlers
                // receives this request.
                while (_syncMasterSlave != null)
                {
                    Thread.Sleep(1);
                }
                return msa;
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                return null;
            }
        }
        /// <summary>
        /// Raises the "StatusChanged" event
        /// </summary>
        protected void OnStatusChanged()
        {
            try
            {
                // Raised by the output setters, and by status replies whose raw input byte
                // changed.
                StatusChanged?.Invoke(this, this);
            }
            catch (Exception e)
            {
                LogFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }
    }
}
