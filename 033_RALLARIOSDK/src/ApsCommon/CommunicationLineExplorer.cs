/*
 * Scans a communication line for devices of one supported type by registering a device object for
 * every address, 1 to 32 or 1 to 64, with a DeviceManager and starting it. Each device's response,
 * error and timeout events update that device's entry in Progress: a response marks it Found, a
 * third failure with no response marks it NotFound, and both raise Finished. After each event
 * CheckDevices waits until no entry is Unknown. It then copies the found addresses into the
 * caller's CommunicationLineExplorerAsyncEventArgs, sets Success and stops the manager, and the
 * Stopped handler raises AsyncCompleted. ExploreAsync must run before any handler, since all of
 * them use its arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK.ApsCommon
{
    public class CommunicationLineExplorer
    {
        #region DELEGATES
        public delegate void ExplorerEventHandler(object sender, ExplorerEventArgs e);
        #endregion

        #region DATA MEMBERS

        /// <summary>
        /// Number of failures needed before a silent device is declared NotFound. Attempts counts
        /// responses as well, but a response sets Found at once: timeout, timeout, timeout gives
        /// Attempts 3 and NotFound, while timeout, timeout, response gives Found.
        /// </summary>
        public const int MIN_TEST_ATTEMPTS = 3;

        /// <summary>
        /// Raised with a new ExplorerEventArgs that holds the device address and result, not the
        /// Progress entry itself, so changing it does not touch the entry in Progress.
        /// </summary>
        public event ExplorerEventHandler Finished;
        public enum ExplorerResult
        {
            Unknown,
            Found,
            NotFound
        }
        /// <summary>
        /// Holds one entry per probed device, added as Unknown by ExploreAsync and updated by the
        /// device event handlers; the scan counts as finished only when no entry is Unknown.
        /// </summary>
        public Dictionary<Device, ExplorerEventArgs> Progress { get; } = new Dictionary<Device, ExplorerEventArgs>();

        /// <summary>
        /// Receives the probe devices and is started and stopped by this class; its
        /// ConnectionFailed and Stopped events end the scan.
        /// </summary>
        private DeviceManager _manager = null;
        public Type DeviceType { get; private set; } = null;

        private LogFile _logFile = null;
        /// <summary>
        /// The caller's result object, stored by ExploreAsync; the handlers write Success and
        /// FoundAddresses into it and the Stopped handler reports through it, so it is null until a
        /// scan starts.
        /// </summary>
        private CommunicationLineExplorerAsyncEventArgs _asyncEventArgs = null;
        /// <summary>
        /// Limits AsyncCompleted to one call per scan even if Stopped is raised again; ExploreAsync
        /// clears it.
        /// </summary>
        private bool _completedHandled = false;

        #endregion

        #region CONSTRUCTION
        /// <summary>
        /// Accepts only the two supported device types; any other type throws
        /// NotImplementedException before a DeviceManager is created.
        /// </summary>
        public CommunicationLineExplorer(LogFile logFile, CommunicationLine communicationLine, Type deviceType)
        {
            try
            {
                if (deviceType == typeof(ApsDeviceMiniPlus) || deviceType == typeof(ApsDevice400Network))
                {
                    DeviceType = deviceType;
                }
                else
                {
                    throw new NotImplementedException(string.Format("Communication line explorer for devices of type \"{0}\" is not implemented.", deviceType));
                }

                _logFile = logFile;
                _manager = new DeviceManager(_logFile, communicationLine);
                _manager.ConnectionFailed += _manager_ConnectionFailed;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Registers one device per address and starts the manager without waiting. Results arrive
        /// through Finished for each device and through e.AsyncCompleted once every address is
        /// resolved or the scan stops.
        /// </summary>
        public void ExploreAsync(CommunicationLineExplorerAsyncEventArgs e)
        {
            try
            {
                _asyncEventArgs = e;
                if (DeviceType == typeof(ApsDeviceMiniPlus))
                {
                    // Covers addresses 1 through 32 inclusive; the byte counter stops at 33, well
                    // short of overflow.
                    for (byte deviceAddress = 0x01; deviceAddress <= 32; deviceAddress++)
                    {
                        ApsDeviceMiniPlus device = new ApsDeviceMiniPlus(_logFile, deviceAddress, true);
                        device.ResponseError += Device_ResponseErrorOrTimedOut;
                        device.ResponseTimedOut += Device_ResponseErrorOrTimedOut;
                        device.ResponseReceived += Device_ResponseReceived;
                        _manager.Devices.Add(device);
                        // The entry's HwAddress is the loop address, so each device object maps to
                        // the address it was created with.
                        Progress.Add(device, new ExplorerEventArgs(deviceAddress, ExplorerResult.Unknown));
                    }
                }
                else if (DeviceType == typeof(ApsDevice400Network))
                {
                    for (byte deviceAddress = 0x01; deviceAddress <= 64; deviceAddress++)
                    {
                        ApsDevice400Network device = new ApsDevice400Network(_logFile, deviceAddress, true);
                        device.ResponseError += Device_ResponseErrorOrTimedOut;
                        device.ResponseTimedOut += Device_ResponseErrorOrTimedOut;
                        device.ResponseReceived += Device_ResponseReceived;
                        _manager.Devices.Add(device);
                        Progress.Add(device, new ExplorerEventArgs(deviceAddress, ExplorerResult.Unknown));
                    }
                }
                else
                {
                    throw new NotImplementedException(string.Format("Communication line explorer for devices of type \"{0}\" is not implemented.", DeviceType));
                }

                // The flag is reset and the handler subscribed before Start, so a stop raised
                // during this run reports completion.
                _completedHandled = false;
                _manager.Stopped += _manager_Stopped;
                _manager.Start();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs for every stop, whether CheckDevices finished the scan, the connection failed or
        /// Cancel was called; the caller can tell these apart only through Success.
        /// </summary>
        private void _manager_Stopped(object sender, EventArgs e)
        {
            if (!_completedHandled)
            {
                _completedHandled = true;
                _asyncEventArgs.Completed(this);
            }
        }

        /// <summary>
        /// Dispatches on the device's runtime type rather than on DeviceType. The first response
        /// marks the device Found and raises Finished; later responses only raise Attempts. An
        /// unsupported type throws before CheckDevices runs, and the exception is logged rather
        /// than passed on.
        /// </summary>
        private void Device_ResponseReceived(object sender, Device device, MasterSlave masterSlave)
        {
            try
            {
                if (device is ApsDeviceMiniPlus)
                {
                    Progress[(ApsDeviceMiniPlus)device].Attempts++;
                    // A device already marked NotFound after three failures can still become Found
                    // here, which raises Finished a second time with the new result.
                    if (Progress[(ApsDeviceMiniPlus)device].Result != ExplorerResult.Found)
                    {
                        Progress[(ApsDeviceMiniPlus)device].Result = ExplorerResult.Found;
                        OnFinished((ApsDeviceMiniPlus)device, ExplorerResult.Found);
                    }
                }
                else if (device is ApsDevice400Network)
                {
                    Progress[(ApsDevice400Network)device].Attempts++;
                    if (Progress[(ApsDevice400Network)device].Result != ExplorerResult.Found)
                    {
                        Progress[(ApsDevice400Network)device].Result = ExplorerResult.Found;
                        OnFinished((ApsDevice400Network)device, ExplorerResult.Found);
                    }
                }
                else
                {
                    throw new NotImplementedException(string.Format("Communication line explorer for devices of type \"{0}\" is not implemented.", DeviceType));
                }

                // Each response re-checks whether the whole scan is resolved.
                CheckDevices();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }

        }

        /// <summary>
        /// Dispatches on DeviceType. A failure moves only an Unknown device to NotFound, so a
        /// device that has already answered stays Found.
        /// </summary>
        private void Device_ResponseErrorOrTimedOut(object sender, Device device, MasterSlave masterSlave)
        {
            try
            {
                if (DeviceType == typeof(ApsDeviceMiniPlus))
                {
                    Progress[(ApsDeviceMiniPlus)device].Attempts++;
                    if (Progress[(ApsDeviceMiniPlus)device].Result == ExplorerResult.Unknown && Progress[(ApsDeviceMiniPlus)device].Attempts >= MIN_TEST_ATTEMPTS)
                    {
                        Progress[(ApsDeviceMiniPlus)device].Result = ExplorerResult.NotFound;
                    }
                    // Equality rather than >= limits the NotFound Finished to the attempt that
                    // reaches the limit. Attempts 1 and 2 stay Unknown, attempt 3 sets NotFound
                    // and raises Finished, and attempt 4 and later raise nothing.
                    if (Progress[(ApsDeviceMiniPlus)device].Attempts == MIN_TEST_ATTEMPTS && Progress[(ApsDeviceMiniPlus)device].Result == ExplorerResult.NotFound)
                    {
                        OnFinished((ApsDeviceMiniPlus)device, Progress[(ApsDeviceMiniPlus)device].Result);
                    }
                }
                else if (DeviceType == typeof(ApsDevice400Network))
                {
                    Progress[(ApsDevice400Network)device].Attempts++;
                    if (Progress[(ApsDevice400Network)device].Result == ExplorerResult.Unknown && Progress[(ApsDevice400Network)device].Attempts >= MIN_TEST_ATTEMPTS)
                    {
                        Progress[(ApsDevice400Network)device].Result = ExplorerResult.NotFound;
                    }
                    if (Progress[(ApsDevice400Network)device].Attempts == MIN_TEST_ATTEMPTS && Progress[(ApsDevice400Network)device].Result == ExplorerResult.NotFound)
                    {
                        OnFinished((ApsDevice400Network)device, Progress[(ApsDevice400Network)device].Result);
                    }
                }
                CheckDevices();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Does nothing while any device is Unknown. Once all are resolved, it adds each Found
        /// address to FoundAddresses, skipping addresses already there because this runs again
        /// after every later event, then sets Success and stops the manager.
        /// </summary>
        private void CheckDevices()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            try
            {
                foreach (KeyValuePair<Device, ExplorerEventArgs> keyValuePair in Progress)
                {
                    if (keyValuePair.Value.Result == ExplorerResult.Unknown) return;
                }

                foreach (KeyValuePair<Device, ExplorerEventArgs> keyValuePair in Progress)
                {
                    if (keyValuePair.Value.Result == ExplorerResult.Found)
                    {
                        if (DeviceType == typeof(ApsDeviceMiniPlus))
                        {
                            if (!_asyncEventArgs.FoundAddresses.Contains(((ApsDeviceMiniPlus)keyValuePair.Key).Address)) _asyncEventArgs.FoundAddresses.Add(((ApsDeviceMiniPlus)keyValuePair.Key).Address);
                        }
                        else if (DeviceType == typeof(ApsDevice400Network))
                        {
                            if (!_asyncEventArgs.FoundAddresses.Contains(((ApsDevice400Network)keyValuePair.Key).Address)) _asyncEventArgs.FoundAddresses.Add(((ApsDevice400Network)keyValuePair.Key).Address);
                        }
                        else
                        {
                            _logFile.AddWarning(m, string.Format("Unknown device type ({0}).", keyValuePair.Key));
                        }
                    }
                }

                // Success doubles as a done flag: only the first call that finds the scan resolved
                // while Success is still false stops the manager.
                if (!_asyncEventArgs.Success)
                {
                    _asyncEventArgs.Success = true;
                    _manager.Stop();
                }
            }
            catch (Exception ex)
            {
                // An error while collecting marks the scan as failed; the exception is logged, not
                // rethrown.
                _asyncEventArgs.Success = false;
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// A connection failure ends the scan unsuccessfully; if the manager then raises Stopped,
        /// AsyncCompleted reports Success as false.
        /// </summary>
        private void _manager_ConnectionFailed(object sender, EventArgs e)
        {
            try
            {
                _asyncEventArgs.Success = false;
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _asyncEventArgs.Success = false;
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Logs a trace and raises Finished for the device's address. Any exception, including one
        /// thrown by a subscriber, is logged here, so the calling handler still reaches
        /// CheckDevices. Other device types raise nothing.
        /// </summary>
        protected void OnFinished(Device device, ExplorerResult status)
        {
            try
            {
                if (DeviceType == typeof(ApsDeviceMiniPlus))
                {
                    _logFile.AddTrace(MethodBase.GetCurrentMethod(), string.Format("Device #{0} - {1}", ((ApsDeviceMiniPlus)device).Address, status));
                    Finished?.Invoke(this, new ExplorerEventArgs(((ApsDeviceMiniPlus)device).Address, status));
                }
                else if (DeviceType == typeof(ApsDevice400Network))
                {
                    _logFile.AddTrace(MethodBase.GetCurrentMethod(), string.Format("Device #{0} - {1}", ((ApsDevice400Network)device).Address, status));
                    Finished?.Invoke(this, new ExplorerEventArgs(((ApsDevice400Network)device).Address, status));
                }
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Stops the manager, which ends the scan through the Stopped handler with Success as it
        /// stands, false unless CheckDevices had already finished; errors are logged rather than
        /// thrown.
        /// </summary>
        public void Cancel()
        {
            try
            {

                _logFile.AddTrace(MethodBase.GetCurrentMethod(), string.Empty);
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Serves both as the mutable per-device record in Progress and as the payload of Finished;
        /// Attempts counts every response, error and timeout event for that device.
        /// </summary>
        public class ExplorerEventArgs : EventArgs
        {
            public byte HwAddress { get; } = 0x00;
            public ExplorerResult Result { get; set; } = ExplorerResult.Unknown;
            public int Attempts { get; set; } = 0;

            public ExplorerEventArgs(byte hwAddress, ExplorerResult result)
            {
                HwAddress = hwAddress;
                Result = result;
            }
        }
    }

    /// <summary>
    /// A result holder that the caller owns and passes to ExploreAsync. The caller subscribes to
    /// AsyncCompleted before the scan and can keep its own data in Tag; Success can be set only
    /// inside this assembly.
    /// </summary>
    public class CommunicationLineExplorerAsyncEventArgs
    {
        #region DELEGATES
        public delegate void CommunicationLineExplorerAsyncEventHandler(object sender, CommunicationLineExplorerAsyncEventArgs e);
        public event CommunicationLineExplorerAsyncEventHandler AsyncCompleted;
        #endregion

        #region DATA MEMBERS
        public bool Success { get; internal set; } = false;
        /// <summary>
        /// Filled only once every device is resolved, and each address appears at most once.
        /// </summary>
        public List<byte> FoundAddresses { get; } = new List<byte>();

        public object Tag { get; set; } = null;
        #endregion

        public CommunicationLineExplorerAsyncEventArgs()
        {
        }

        /// <summary>
        /// Called by the explorer's Stopped handler, with the explorer as sender.
        /// </summary>
        public void Completed(CommunicationLineExplorer sender)
        {
            AsyncCompleted?.Invoke(sender, this);
        }
    }
}
