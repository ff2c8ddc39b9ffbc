/*
 * Drives one device over a MasterSlave link. Requests are queued as async event args in an
 * application queue and a bootloader queue. The link layer reports each outcome through
 * SetResponse, CommunicationTimedOut or CommunicationError, and ProcessRequest then records the
 * result, dequeues the request and hands the response back to its args. Configuration reads and
 * writes, tests, TFCFG packages and the byte-level commands are each split into per-item requests,
 * and each request's Completed handler forwards the answer to the object that owns it. The
 * firmware type reported in responses decides which calls are accepted and which queue a read
 * uses. The first response in a known session triggers a one-time factory data read, and finished
 * firmware fragments are turned into bootloader progress percentages.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace RALLARIO.SDK
{
    public class ApsDevice : Device
    {
        #region Public & Internal

        #region Constants

        /// <summary>
        /// Number of failed or timed-out attempts after which a request is completed with TimedOut
        /// or Error and removed from its queue. With 5, attempts 1 to 4 are only logged and the
        /// fifth ends the request.
        /// </summary>
        private const int MAX_REQUEST_ATTEMPTS = 5;

        #endregion

        public event EventHandler FactoryDataRead;
        public event EventHandler FirmwareDataRead;
        public event EventHandler FirmwareTypeChanged;
        public event ProgressEventHandler BootloaderProgressChanged;

        #region Static

        /// <summary>
        /// Built lazily on first access to DeviceNames. Keys use the same packing as GetDeviceName,
        /// device type plus subtype times 256. For example, 4216 is type 120 with subtype 16. Some
        /// names are reachable from two different keys.
        /// </summary>
        private static Dictionary<ulong, string> _deviceNames;
        public static Dictionary<ulong, string> DeviceNames
        {
            get
            {
                if (_deviceNames == null)
                {
                    _deviceNames = new Dictionary<ulong, string>();
                    _deviceNames.Add(4216, "WRE 120 BK");
                    _deviceNames.Add(4472, "WRE 120 WH");
                    _deviceNames.Add(4217, "WRE 121K BK");
                    _deviceNames.Add(4473, "WRE 121K WH");
                    _deviceNames.Add(69753, "WRE 121K BK");
                    _deviceNames.Add(70009, "WRE 121K WH");
                    _deviceNames.Add(8373, "REM 181.USB");
                    _deviceNames.Add(8383, "REM 191.USB");
                    _deviceNames.Add(41151, "JA-191T");
                }
                return _deviceNames;
            }
        }
        public static bool RepeatRequestWhenResponseFailed(Command requestType)
        {
            System.Diagnostics.Debug.WriteLine("dodělat");
            return true;
        }

        #endregion

        #region Public

        #region Objects

        /// <summary>
        /// Last received factory data. Null when the FactoryDataRead event not occurred.
        /// </summary>
        public FactoryData FactoryData { get; internal set; } = null;
        /// <summary>
        /// Last received firmware data. Null value mwans that firmware data not readed.
        /// </summary>
        public FirmwareData FirmwareData { get; internal set; } = null;

        #endregion

        /// <summary>
        /// Backing field for FirmwareType. It stays null until a Received_OK response reports a
        /// type, and the write and read methods refuse work while it is null.
        /// </summary>
        private FirmwareType? _firmwareType = null;
        /// <summary>
        /// Last received firmware type. Null value means that the device not yet responded.
        /// </summary>
        public FirmwareType? FirmwareType
        {
            get
            {
                return _firmwareType;
            }
            set
            {
                // The event fires only on an actual change, so repeated responses that carry the
                // same firmware type do not raise FirmwareTypeChanged each time.
                if (_firmwareType != value)
                {
                    _firmwareType = value;

                    OnFirmwareTypeChanged();
                }
            }
        }
        public ApsSecurity.KeyAndIV KeyAndIV { get; set; } = null;

        #region Limited when communication

        /// <summary>
        /// Session id learnt from non-broadcast responses. A response carrying a different session
        /// replaces it, and that response is not processed as an answer.
        /// </summary>
        protected byte _idSession = 0;
        public byte IdSession
        {
            get
            {
                return _idSession;
            }
            set
            {
                _idSession = value;
            }
        }
        /// <summary>
        /// Packet id for the next exchange. It is always set to the id in the latest non-broadcast
        /// response plus one.
        /// </summary>
        protected uint _idPacket = 0;
        public uint IdPacket
        {
            get
            {
                return _idPacket;
            }
            set
            {
                _idPacket = value;
            }
        }
        /// <summary>
        /// Starts at the MasterSlave default and is exposed for the link layer to read and change.
        /// </summary>
        private int _responseTimeout = MasterSlave.RESPONSE_TIMEOUT_MILLISECONDS_DEFAULT;
        public int ResponseTimeout
        {
            get
            {
                return _responseTimeout;
            }
            set
            {
                _responseTimeout = value;
            }
        }

        #endregion

        #endregion

        #region Not public

        /// <summary>
        /// Requests bound for the running application. Each list is also used as its own lock
        /// object, both when adding in SendAsyncApplication or SendAsyncBootloader and when
        /// removing in ProcessRequest.
        /// </summary>
        protected List<AsyncRequestEventArgs> _requestsApplication = new List<AsyncRequestEventArgs>();
        /// <summary>
        /// Requests that must be handled by the bootloader: firmware fragments, and reads made
        /// while the device runs the bootloader. Its remaining count drives the progress
        /// calculation in ProcessRequest.
        /// </summary>
        protected List<AsyncRequestEventArgs> _requestsBootloader = new List<AsyncRequestEventArgs>();

        /// <summary>
        /// Composite requests, such as a whole configuration component, a test or a TFCFG package.
        /// They stay here until their AsyncCompleted event fires ICompleted_Completed, which takes
        /// them out.
        /// </summary>
        protected List<IAsyncEventArgsCompleted> _iAsyncEventArgsCompletedCommands = new List<IAsyncEventArgsCompleted>();

        /// <summary>
        /// Set by the TFCFG write when fragments must be flashed while the application is running,
        /// and by the parameterless JumpToBootloader.
        /// </summary>
        protected bool _jumpToBootloader = false;
        /// <summary>
        /// Number of fragments in the current firmware upload. Zero means no upload is being
        /// tracked, and ProcessRequest then skips the progress calculation.
        /// </summary>
        protected int _firmwareFragmentsCount = 0;
        /// <summary>
        /// Last progress value reported. Starting at 100 means the first computed value below 100
        /// always raises BootloaderProgressChanged.
        /// </summary>
        protected int _lastBootloaderProgress = 100;

        /// <summary>
        /// One-shot flag, so the factory data read is queued only once per device instance, on the
        /// first response in a session already known.
        /// </summary>
        private bool _requestedFactoryData = false;

        /// <summary>
        /// Private components that reads fill in. The public FactoryData and FirmwareData are
        /// separate copies made from these when a read completes.
        /// </summary>
        private FactoryData _factoryData = new FactoryData();
        private FirmwareData _firmwareData = new FirmwareData();

        /// <summary>
        /// A ReadTime command with a fixed five-byte payload. Derived types can replace it.
        /// </summary>
        protected CommandData PollingCommandData { get; set; } = new CommandData(Command.ReadTime, 0, new byte[] { 0x00, 0x01, 0x00, 0x00, 0x00 }.ToList());

        #region Overrided

        /// <summary>
        /// Counts requests in both queues, so a firmware upload's fragments and ordinary
        /// application requests add up here.
        /// </summary>
        public override int PendingRequestsCount
        {
            get
            {
                return _requestsApplication.Count + _requestsBootloader.Count;
            }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Subscribes to the private components so that a finished read turns into the snapshot
        /// copy and the public event.
        /// </summary>
        public ApsDevice(LogFile logFile)
            : base(logFile)
        {
            _factoryData.CommunicationCompleted += _factoryData_Completed;
            _firmwareData.CommunicationCompleted += _firmwareData_Completed;
        }
        private void _firmwareData_Completed(object sender, ICommunicationCompleted completed)
        {
            OnFirmwareDataRead();
        }
        private void _factoryData_Completed(object sender, ICommunicationCompleted completed)
        {
            OnFactoryDataRead();
        }

        #region Communication methods

        /// <summary>
        /// Asynchronně přečte továrně nastavené data.
        /// </summary>
        /// <param name="e"></param>
        private void ReadFactoryDataAsync(ConfigurationComponentAsyncEventArgs e)
        {
            try
            {
                e.ConfigurationComponent = _factoryData;
                ReadAsync(e, true);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Entry point for every answer the link layer receives. Any answer marks the device online
        /// and clears the skip counter set after timeouts. A Received_OK answer updates
        /// FirmwareType, then translates the response status and error code into a RequestResult
        /// for ProcessRequest. Other statuses are treated as invalid requests or routed through
        /// CommunicationError, which counts attempts. The base handler always runs last, and
        /// exceptions are logged instead of being thrown back to the link layer.
        /// </summary>
        internal override void SetResponse(MasterSlave masterSlave)
        {
            try
            {
                Online = true;

                if (SkipRequestsAfterTimedOut > 0)
                {
                    SkipRequestsAfterTimedOut = 0;
                }

                if (masterSlave.Status == MasterSlaveStatus.Received_OK)
                {
                    // Updated before any dispatch, so handlers of FirmwareTypeChanged already see
                    // the new type before the request's own completion runs.
                    FirmwareType = ((MasterSlaveAps)masterSlave).Response.FirmwareType;

                    // Broadcast answers skip the session and packet bookkeeping below, since they
                    // are not tied to the device's session.
                    if (((MasterSlaveAps)masterSlave).Request is ApsPacketBroadcast) // Broadcast
                    {
                        switch (((MasterSlaveAps)masterSlave).Response.ResponseStatus)
                        {
                            // InvalidRequest takes priority over the error code, which is only
                            // inspected for the other statuses.
                            case ResponseStatus.InvalidRequest:

                                ProcessRequest(masterSlave, RequestResult.InvalidRequest);

                                break;

                            default:

                                switch (((MasterSlaveAps)masterSlave).Response.Data.Data.ResponseErrorCode)
                                {
                                    // In the broadcast path a busy device ends the request as
                                    // Error. The session path below uses Busy, which keeps the
                                    // request queued.
                                    case ResponseErrorCode.ERR_BUSY:

                                        {
                                            LogFile.AddDebug(MethodBase.GetCurrentMethod(), GetType().Name + " - dodělat BusyCounter");

                                            ProcessRequest(masterSlave, RequestResult.Error);
                                        }
                                        break;

                                    case ResponseErrorCode.NAK:
                                        {
                                            ProcessRequest(masterSlave, RequestResult.CommandNAK);
                                        }
                                        break;

                                    case ResponseErrorCode.ERR_FORMAT:

                                        ProcessRequest(masterSlave, RequestResult.InvalidCommandFormat);

                                        break;

                                    case ResponseErrorCode.ERR_FORBIDDEN:

                                        ProcessRequest(masterSlave, RequestResult.CommandForbidden);

                                        break;

                                    case ResponseErrorCode.ACK:

                                        ProcessRequest(masterSlave, RequestResult.Success);

                                        break;

                                    default:

                                        ProcessRequest(masterSlave, RequestResult.Unknown);
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // When the session changes, only the ids are adopted. ProcessRequest is
                        // not called, so the request stays in its queue without a result and
                        // without a counted attempt.
                        if (IdSession != ((MasterSlaveAps)masterSlave).Response.Data.IdSession)
                        {
                            IdSession = ((MasterSlaveAps)masterSlave).Response.Data.IdSession;
                            IdPacket = ((MasterSlaveAps)masterSlave).Response.Data.IdPacket + 1;
                            LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("New session: {0}:{1}", IdSession, IdPacket));
                        }
                        else
                        {
                            // The packet id is advanced even when the answer later maps to an
                            // error, so the next exchange always continues from the device's
                            // latest packet id.
                            IdPacket = ((MasterSlaveAps)masterSlave).Response.Data.IdPacket + 1;

                            // The first answer in a matching session is where the factory data
                            // read starts. It can only happen after the session id has been learnt
                            // from a previous answer.
                            if (_requestedFactoryData == false)
                            {
                                _requestedFactoryData = true;
                                ReadFactoryDataAsync(new ConfigurationComponentAsyncEventArgs());
                            }

                            switch (((MasterSlaveAps)masterSlave).Response.ResponseStatus)
                            {
                                case ResponseStatus.InvalidRequest:

                                    ProcessRequest(masterSlave, RequestResult.InvalidRequest);

                                    break;

                                default:

                                    switch (((MasterSlaveAps)masterSlave).Response.Data.Data.ResponseErrorCode)
                                    {
                                        // Busy here leaves the request in its queue and its args
                                        // unanswered. ProcessRequest skips both removal and
                                        // SetResponse for Busy.
                                        case ResponseErrorCode.ERR_BUSY:

                                            {
                                                LogFile.AddDebug(MethodBase.GetCurrentMethod(), GetType().Name + " - dodělat BusyCounter");

                                                ProcessRequest(masterSlave, RequestResult.Busy);
                                            }
                                            break;

                                        case ResponseErrorCode.NAK:
                                            {
                                                ProcessRequest(masterSlave, RequestResult.CommandNAK);
                                            }
                                            break;

                                        case ResponseErrorCode.ERR_FORMAT:

                                            ProcessRequest(masterSlave, RequestResult.InvalidCommandFormat);

                                            break;

                                        case ResponseErrorCode.ERR_FORBIDDEN:

                                            ProcessRequest(masterSlave, RequestResult.CommandForbidden);

                                            break;

                                        case ResponseErrorCode.ACK:

                                            ProcessRequest(masterSlave, RequestResult.Success);
                                            break;

                                        default:

                                            ProcessRequest(masterSlave, RequestResult.Unknown);

                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                }
                else if (masterSlave.Status == MasterSlaveStatus.Received_WithoutData)
                {
                    // An answer without data still ends the request when the status is
                    // InvalidRequest. Otherwise it counts as a failed attempt.
                    if (((MasterSlaveAps)masterSlave).Response.ResponseStatus == ResponseStatus.InvalidRequest)
                    {
                        ProcessRequest(masterSlave, RequestResult.InvalidRequest);
                    }
                    else
                    {
                        CommunicationError(masterSlave);
                    }
                }
                else
                {
                    // Covers every remaining link status. Only InvalidRequest ends the request
                    // directly, and everything else goes through the attempt counter.
                    if (((MasterSlaveAps)masterSlave).Response.ResponseStatus == ResponseStatus.InvalidRequest)
                    {
                        ProcessRequest(masterSlave, RequestResult.InvalidRequest);
                    }
                    else
                    {
                        CommunicationError(masterSlave);
                    }
                }

                base.SetResponse(masterSlave);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Marks the device offline and counts one more attempt on the request's args. Only when
        /// the count reaches MAX_REQUEST_ATTEMPTS is the request completed as TimedOut and
        /// dequeued. Below that it stays queued. A request without args is only logged. Unlike
        /// SetResponse, exceptions here propagate to the caller.
        /// </summary>
        internal override void CommunicationTimedOut(MasterSlave masterSlave)
        {
            try
            {
                Online = false;

                if (((MasterSlaveAps)masterSlave).AsyncEventArgs != null)
                {
                    ((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt++;

                    if (((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt >= MAX_REQUEST_ATTEMPTS)
                    {
                        ProcessRequest(masterSlave, RequestResult.TimedOut);

                        LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("Response timed out (attempt = {0}), removed. ", ((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt));
                    }
                    else
                    {
                        LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("Response timed out (attempt = {0}).", ((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt));
                    }
                }
                else
                {
                    LogFile.AddDebug(MethodBase.GetCurrentMethod(), "Response timed out.");
                }

                base.CommunicationTimedOut(masterSlave);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same attempt counting as CommunicationTimedOut, but a request that exhausts its attempts
        /// is completed with RequestResult.Error, and the log includes the link status.
        /// </summary>
        internal override void CommunicationError(MasterSlave masterSlave)
        {
            try
            {
                Online = false;

                if (((MasterSlaveAps)masterSlave).AsyncEventArgs != null)
                {
                    ((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt++;

                    if (((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt >= MAX_REQUEST_ATTEMPTS)
                    {
                        ProcessRequest(masterSlave, RequestResult.Error);

                        LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("Response error (status = \"{0}\", attempt = {1}), removed. ", ((MasterSlaveAps)masterSlave).Status, ((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt));
                    }
                    else
                    {
                        LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("Response error (status = \"{0}\", attempt = {1}).", ((MasterSlaveAps)masterSlave).Status, ((MasterSlaveAps)masterSlave).AsyncEventArgs.Attempt));
                    }
                }
                else
                {
                    LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("Response error (status = \"{0}\").", ((MasterSlaveAps)masterSlave).Status));
                }

                base.CommunicationError(masterSlave);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Records the result on the request's args, removes them from whichever queue holds them,
        /// updates firmware upload progress, and finally delivers the response to the args. Busy is
        /// the exception: the args stay queued and receive no response. Args of null make this a
        /// no-op. Exceptions are logged and swallowed.
        /// </summary>
        private void ProcessRequest(MasterSlave masterSlave, RequestResult requestResult)
        {
            try
            {
                if (((MasterSlaveAps)masterSlave).AsyncEventArgs != null)
                {
                    ((MasterSlaveAps)masterSlave).AsyncEventArgs.RequestResult = requestResult;

                    lock (_requestsApplication)
                    {
                        if (_requestsApplication.Contains(((MasterSlaveAps)masterSlave).AsyncEventArgs))
                        {
                            if (requestResult != RequestResult.Busy)
                            {
                                _requestsApplication.Remove(((MasterSlaveAps)masterSlave).AsyncEventArgs);
                            }
                            else
                            {
                                LogFile.AddTrace(MethodBase.GetCurrentMethod(), "Busy");
                            }
                        }
                    }

                    // Progress is recalculated on every processed request while an upload is
                    // tracked, including application requests, because the check is not limited to
                    // bootloader args.
                    lock (_requestsBootloader)
                    {
                        if (_requestsBootloader.Contains(((MasterSlaveAps)masterSlave).AsyncEventArgs) && requestResult != RequestResult.Busy)
                        {
                            _requestsBootloader.Remove(((MasterSlaveAps)masterSlave).AsyncEventArgs);
                        }

                        if (_firmwareFragmentsCount > 0)
                        {
                            // Integer percentage of fragments no longer queued. For example, 40
                            // fragments with 10 still queued gives 100 * 30 / 40 = 75. Truncation
                            // means 100 is reached only when the bootloader queue is empty.
                            int bootloaderProgress = 100 * (_firmwareFragmentsCount - _requestsBootloader.Count) / _firmwareFragmentsCount;

                            if (_lastBootloaderProgress != bootloaderProgress)
                            {
                                _lastBootloaderProgress = bootloaderProgress;
                                OnBootloaderProgressChanged(new ProgressEventArgs(bootloaderProgress, 100));
                            }

                            // Once the upload reaches 100 the fragment count is cleared, so no
                            // further progress events fire until the next TFCFG write sets a new
                            // count.
                            if (bootloaderProgress == 100)
                            {
                                _firmwareFragmentsCount = 0;
                            }
                        }
                    }

                    // Delivered last, after the queues are updated. Completion handlers therefore
                    // already see PendingRequestsCount without this request.
                    if (requestResult != RequestResult.Busy)
                        ((MasterSlaveAps)masterSlave).AsyncEventArgs.SetResponse(this, ((MasterSlaveAps)masterSlave).Response);
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Adds new data to queue including only bootloader folder.
        /// </summary>
        /// <param name="e">Async data</param>
        public void SendAsyncBootloader(AsyncRequestEventArgs e)
        {
            try
            {
                lock (_requestsBootloader)
                {
                    _requestsBootloader.Add(e);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Adds new data to queue including only application folder.
        /// </summary>
        /// <param name="e">Async data</param>
        public void SendAsyncApplication(AsyncRequestEventArgs e)
        {
            try
            {
                lock (_requestsApplication)
                {
                    _requestsApplication.Add(e);
                }
            }
            catch
            {
                throw;
            }
        }

        #region OpticPair

        /// <summary>
        /// Writes every element of a configuration component as a separate request on the
        /// application queue. Preconditions are checked in order: component not null, at least one
        /// element, firmware type known, and firmware not in the bootloader. A failed check sets
        /// SynchronousError and an error message on the args and returns false without queuing
        /// anything. When every element is skipped for firmware version, nothing is sent but the
        /// call still returns true.
        /// </summary>
        public bool WriteAsync(ConfigurationComponentAsyncEventArgs e)
        {
            try
            {
                if (e.ConfigurationComponent == null)
                {
                    e.ErrorMessage = "ConfigurationComponent is null";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }
                else if (e.ConfigurationComponent.Elements.Count == 0)
                {
                    e.ErrorMessage = "Configuration component has not any elements.";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }
                else if (FirmwareType == null)
                {
                    e.ErrorMessage = "Unknown device firmware type (wait for FactoryDataRead event).";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }
                else if (FirmwareType == SDK.FirmwareType.Bootloader)
                {
                    e.ErrorMessage = "Cannot process request when the device runs in bootloader.";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }

                List<CommandAsyncEventArgs> commands = new List<CommandAsyncEventArgs>();

                // Subscribed before any request is queued, so that the composite args are taken
                // off the tracking list when they complete.
                e.AsyncCompleted += ICompleted_Completed;

                foreach (ConfigurationElement element in e.ConfigurationComponent.Elements)
                {
                    if (e.ConfigurationComponent.CompatibilityFirmwareVersion.ToUInt32() >= element.MinSupportedFirmwareVersion.ToUInt32()) // Přeskakuje ty moduly, které nejsou pod aktuálnm FW
                    {
                        // Reset so a value left from an earlier run is not mistaken for this
                        // request's outcome. The bypassed branch marks skipped elements explicitly
                        // instead.
                        element.RequestResult = RequestResult.Unknown;

                        CommandAsyncEventArgs commandAsyncEventArgs = new CommandAsyncEventArgs();
                        commandAsyncEventArgs.Completed += RequestCompleted;
                        commandAsyncEventArgs.ParentObject = element;
                        commandAsyncEventArgs.Request = new CommandData(element.GetWriteCommandData());

                        commands.Add(commandAsyncEventArgs);
                    }
                    else
                    {
                        element.RequestResult = RequestResult.BypassedLowFwVersion;
                    }
                }

                // Registered before the requests are queued, so the composite is tracked before
                // any of its parts can answer.
                _iAsyncEventArgsCompletedCommands.Add(e);

                foreach (CommandAsyncEventArgs command in commands)
                    SendAsyncApplication(command);

                return true;
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Sends one user-defined test as a single application request whose payload is the test's
        /// TxData. The answer is forwarded to the test object through RequestCompleted. It has the
        /// same firmware-type preconditions as the configuration write, and returns false with
        /// SynchronousError when they fail.
        /// </summary>
        public bool WriteAsync(TestAsyncEventArgs e)
        {
            try
            {
                if (e.Test == null)
                {
                    e.ErrorMessage = "Test is null";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }
                else if (FirmwareType == null)
                {
                    e.ErrorMessage = "Unknown device firmware type (wait for FactoryDataRead event).";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }
                else if (FirmwareType == SDK.FirmwareType.Bootloader)
                {
                    e.ErrorMessage = "Cannot process request when the device runs in bootloader.";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }

                CommandAsyncEventArgs commandAsyncEventArgs = new CommandAsyncEventArgs();

                e.AsyncCompleted += ICompleted_Completed;

                _iAsyncEventArgsCompletedCommands.Add(e);

                commandAsyncEventArgs.Request = new CommandData(Command.UserDefinedTest, 0, e.Test.TxData.ToList());
                commandAsyncEventArgs.Completed += RequestCompleted;
                commandAsyncEventArgs.ParentObject = e.Test;

                SendAsyncApplication(commandAsyncEventArgs);

                return true;
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Public reads are never allowed while the bootloader runs, except for a FactoryData
        /// component, which the private overload lets through.
        /// </summary>
        public bool ReadAsync(ConfigurationComponentAsyncEventArgs e)
        {
            try
            {
                return ReadAsync(e, false);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Queues a read request for each element whose minimum firmware version is met. The
        /// requests go to the bootloader queue when the device runs the bootloader, otherwise to
        /// the application queue. A component that is a FactoryData, or the flag allowInBootloader,
        /// lifts the bootloader restriction. An unknown firmware type is still refused.
        /// </summary>
        private bool ReadAsync(ConfigurationComponentAsyncEventArgs e, bool allowInBootloader)
        {
            try
            {
                if (FirmwareType == null)
                {
                    e.ErrorMessage = "Unknown device firmware type (wait for FactoryDataRead event).";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }
                else if (FirmwareType == SDK.FirmwareType.Bootloader && allowInBootloader == false && e.ConfigurationComponent is FactoryData == false)
                {
                    e.ErrorMessage = "Cannot process request when the device runs in bootloader.";
                    LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                    e.RequestResult = RequestResult.SynchronousError;
                    return false;
                }

                List<CommandAsyncEventArgs> commands = new List<CommandAsyncEventArgs>();

                e.AsyncCompleted += ICompleted_Completed;

                foreach (ConfigurationElement element in e.ConfigurationComponent.Elements)
                {
                    if (e.ConfigurationComponent.CompatibilityFirmwareVersion.ToUInt32() >= element.MinSupportedFirmwareVersion.ToUInt32()) // Přeskakuje ty moduly, které nejsou pod aktuálnm FW
                    {
                        element.RequestResult = RequestResult.Unknown;

                        CommandAsyncEventArgs commandAsyncEventArgs = new CommandAsyncEventArgs();
                        commandAsyncEventArgs.Completed += RequestCompleted;
                        commandAsyncEventArgs.ParentObject = element;
                        commandAsyncEventArgs.Request = new CommandData(element.GetReadCommandData());
                        commands.Add(commandAsyncEventArgs);
                    }
                    else
                    {
                        element.RequestResult = RequestResult.BypassedLowFwVersion;
                    }
                }

                _iAsyncEventArgsCompletedCommands.Add(e);

                if (FirmwareType == SDK.FirmwareType.Bootloader)
                {
                    foreach (CommandAsyncEventArgs command in commands)
                    {
                        SendAsyncBootloader(command);
                    }
                }
                else
                {
                    foreach (CommandAsyncEventArgs command in commands)
                    {
                        SendAsyncApplication(command);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region HUB RFID

        /// <summary>
        /// Queues a TFCFG package. Firmware fragments go to the bootloader queue and plain commands
        /// to the application queue. When fragments are present, pending bootloader requests are
        /// dropped and the fragment count is reset for progress tracking. If the application is
        /// running, the jump-to-bootloader flag is set. Only an unknown firmware type is rejected,
        /// so this call is accepted in either firmware mode.
        /// </summary>
        public bool WriteAsync(TFCFGAsyncEventArgs e)
        {
            if (FirmwareType == null)
            {
                e.ErrorMessage = "Unknown device firmware type (wait for FactoryDataRead event).";
                LogFile.AddError(MethodBase.GetCurrentMethod(), e.ErrorMessage);
                e.RequestResult = RequestResult.SynchronousError;
                return false;
            }
            else
            {
                LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("TFCFG.Firmware.Count = {0}", e.TFCFG.Firmware?.Count));

                if (e.TFCFG.Firmware != null && e.TFCFG.Firmware.Count > 0)
                {
                    lock (_requestsBootloader)
                    {
                        // Clearing first makes the progress ratio in ProcessRequest count only
                        // this upload's fragments, not leftovers from an earlier one.
                        _requestsBootloader.Clear();
                    }

                    _firmwareFragmentsCount = e.TFCFG.Firmware.Count;

                    if (FirmwareType == SDK.FirmwareType.Application)
                    {
                        LogFile.AddDebug(MethodBase.GetCurrentMethod(), "Jump to bootloader required");

                        _jumpToBootloader = true;
                    }
                }

                e.AsyncCompleted += ICompleted_Completed;

                List<PacketDataAsyncEventArgs> bootloaderCommands = new List<PacketDataAsyncEventArgs>();
                // Firmware is optional, so a package with only commands queues no bootloader work
                // and leaves the upload counters untouched.
                if (e.TFCFG.Firmware != null) foreach (TFCFG.FirmwareFragment firmwareFragment in e.TFCFG.Firmware)
                {
                    PacketDataAsyncEventArgs packetDataAsyncEventArgs = new PacketDataAsyncEventArgs();
                    packetDataAsyncEventArgs.Completed += RequestCompleted;
                    packetDataAsyncEventArgs.ParentObject = firmwareFragment;
                    packetDataAsyncEventArgs.Request = new ApsPacketData(firmwareFragment.Data, PacketDataType.TFCFG);
                    bootloaderCommands.Add(packetDataAsyncEventArgs);
                }

                List<PacketDataAsyncEventArgs> applicationCommands = new List<PacketDataAsyncEventArgs>();

                LogFile.AddDebug(MethodBase.GetCurrentMethod(), string.Format("TFCFG.Commands.Count = {0}", e.TFCFG.Commands.Count));

                // Commands is used without a null check, unlike Firmware.
                foreach (TFCFG.Command command in e.TFCFG.Commands)
                {
                    PacketDataAsyncEventArgs packetDataAsyncEventArgs = new PacketDataAsyncEventArgs();
                    packetDataAsyncEventArgs.Completed += RequestCompleted;
                    packetDataAsyncEventArgs.ParentObject = command;
                    packetDataAsyncEventArgs.Request = new ApsPacketData(command.Data, PacketDataType.TFCFG);
                    applicationCommands.Add(packetDataAsyncEventArgs);
                }

                _iAsyncEventArgsCompletedCommands.Add(e);

                // Fragments are queued before the commands, after the composite args were
                // registered for tracking.
                foreach (PacketDataAsyncEventArgs command in bootloaderCommands)
                    SendAsyncBootloader(command);
                foreach (PacketDataAsyncEventArgs command in applicationCommands)
                    SendAsyncApplication(command);

                return true;
            }
        }

        #endregion

        #region Complex commands

        /// <summary>
        /// Runs once per composite request. It unsubscribes itself and removes the args from the
        /// tracking list, so the handler does not fire again for the same args.
        /// </summary>
        private void ICompleted_Completed(object sender, IAsyncEventArgsCompleted completed)
        {
            completed.AsyncCompleted -= ICompleted_Completed;

            lock (_iAsyncEventArgsCompletedCommands)
            {
                if (_iAsyncEventArgsCompletedCommands.Contains(completed))
                    _iAsyncEventArgsCompletedCommands.Remove(completed);
            }
        }

        /// <summary>
        /// Completion handler for every per-item request built here. It unsubscribes so it runs
        /// once, then passes the response and result to the owning element, test, fragment or
        /// command. Args without a parent are ignored, and handler exceptions are logged.
        /// </summary>
        private void RequestCompleted(object sender, AsyncRequestEventArgs e)
        {
            try
            {
                e.Completed -= RequestCompleted;

                if (e.ParentObject != null)
                {
                    e.ParentObject.SetResponse(this, e.Response, e.RequestResult);
                }
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        #region WRE-121K

        /// <summary>
        /// The args themselves become the request, with the chosen signal colour appended as the
        /// last payload byte, and go on the application queue.
        /// </summary>
        public void OpticTest(OpticTestAsyncEventArgs e)
        {
            e.Request = new CommandData(Command.BootloaderCommands, 0, (new byte[] { 0x80, 0x02, 0x01, (byte)e.OpticSignalColor }).ToList());
            SendAsyncApplication(e);
        }

        /// <summary>
        /// This function is NOT compatible with WRE-120.
        /// </summary>
        /// <param name="e"></param>
        public void Reset(CommandAsyncEventArgs e)
        {
            e.Request = new CommandData(Command.BootloaderCommands, 0, (new byte[] { 0x03 }).ToList());
            SendAsyncApplication(e);
        }

        /// <summary>
        /// This function is NOT compatible with WRE-120.
        /// </summary>
        /// <param name="e"></param>
        public void JumpToBootloader(CommandAsyncEventArgs e)
        {
            e.Request = new CommandData(Command.BootloaderCommands, 0, (new byte[] { 0x02 }).ToList());
            SendAsyncApplication(e);
        }

        /// <summary>
        /// The divider is passed through unchanged as the last payload byte of the command.
        /// </summary>
        public void SetRFID125kHzFrequency(CommandAsyncEventArgs e, byte divider)
        {
            e.Request = new CommandData(Command.BootloaderCommands, 0, (new byte[] { 0x80, 0x01, 0x02, divider }).ToList());
            SendAsyncApplication(e);
        }
        #endregion

        #endregion

        #region Event Triggers

        /// <summary>
        /// Makes a fresh public FactoryData and copies each element from the private component by
        /// saving it to XML and loading it back by index. This assumes a new FactoryData has the
        /// same elements in the same order, or the indexing fails and the error is only logged. The
        /// copies are marked Success and then FactoryDataRead is raised, so subscribers see the
        /// filled snapshot.
        /// </summary>
        private void OnFactoryDataRead()
        {
            try
            {
                FactoryData = new FactoryData();

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.AppendChild(xmlDocument.CreateElement("DocumentElement"));

                for (int i = 0; i < _factoryData.Elements.Count; i++)
                {
                    XmlNode xmlNode = xmlDocument.DocumentElement.AppendChild(_factoryData.Elements[i].SaveToXml(xmlDocument));
                    FactoryData.Elements[i].LoadFromXml(xmlNode);
                    FactoryData.Elements[i].RequestResult = RequestResult.Success;
                }

                FactoryDataRead?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Same XML copy as the factory data path, but from the private firmware component into a
        /// new public FirmwareData, followed by FirmwareDataRead.
        /// </summary>
        private void OnFirmwareDataRead()
        {
            try
            {
                FirmwareData = new FirmwareData();

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.AppendChild(xmlDocument.CreateElement("DocumentElement"));

                for (int i = 0; i < _firmwareData.Elements.Count; i++)
                {
                    XmlNode xmlNode = xmlDocument.DocumentElement.AppendChild(_firmwareData.Elements[i].SaveToXml(xmlDocument));
                    FirmwareData.Elements[i].LoadFromXml(xmlNode);
                    FirmwareData.Elements[i].RequestResult = RequestResult.Success;
                }

                FirmwareDataRead?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Exceptions thrown by subscribers are logged here, so they never escape through the
        /// FirmwareType setter into SetResponse.
        /// </summary>
        private void OnFirmwareTypeChanged()
        {
            try
            {
                FirmwareTypeChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void OnBootloaderProgressChanged(ProgressEventArgs e)
        {
            try
            {
                BootloaderProgressChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        #endregion

        #region Converters

        /// <summary>
        /// Maps a raw byte to DataType when the value is a defined member. Any other value becomes
        /// DataType.Unknown instead of an undefined enum value.
        /// </summary>
        public static DataType ToDataType(byte value)
        {
            if (Enum.IsDefined(typeof(DataType), (int)value))
                return (DataType)value;
            return DataType.Unknown;
        }
        public static DeviceType ToDeviceType(ushort value)
        {
            if (Enum.IsDefined(typeof(DeviceType), value))
                return (DeviceType)value;
            return DeviceType.Unknown;
        }
        /// <summary>
        /// Reads two bytes little-endian starting at startIndex. For example, bytes 0x78, 0x10 give
        /// 120 + 16 * 256 = 4216. An index past the array end throws.
        /// </summary>
        public static DeviceType ToDeviceType(byte[] value, int startIndex)
        {
            try
            {
                return ToDeviceType((ushort)(value[startIndex] + value[startIndex + 1] * 256));
            }
            catch
            {
                throw;
            }
        }
        public static DeviceSubtype ToDeviceSubtype(int value)
        {
            if (Enum.IsDefined(typeof(DeviceSubtype), value))
                return (DeviceSubtype)value;
            return DeviceSubtype.Unknown;
        }
        /// <summary>
        /// Same little-endian two-byte read as ToDeviceType, widened to int before the enum lookup.
        /// </summary>
        public static DeviceSubtype ToDeviceSubtype(byte[] value, int startIndex)
        {
            try
            {
                return ToDeviceSubtype(value[startIndex] + value[startIndex + 1] * 256);
            }
            catch
            {
                throw;
            }
        }
        public static DeviceDesign ToDeviceDesign(int value)
        {
            if (Enum.IsDefined(typeof(DeviceDesign), value))
                return (DeviceDesign)value;
            return DeviceDesign.Unknown;
        }
        public static DeviceDesign ToDeviceDesign(byte[] value, int startIndex)
        {
            try
            {
                return ToDeviceDesign(value[startIndex] + value[startIndex + 1] * 256);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Packs type and subtype as type + subtype * 256 and looks the result up in DeviceNames.
        /// Type 120 with subtype 16 gives 4216. An unknown combination is shown as the localized
        /// unknown text plus the packed value in eight hex digits, for example 4216 appears as
        /// 0x00001078.
        /// </summary>
        public static string GetDeviceName(ushort deviceType, ushort deviceSubtype)
        {
            ulong number = (ulong)deviceType + (ulong)deviceSubtype * 256;

            if (DeviceNames.ContainsKey(number))
                return DeviceNames[number];
            else
                return GeneralLanguageResources.Unknown + " (0x" + number.ToString("X8") + ")";
        }
        public static string GetDeviceName(DeviceType deviceType, DeviceSubtype deviceSubtype)
        {
            return GetDeviceName((ushort)deviceType, (ushort)deviceSubtype);
        }

        #endregion

        /// <summary>
        /// Only sets the flag. Unlike the CommandAsyncEventArgs overload, it queues no request.
        /// </summary>
        public void JumpToBootloader()
        {
            _jumpToBootloader = true;
        }
    }
}
