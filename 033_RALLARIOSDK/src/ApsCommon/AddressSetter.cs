/*
 * Assigns a new hardware address to a device on a communication line by sending a broadcast
 * command and then waiting for a device to answer at the new address. The constructor picks the
 * broadcast device for the given type and wires the DeviceManager events. SetAddressAsync adds a
 * polled device at the target address and starts the manager, and the broadcast goes out once the
 * line reports it is connected. A response marks success and stops the manager; errors or timeouts
 * resend the broadcast at most every 20 seconds; a connection failure or Cancel also stops it.
 * Whenever the manager stops, the caller's event args are completed once per run.
 */
using System;
using RALLARIO.TFData;

namespace RALLARIO.SDK.ApsCommon
{
	public class AddressSetter
	{
        private LogFile _logFile = null;
        public Type DeviceType { get; private set; } = null;

        private DeviceManager _manager = null;
        private AddressSetterAsyncEventArgs _asyncEventArgs = null;
        /// <summary>
        /// Guards the Stopped handler so AsyncCompleted is raised once per run. Each
        /// SetAddressAsync call resets it, and the stop task's polling loop reads it from another
        /// thread, hence volatile.
        /// </summary>
        private volatile bool _completedHandled = false;
        private Device _broadcast = null;
        /// <summary>
        /// Earliest time at which an error or timeout may trigger another broadcast. It starts at
        /// construction time, so the first error after that resends at once.
        /// </summary>
        private DateTime _nextSendBroadcast = DateTime.UtcNow;
        /// <summary>
        /// Set once a broadcast has gone out in the current run; StopManagerAsync waits on it
        /// before stopping.
        /// </summary>
        private volatile bool _broadcastSent = false;
        /// <summary>
        /// Device polled at the new address; it is kept so its handlers can be detached on the next
        /// run.
        /// </summary>
        private ApsDeviceMiniPlus _device = null;

        public AddressSetter(LogFile logFile, CommunicationLine communicationLine, Type deviceType)
        {
            try
            {
                _logFile = logFile;
                if (deviceType == typeof(ApsDeviceMiniPlus))
                {
                    DeviceType = deviceType;
                    _broadcast = new ApsDeviceMiniPlusBroadcast(_logFile);
                }
                else if (deviceType == typeof(ApsDevice400Network))
                {
                    DeviceType = deviceType;
                    _broadcast = new ApsDevice400Broadcast(_logFile);
                }
                else
                {
                    // Only the two listed device types have a broadcast device; any other type
                    // fails here, before a manager is created.
                    throw new NotImplementedException($"Communication line explorer for devices of type \"{deviceType}\" is not implemented.");
                }

                // manager
                _manager = new DeviceManager(_logFile, communicationLine);
                // Every path that ends a run (response, connection failure, Cancel, unsupported
                // method) goes through Stop, so this handler is where completion is reported.
                _manager.Stopped += _manager_Stopped;
                _manager.ConnectionFailed += _manager_ConnectionFailed;
                _manager.CommunicationLine.Connected += CommunicationLine_Connected;
                // The broadcast device stays in the manager's device list for the life of the
                // setter; only the per-run target device is swapped.
                _manager.Devices.Add(_broadcast);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sending is tied to the connection rather than to SetAddressAsync, so the command goes
        /// out only once the line is open; _asyncEventArgs must already be set when this fires.
        /// </summary>
        private void CommunicationLine_Connected(object sender, EventArgs e)
        {
            SendBroadcast();
        }

        private void SendBroadcast()
        {
            try
            {
                // Each branch casts _broadcast to the type chosen in the constructor, so
                // DeviceType and the broadcast instance always match.
                switch (_asyncEventArgs.SetAddressMethod)
                {
                    case SetAddressMethod.ConfirmById:
                        if (DeviceType == typeof(ApsDeviceMiniPlus))
                        {
                            ((ApsDeviceMiniPlusBroadcast)_broadcast).SetHwAddress(_asyncEventArgs.Address, _asyncEventArgs.ConfirmationId);
                        }
                        else if (DeviceType == typeof(ApsDevice400Network))
                        {
                            ((ApsDevice400Broadcast)_broadcast).SetHwAddress(_asyncEventArgs.Address, _asyncEventArgs.EnableEmergencyFunction, _asyncEventArgs.ConfirmationId);
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                        _broadcastSent = true;
                        // Pushing the next allowed resend 20 s ahead keeps the new device's first
                        // timeouts from resending straight away.
                        _nextSendBroadcast = DateTime.UtcNow.AddSeconds(20);
                        break;
                    case SetAddressMethod.KnownSerialNumber:
                        if (DeviceType == typeof(ApsDeviceMiniPlus))
                        {
                            ((ApsDeviceMiniPlusBroadcast)_broadcast).SetHwAddress(_asyncEventArgs.Address, _asyncEventArgs.SerialNumber);
                        }
                        else if (DeviceType == typeof(ApsDevice400Network))
                        {
                            ((ApsDevice400Broadcast)_broadcast).SetHwAddress(_asyncEventArgs.Address, _asyncEventArgs.EnableEmergencyFunction, _asyncEventArgs.SerialNumber);
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                        // Unlike the branch above, this leaves _nextSendBroadcast as it is, so a
                        // timeout can resend as soon as the stored time has passed.
                        _broadcastSent = true;
                        break;
                    default:
                        // An unsupported method ends the run: stopping raises Stopped, which
                        // completes with Success at its current value.
                        _logFile.AddError(System.Reflection.MethodBase.GetCurrentMethod(), $"Not supported method for setting the hardware address ({_asyncEventArgs.SetAddressMethod}).");
                        _manager.Stop();
                        break;
                }
            }
            catch (Exception exc)
            {
                // Failures here are logged and not rethrown, since this runs inside event
                // handlers; the run continues until a response, a failure or Cancel stops it.
                _logFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), exc);
            }
        }

        private void _manager_ConnectionFailed(object sender, EventArgs e)
        {
            try
            {
                // Success is cleared before stopping so that the completion raised by Stopped
                // reports failure.
                _asyncEventArgs.Success = false;
                _manager.Stop();
            }
            catch (Exception exc)
            {
                _asyncEventArgs.Success = false;
                _logFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), exc);
            }
        }

