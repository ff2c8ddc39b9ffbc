/*
 * Drives a desktop reader over a point-to-point link, keeping a two-bit LED state and running a
 * background PollingTask that asks the reader for media reads. Decoded IDs are republished through
 * IdMediaRead. The constructor installs a one-byte Polling command as the base class's idle frame,
 * hooks status changes so the LED state is resent whenever the device comes online, and wires the
 * task's event to this class. Start and Stop run and halt the task. The task queues at most one
 * media poll at a time through SendAsyncApplication and waits for its Completed callback before
 * queuing another.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK
{
    public class ApsDeviceSerialDesktopReader : ApsDevicePointToPoint
    {
        /// <summary>
        /// Bit masks within _ledStatus. Both can be set at once, giving 0x03.
        /// </summary>
        public static readonly byte BIT_LED_RED = 0x01;
        public static readonly byte BIT_LED_GREEN = 0x02;

        /// <summary>
        /// Starts with red on; this value is sent to the reader when it next comes online.
        /// </summary>
        private byte _ledStatus = BIT_LED_RED;

        /// <summary>
        /// Its byte value becomes the single data byte of each media poll the task queues.
        /// </summary>
        public PollingRequestType PollingType { get; set; } = PollingRequestType.Blank;
        /// <summary>
        /// Copied onto every media poll; the point-to-point GetRequest reads it as that request's
        /// logging flag.
        /// </summary>
        public Boolean DoNotLogMediaPolling { get; set; } = false;

        public event IdMediaBaseEventHandler IdMediaRead;

        public static readonly int MEDIA_POLLING_INTERVAL_MILLIES_DEFAULT = 150;

        /// <summary>
        /// A negative value stops the task from queuing polls. With 0, a new poll is queued as soon
        /// as the previous one has completed.
        /// </summary>
        public int MediaPollingIntervalMilliseconds { get; set; } = MEDIA_POLLING_INTERVAL_MILLIES_DEFAULT;

        public Boolean LedRed
        {
            get
            {
                return (_ledStatus & BIT_LED_RED) == BIT_LED_RED;
            }
            set
            {
                // Sends only when the value actually changes, so setting the same value again
                // causes no traffic.
                if (LedRed != value)
                {
                    if (value)
                    {
                        _ledStatus |= BIT_LED_RED;

                    }
                    else
                    {
                        // Applying ~ to a byte yields an int (~0x01 is -2), so the cast brings it
                        // back to 0xFE. From 0x03 this leaves 0x02, green only.
                        _ledStatus &= (byte)~BIT_LED_RED;

                    }
                    SetLed();
                }
            }
        }

        public Boolean LedGreen
        {
            get
            {
                return (_ledStatus & BIT_LED_GREEN) == BIT_LED_GREEN;
            }
            set
            {
                if (LedGreen != value)
                {
                    if (value)
                    {
                        _ledStatus |= BIT_LED_GREEN;

                    }
                    else
                    {
                        _ledStatus &= (byte)~BIT_LED_GREEN;

                    }
                    SetLed();
                }
            }
        }

        /// <summary>
        /// Background loop that turns the reader's polling settings into queued Polling commands
        /// and decodes their replies.
        /// </summary>
        public class PollingTask : PersistentTask
        {
            public ApsDeviceSerialDesktopReader Reader { get; } = null;


            public event IdMediaBaseEventHandler IdMediaRead;

            public PollingTask(LogFile logFile, ApsDeviceSerialDesktopReader reader)
                : base(logFile)
            {
                Name = GetType().Name;
                Reader = reader;
            }

            /// <summary>
            /// Cleared when a poll is queued and set again in Request_Completed, so only one media
            /// poll is outstanding at a time.
            /// </summary>
            private Boolean _canSend = true;
            /// <summary>
            /// Set to construction time. The comparison below is strict, so the first poll waits
            /// until the clock has passed this value.
            /// </summary>
            private DateTime _nextMediaPollingRequest = DateTime.UtcNow;

            protected override bool OnWork()
            {
                try
                {
                    if (Reader.MediaPollingIntervalMilliseconds >= 0)
                    {
                        DateTime now = DateTime.UtcNow;

                        // All four must hold: the device is online, application firmware is
                        // running, no poll is outstanding, and the interval has elapsed.
                        if (Reader.CommunicationStatus == CommunicationStatus.Online && (Reader.FirmwareType == RALLARIO.SDK.FirmwareType.Application && _canSend) && now > _nextMediaPollingRequest)
                        {
                            // The next slot counts from when this poll is queued, not from its
                            // completion. With 150 ms, polls are queued at most every 150 ms, and
                            // later when a reply takes longer.
                            _nextMediaPollingRequest = now.AddMilliseconds(Reader.MediaPollingIntervalMilliseconds);


                            CommandAsyncEventArgs asyncMediaRead = new CommandAsyncEventArgs();
                            asyncMediaRead.Request = new CommandData(Command.Polling, 0, new List<Byte>(new Byte[] { (byte)Reader.PollingType }));
                            asyncMediaRead.Completed += Request_Completed;
                            asyncMediaRead.DoNotLogCommunication = Reader.DoNotLogMediaPolling;

                            // Cleared before the send because if Completed were raised during
                            // SendAsyncApplication, clearing the flag afterwards would stop
                            // polling for good.
                            _canSend = false;
                            Reader.SendAsyncApplication(asyncMediaRead);
                        }
                    }

                    return base.OnWork();
                }
                catch (Exception e)
                {
                    LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
                    return true;
                }
            }

            /// <summary>
            /// Decodes a finished media poll. Every failure path throws into the inner catch to be
            /// logged, and the finally reopens polling in all cases.
            /// </summary>
            private void Request_Completed(object sender, AsyncRequestEventArgs e)
            {
                try
                {
                    try
                    {
                        #region ACK
                        // A missing response only prints a marker to the console and is not
                        // treated as an error.
                        if (e.Response == null)
                        {
                            Console.WriteLine("***");
                        }
                        else if (e.Response.ResponseErrorCode == ResponseErrorCode.ACK)
                        {
                            if (e.Response.Command == Command.Polling)
                            {
                                if (e.Response.Data != null)
                                {
                                    if (e.Response.Data.Count > 0)
                                    {
                                        // The first data byte selects the format: 0 means no
                                        // media, 1 and 2 build different event arguments from the
                                        // whole data list, and any other value is logged as an
                                        // unknown polling type.
                                        switch (e.Response.Data[0])
                                        {
                                            case 0: // blank
                                                break;

                                            case 1:
                                                {
                                                    IdMediaAutonomousReaderEventArgs args = new IdMediaAutonomousReaderEventArgs(e.Response.Data);
                                                    // Reads whose media type comes out as Unknown are
                                                    // dropped without raising an event.
                                                    if (args.IdMediaType != IdMediaType.Unknown)
                                                    {
                                                        OnIdMediaRead(args);
                                                    }
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    IdMediaBaseEventArgs args = new IdMediaBaseEventArgs(e.Response.Data);
                                                    if (args.IdMediaType != IdMediaType.Unknown)
                                                    {
                                                        OnIdMediaRead(args);
                                                    }
                                                    break;
                                                }
                                            default:
                                                throw new Exception(String.Format("Unknown polling type (0x{0}).", e.Response.Data[0].ToString("X2")));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception(String.Format("Unexpected data length {0} (request: 0x{1})", e.Response.Data.Count, ((byte)e.Request.Command).ToString("X2")));
                                    }
                                }
                                else
                                {
                                    throw new Exception("Response data is null (request: 0x" + ((byte)e.Request.Command).ToString("X2") + ")");
                                }
                            }
                            else
                            {
                                throw new Exception("Unexpected response 0x" + ((byte)e.Response.Command).ToString("X2") + " (request: 0x" + ((byte)e.Request.Command).ToString("X2") + ")");
                            }
                        }
                        #endregion
                        else
                        {
                            throw new Exception("Response error code " + e.Response.ResponseErrorCode.ToString() + " (request: 0x" + ((byte)e.Request.Command).ToString("X2") + ")");
                        }
                    }
                    catch (Exception exception)
                    {
                        LogFile.AddException(MethodInfo.GetCurrentMethod(), exception);
                    }
                }
                finally
                {
                    _canSend = true;
                }
            }

            /// <summary>
            /// Exceptions thrown by subscribers are logged here rather than reaching
            /// Request_Completed.
            /// </summary>
            protected void OnIdMediaRead(IdMediaBaseEventArgs e)
            {
                try
                {
                    IdMediaRead?.Invoke(this, e);
                }
                catch (Exception exception)
                {
                    LogFile.AddException(MethodInfo.GetCurrentMethod(), exception);
                }
            }
        }

        PollingTask _pollingTask = null;

        public ApsDeviceSerialDesktopReader(LogFile logFile)
            : base
        (logFile)
        {
            // A single zero data byte. The base GetRequest sends this command when neither request
            // list has an entry.
            PollingCommandData = new CommandData(Command.Polling, 0, new List<Byte>(new Byte[1]));

            // Hooked so that an LED state set while offline is delivered once the device is
            // online.
            CommunicationStatusChanged += ApsDeviceSerialDesktopReader_CommunicationStatusChanged;

            _pollingTask = new PollingTask(logFile, this);
            _pollingTask.IdMediaRead += _pollingTask_IdMediaRead;
        }

        /// <summary>
        /// Re-raises the task's reads with the reader, not the task, as the sender.
        /// </summary>
        private void _pollingTask_IdMediaRead(object sender, IdMediaBaseEventArgs e)
        {
            try
            {
                IdMediaRead?.Invoke(this, e);
            }
            catch (Exception exception)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), exception);
            }
        }


        /// <summary>
        /// Runs only when the reader is finalized. Calling Stop halts polling earlier.
        /// </summary>
        ~ApsDeviceSerialDesktopReader()
        {
            _pollingTask.Stop();
            _pollingTask.Dispose();
        }

        public void Start()
        {
            try
            {
                _pollingTask.Start();
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
            }
        }

        public void Stop()
        {
            try
            {
                _pollingTask.Stop();
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
            }
        }


        /// <summary>
        /// Calls SetLed on each status change reported as Online, so the LEDs match _ledStatus
        /// after a reconnect.
        /// </summary>
        private void ApsDeviceSerialDesktopReader_CommunicationStatusChanged(object sender, Device device)
        {
            try
            {
                if (device.CommunicationStatus == CommunicationStatus.Online)
                {
                    SetLed();
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Writes the response data bytes as hex to the debug output; a null response writes
        /// nothing.
        /// </summary>
        private void ea_Completed(object sender, AsyncRequestEventArgs e)
        {
            if (e.Response != null)
                System.Diagnostics.Debug.WriteLine("Command sent, response = 0x" + BitConverter.ToString(((CommandAsyncEventArgs)e).Response.Data.ToArray()));
        }

        private void SetLed()
        {
            try
            {
                // While offline the change is only stored in _ledStatus, and the status handler
                // sends it later.
                if (Online)
                {
                    CommandAsyncEventArgs ea = new CommandAsyncEventArgs();
                    ea.Request = new CommandData(Command.Led, 0, new List<Byte>(new Byte[] { _ledStatus }));
                    ea.Completed += ea_Completed;
                    SendAsyncApplication(ea);
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
            }
        }
    }
}
