/*
 * Assigns a hardware address to a device over a communication line and reports the outcome at most
 * once per run through the caller's AddressSetterAsyncEventArgs. The constructor builds a
 * DeviceManager that holds a broadcast device. SetAddressAsync adds a polling device at the target
 * address and starts the manager. When the line connects, SendBroadcast sends the address with
 * either a serial number or a confirmation id, and errors or timeouts from the polling device
 * resend it at most every 20 seconds. A reply from the target address, a connection failure or
 * Cancel stops the manager, and its Stopped event then raises Completed.
 */
using System;
using System.Reflection;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class AddressSetter
    {
        #region Private Properties

        private LogFile _logFile = null;
        private DeviceManager _manager = null;
        /// <summary>
        /// Arguments of the current run; null until SetAddressAsync stores them, and every handler
        /// below reads them.
        /// </summary>
        private AddressSetterAsyncEventArgs _asyncEventArgs = null;
        /// <summary>
        /// Guards _manager_Stopped so that Completed fires at most once per run; it is reset before
        /// each Start.
        /// </summary>
        private bool _completedHandled = false;
        private ApsDeviceMiniPlusBroadcast _broadcast = null;
        /// <summary>
        /// Device polled at the target address; kept so that the next run can remove it before
        /// adding its own.
        /// </summary>
        private ApsDeviceMiniPlus _pollingDevice = null;
        /// <summary>
        /// Earliest time the error/timeout handler may send another broadcast.
        /// </summary>
        private DateTime _nextSendBroadcast = DateTime.UtcNow;
        #endregion

        #region Constructors

        public AddressSetter(LogFile logFile, CommunicationLine communicationLine)
        {
            try
            {
                _logFile = logFile;
                _manager = new DeviceManager(_logFile, communicationLine);
                _manager.Stopped += new EventHandler(_manager_Stopped);
                _manager.ConnectionFailed += new EventHandler(_manager_ConnectionFailed);
                _manager.CommunicationLine.Connected += new EventHandler(CommunicationLine_Connected);
                _broadcast = new ApsDeviceMiniPlusBroadcast(_logFile);
                // The broadcast device stays in the manager for this object's lifetime; only the
                // polling device is swapped between runs.
                _manager.Devices.Add(_broadcast);
            }
            catch { throw; }
        }

        private void CommunicationLine_Connected(object sender, EventArgs e)
        {
            // Every connect sends the set-address command again. A connect before SetAddressAsync
            // finds _asyncEventArgs null, and SendBroadcast catches and logs that exception.
            SendBroadcast();
        }

        private void SendBroadcast()
        {
            try
            {
                switch (_asyncEventArgs.SetAddressMethod)
                {
                    case SetAddressMethod.ConfirmById:
                        _broadcast.SetHwAddress(_asyncEventArgs.Address, _asyncEventArgs.ConfirmationId);
                        // Only ConfirmById pushes the retry time out here. The error/timeout
                        // handler also sets it before every resend, so resends stay at least 20
                        // seconds apart.
                        _nextSendBroadcast = DateTime.UtcNow.AddSeconds(20);
                        break;
                    case SetAddressMethod.KnownSerialNumber:
                        _broadcast.SetHwAddress(_asyncEventArgs.Address, _asyncEventArgs.SerialNumber);
                        break;
                    default:
                        _logFile.AddError(MethodBase.GetCurrentMethod(), $"Not supported method for setting the hardware address ({_asyncEventArgs.SetAddressMethod}).");
                        // Stopping here leaves Success unchanged and ends the run through
                        // _manager_Stopped.
                        _manager.Stop();
                        break;
                }
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void _manager_ConnectionFailed(object sender, EventArgs e)
        {
            try
            {
                // The caller learns of the failure through Completed once the manager reports
                // Stopped.
                _asyncEventArgs.Success = false;
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _asyncEventArgs.Success = false;
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion

        #region Public Methods

        public void SetAddressAsync(AddressSetterAsyncEventArgs  e)
        {
            try
            {
                _asyncEventArgs = e;
                SetAddressAsync();
            }
            catch { throw; }
        }

        #endregion


        private void SetAddressAsync()
        {
            try
            {
                if (_pollingDevice != null)
                {
                    // Removing the previous run's device keeps repeated calls from polling an old
                    // address alongside the new one.
                    _manager.Devices.Remove(_pollingDevice);
                }
                ApsDeviceMiniPlus device = new ApsDeviceMiniPlus(_logFile, _asyncEventArgs.Address, true);
                _pollingDevice = device;
                device.ResponseError += new Device.DeviceCommunicationEventHandler(Device_ResponseErrorOrTimedOut);
                device.ResponseTimedOut += new Device.DeviceCommunicationEventHandler(Device_ResponseErrorOrTimedOut);
                device.ResponseReceived += new Device.DeviceCommunicationEventHandler(Device_ResponseReceived);
                _manager.Devices.Add(device);
                // Reset before Start so that this run's Stopped event is not swallowed by the
                // previous run's flag.
                _completedHandled = false;
                _manager.Start();
            }
            catch { throw; }
        }

        private void _manager_Stopped(object sender, EventArgs e)
        {
            if (!_completedHandled)
            {
                _completedHandled = true;
                _asyncEventArgs.Completed(this);
            }
        }

        private void Device_ResponseReceived(object sender, Device device, MasterSlave masterSlave)
        {
            try
            {
                // Any reply from the target address is taken as proof that the address was
                // applied.
                _asyncEventArgs.Success = true;
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void Device_ResponseErrorOrTimedOut(object sender, Device device, MasterSlave masterSlave)
        {
            try
            {
                // Throttles resends: errors or timeouts that arrive within 20 seconds of the last
                // broadcast only keep the polling going.
                if(_nextSendBroadcast < DateTime.UtcNow)
                {
                    _nextSendBroadcast = DateTime.UtcNow.AddSeconds(20);
                    SendBroadcast();
                }
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        public void Cancel()
        {
            try
            {
                _logFile.AddInformation(MethodBase.GetCurrentMethod(), string.Empty);
                // Success is left untouched, so a cancelled run completes with false unless a
                // reply already arrived.
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }
    }
}
