/*
 * Scans a communication line by polling every address from 1 to 32 and reports which addresses
 * answer. ExploreAsync registers one device per address in the DeviceManager, adds a matching
 * Progress entry, and starts the manager. Response, error and timeout events update the attempt
 * counts and statuses in Progress. After each event, CheckDevices waits until no entry is Unknown,
 * then copies the Found addresses into the caller's arguments, sets Success and stops the manager,
 * whose Stopped event raises Completed once. DeviceTested reports each address as it is decided.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class CommunicationLineExplorer
    {
        /// <summary>
        /// Number of failed polls needed before an undecided address is marked NotFound.
        /// </summary>
        public const int MIN_TEST_ATTEMPTS = 3;


        public enum TestStatus { Unknown, Found, NotFound}

        public class TestEventArgs : System.EventArgs
        {
            public byte HwAddress { get; } = 0;
            public TestStatus TestStatus { get; set; } = TestStatus.Unknown;
            /// <summary>
            /// Total of responses, errors and timeouts seen for the address; only the Progress
            /// entries update it.
            /// </summary>
            public int Attempts { get; set; } = 0;

            public TestEventArgs(byte hwAddress, TestStatus testStatus)
            {
                HwAddress = hwAddress;
                TestStatus = testStatus;
            }
        }

        /// <summary>
        /// Keyed by device instance, so each event handler can find the entry for the device that
        /// raised the event.
        /// </summary>
        public Dictionary<ApsDeviceMiniPlus, TestEventArgs> Progress { get; } = new Dictionary<ApsDeviceMiniPlus, TestEventArgs>();

        private DeviceManager _manager = null;
        private LogFile _logFile = null;
        private CommunicationLineExplorerAsyncEventArgs _asyncEventArgs = null;

        public event TestEventHandler DeviceTested;
        public delegate void TestEventHandler(object sender, TestEventArgs e);

        private bool _completedHandled = false;

        public CommunicationLineExplorer(LogFile logFile, CommunicationLine communicationLine)
        {
            try
            {
                _logFile = logFile; 
                _manager = new DeviceManager(_logFile, communicationLine);
                _manager.ConnectionFailed += new EventHandler(_manager_ConnectionFailed);
            }
            catch { throw; }
        }

        public void ExploreAsync(CommunicationLineExplorerAsyncEventArgs e)
        {
            try
            {
                _asyncEventArgs = e;
                // The byte loop runs from 1 through 32 inclusive; address 0 is never tried.
                for (byte i = 1; i <= 32; i++)
                {
                    ApsDeviceMiniPlus device =  new ApsDeviceMiniPlus(_logFile, i, true);
                    device.ResponseError += new Device.DeviceCommunicationEventHandler(Device_ResponseErrorOrTimedOut);
                    device.ResponseTimedOut += new Device.DeviceCommunicationEventHandler(Device_ResponseErrorOrTimedOut);
                    device.ResponseReceived += new Device.DeviceCommunicationEventHandler(Device_ResponseReceived);
                    _manager.Devices.Add(device);
                    // Every entry starts as Unknown, which holds CheckDevices back until each
                    // address is decided.
                    Progress.Add(device, new TestEventArgs(i, TestStatus.Unknown));
                }
                _completedHandled = false;
                _manager.Stopped += new EventHandler(_manager_Stopped);
                _manager.Start();
            }
            catch { throw; }
        }

        private void _manager_Stopped(object sender, EventArgs e)
        {
            if(!_completedHandled)
            {
                _completedHandled = true;
                _asyncEventArgs.Completed(this);
            }
        }

        private void Device_ResponseReceived(object sender, Device device, MasterSlave masterSlave)
        {
            try
            {
                // A reply also counts as an attempt, so Attempts is the total of all outcomes.
                Progress[(ApsDeviceMiniPlus)device].Attempts++;
                // Found is reported only on the first reply. A device earlier marked NotFound is
                // promoted to Found and reported again.
                if (Progress[(ApsDeviceMiniPlus)device].TestStatus != TestStatus.Found)
                {
                    Progress[(ApsDeviceMiniPlus)device].TestStatus = TestStatus.Found;
                    OnDeviceTested((ApsDeviceMiniPlus)device, TestStatus.Found);
                }
                CheckDevices();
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
                Progress[(ApsDeviceMiniPlus)device].Attempts++;
                // Only an undecided entry can become NotFound, so a device that answered even once
                // stays Found. Example: three timeouts give Attempts 1, 2, 3 and NotFound at the
                // third; two timeouts followed by a reply give Found.
                if (Progress[(ApsDeviceMiniPlus)device].TestStatus == TestStatus.Unknown && Progress[(ApsDeviceMiniPlus)device].Attempts >= MIN_TEST_ATTEMPTS)
                {
                    Progress[(ApsDeviceMiniPlus)device].TestStatus = TestStatus.NotFound;
                }
                // Testing for equality rather than >= raises the NotFound event once, at the third
                // failure; later failures raise nothing.
                if(Progress[(ApsDeviceMiniPlus)device].Attempts == MIN_TEST_ATTEMPTS && Progress[(ApsDeviceMiniPlus)device].TestStatus == TestStatus.NotFound)
                {
                    OnDeviceTested((ApsDeviceMiniPlus)device, Progress[(ApsDeviceMiniPlus)device].TestStatus);
                }
                CheckDevices();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void CheckDevices()
        {
            try
            {
                foreach (KeyValuePair<ApsDeviceMiniPlus, TestEventArgs> keyValuePair in Progress)
                {
                    // Any undecided address means the scan is not finished yet.
                    if (keyValuePair.Value.TestStatus == TestStatus.Unknown) return;
                }
                foreach (KeyValuePair<ApsDeviceMiniPlus, TestEventArgs> keyValuePair in Progress)
                {
                    if (keyValuePair.Value.TestStatus == TestStatus.Found)
                    {
                        // The Contains check keeps FoundAddresses free of duplicates when
                        // CheckDevices runs again after the scan has completed.
                        if(!_asyncEventArgs.FoundAddresses.Contains(keyValuePair.Key.Address)) _asyncEventArgs.FoundAddresses.Add(keyValuePair.Key.Address);
                    }
                }
                // Success doubles as a done flag, so only the first call that sees every address
                // decided requests Stop.
                if (!_asyncEventArgs.Success)
                {
                    _asyncEventArgs.Success = true;
                    _manager.Stop();
                }
            }
            catch(Exception ex)
            {
                _asyncEventArgs.Success = false;
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void _manager_ConnectionFailed(object sender, EventArgs e)
        {
            try
            {
                // Marks the run as failed and stops; Completed then follows through
                // _manager_Stopped.
                _asyncEventArgs.Success = false;
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _asyncEventArgs.Success = false;
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        protected void OnDeviceTested(ApsDeviceMiniPlus device, TestStatus status)
        {
            try
            {
                _logFile.AddTrace(MethodBase.GetCurrentMethod(), $"Device #{device.Address} - {status}");
                // Subscribers get a fresh TestEventArgs that carries only the address and status.
                // Its Attempts stays 0, because the count lives in Progress.
                if (DeviceTested != null) DeviceTested(this, new TestEventArgs(device.Address, status));
            }
            catch(Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }

        public void Cancel()
        {
            try
            {
                _logFile.AddTrace(MethodBase.GetCurrentMethod(), string.Empty);
                // Success is left as it was, so a scan cancelled before every address is decided
                // completes with Success false and an empty FoundAddresses.
                _manager.Stop();
            }
            catch (Exception ex)
            {
                _logFile.AddException(MethodBase.GetCurrentMethod(), ex);
            }
        }
    }
}