        public void SetAddressAsync(AddressSetterAsyncEventArgs e)
        {
            try
            {
                // The args object is kept for the whole run; every handler reads its fields and
                // writes Success into it.
                _asyncEventArgs = e;
                SetAddressAsync();
            }
            catch
            {
                throw;
            }
        }

        private void SetAddressAsync()
        {
            try
            {
                // detach the device of an earlier run so its responses are not counted
                if (_device != null)
                {
                    // Unsubscribing first keeps a device from an earlier run from firing into this
                    // run's handlers.
                    _device.ResponseError -= Device_ResponseErrorOrTimedOut;
                    _device.ResponseTimedOut -= Device_ResponseErrorOrTimedOut;
                    _device.ResponseReceived -= Device_ResponseReceived;
                    _manager.Devices.Remove(_device);
                }

                // create a new device and add it to manager
                var device = new ApsDeviceMiniPlus(_logFile, _asyncEventArgs.Address, true);
                _device = device;
                device.ResponseError += Device_ResponseErrorOrTimedOut;
                device.ResponseTimedOut += Device_ResponseErrorOrTimedOut;
                device.ResponseReceived += Device_ResponseReceived;
                _manager.Devices.Add(device);

                // start
                _completedHandled = false;
                _broadcastSent = false;
                _manager.Start();
            }
            catch
            {
                throw;
            }
        }

        private void _manager_Stopped(object sender, EventArgs e)
        {
            // Stop can be reached more than once, for example by a response and then Cancel; only
            // the first Stopped in a run calls Completed.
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
                _asyncEventArgs.Success = true;
                // Stopping runs on a pool task so this response handler returns without blocking
                // through the waits in StopManagerAsync.
                System.Threading.Tasks.Task.Run(() => StopManagerAsync());
            }
            catch (Exception exc)
            {
                _logFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), exc);
            }
        }

        private void StopManagerAsync()
        {
            try
            {
                // wait until broadcast is sent
                while (!_broadcastSent && !_completedHandled)
                {
                    System.Threading.Thread.Sleep(10);
                }

                // Gives a further 500 ms before stopping the manager.
                System.Threading.Thread.Sleep(500);
                _manager.Stop();
            }
            catch (Exception exc)
            {
                _logFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), exc);
            }
        }

        private void Device_ResponseErrorOrTimedOut(object sender, Device device, MasterSlave masterSlave)
        {
            try
            {
                // Throttles resends. With the next time at t=20 s, an error at t=5 s is ignored,
                // while an error at t=21 s resends and moves the next time to t=41 s.
                if (_nextSendBroadcast < DateTime.UtcNow)
                {
                    _nextSendBroadcast = DateTime.UtcNow.AddSeconds(20);
                    SendBroadcast();
                }
            }
            catch (Exception exc)
            {
                _logFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), exc);
            }
        }

        public void Cancel()
        {
            try
            {
                _logFile.AddInformation(System.Reflection.MethodBase.GetCurrentMethod(), string.Empty);
                // Stopping raises Stopped, so Cancel completes the run with whatever Success holds
                // at that moment.
                _manager.Stop();
            }
            catch (Exception exc)
            {
                _logFile.AddException(System.Reflection.MethodBase.GetCurrentMethod(), exc);
            }
        }
	}
}
