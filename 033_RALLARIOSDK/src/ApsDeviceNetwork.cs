/*
 * Builds the next request frame for a device reached through a network Address and Port, for a
 * loop that calls GetRequest repeatedly. Each call passes a rate gate and a skip counter. It then
 * picks, in order, a one-shot bootloader jump, the head of the request list for the current
 * firmware type, or the polling command. The chosen data is wrapped in ApsPacketNetwork request
 * and response packets, encrypted when KeyAndIV is set, and the resulting MasterSlaveAps is
 * attached to the async arguments it came from.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK
{
    public class ApsDeviceNetwork : ApsDevice
    {
        public UInt32 Address { get; } = 0;
        public Byte Port { get; } = 0;

        /// <summary>
        /// Static, so one value sets the spacing for every instance of this class. Each call that
        /// passes the gate moves it forward by this many milliseconds.
        /// </summary>
        public static int MIN_REQUESTS_DELAY_MILLIES = 50;

        private DateTime _nextRequest = DateTime.MinValue;

        public ApsDeviceNetwork(LogFile logFile, UInt32 address, Byte port)
            : base(logFile)
        {
            Address = address;
            Port = port;
        }

        internal override MasterSlave GetRequest()
        {
            try
            {

                bool doNotLogCommunication = false;

                DateTime now = DateTime.UtcNow;

                #region requests delay
                if (now < _nextRequest)
                {
                    return null;
                }
                _nextRequest = now.AddMilliseconds(MIN_REQUESTS_DELAY_MILLIES);
                #endregion

                // The skip check runs after the gate update, so each skipped call also uses up a
                // slot. A count of 2 means the next two gated calls return null.
                if (SkipRequestsAfterTimedOut > 0)
                {
                    SkipRequestsAfterTimedOut--;
                    return null;
                }

                int responseTimeout = ResponseTimeout;

                ApsPacketData requestData = null;
                AsyncRequestEventArgs asyncRequestEventArgs = null;
                // One-shot flag, cleared before the frame is built. Each setting therefore
                // produces one jump command, which takes priority over queued requests.
                if (_jumpToBootloader)
                {
                    _jumpToBootloader = false;
                    requestData = new ApsPacketData(IdSession, IdPacket, new CommandData(Command.JumpToBootloader, 0, new List<Byte>(new Byte[] { 2 })));
                }
                else
                {
                    if (FirmwareType == RALLARIO.SDK.FirmwareType.Application)
                    {
                        // The head is only read, not removed, so repeated calls see the same entry
                        // for as long as it stays first in the list.
                        lock (_requestsApplication)
                        {
                            if (_requestsApplication.Count > 0)
                            {
                                asyncRequestEventArgs = _requestsApplication[0];
                            }
                        }
                    }
                    else
                    {
                        lock (_requestsBootloader)
                        {
                            if (_requestsBootloader.Count > 0)
                            {
                                asyncRequestEventArgs = _requestsBootloader[0];
                            }
                        }
                    }
                    // Arguments of any other type leave requestData null. The polling frame is
                    // then built below and still attached to those arguments.
                    if (asyncRequestEventArgs is CommandAsyncEventArgs)
                    {
                        requestData = new ApsPacketData(IdSession, IdPacket, ((CommandAsyncEventArgs)asyncRequestEventArgs).Request);
                    }
                    else if (asyncRequestEventArgs is PacketDataAsyncEventArgs)
                    {
                        // Only a positive per-request timeout replaces the device default; 0 or a
                        // negative value keeps ResponseTimeout.
                        if (((PacketDataAsyncEventArgs)asyncRequestEventArgs).ResponseTimeout > 0)
                        {
                            responseTimeout = ((PacketDataAsyncEventArgs)asyncRequestEventArgs).ResponseTimeout;
                        }
                        // A packet-data request arrives as a finished ApsPacketData, so IdSession
                        // and IdPacket are not applied to it here.
                        requestData = ((PacketDataAsyncEventArgs)asyncRequestEventArgs).Request;
                    }
                }

                MasterSlaveAps masterSlave = null;
                if (requestData == null)
                {
                    if (PollingCommandData == null)
                    {
                        masterSlave = null;
                    }
                    else
                    {
                        // In this class only the polling path sets the no-logging flag; queued
                        // requests are passed with it false.
                        doNotLogCommunication = true;
                        requestData = new ApsPacketData(IdSession, IdPacket, PollingCommandData);
                        if (KeyAndIV != null)
                            masterSlave = new MasterSlaveAps(this, new ApsPacketNetwork(Address, Port, Direction.Request, requestData, KeyAndIV.Key, KeyAndIV.IV), new ApsPacketNetwork(Address, Port, Direction.Response, KeyAndIV.Key, KeyAndIV.IV), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                        else
                            masterSlave = new MasterSlaveAps(this, new ApsPacketNetwork(Address, Port, Direction.Request, requestData), new ApsPacketNetwork(Address, Port), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                    }
                }
                else
                {
                    // TFCFG data is packed without key and IV even when KeyAndIV is set.
                    if (requestData.PacketDataType == PacketDataType.TFCFG)
                        masterSlave = new MasterSlaveAps(this, new ApsPacketNetwork(Address, Port, Direction.Request, requestData), new ApsPacketNetwork(Address, Port), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                    else
                        if (KeyAndIV == null)
                            masterSlave = new MasterSlaveAps(this, new ApsPacketNetwork(Address, Port, Direction.Request, requestData), new ApsPacketNetwork(Address, Port), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                        else
                            masterSlave = new MasterSlaveAps(this, new ApsPacketNetwork(Address, Port, Direction.Request, requestData, KeyAndIV.Key, KeyAndIV.IV), new ApsPacketNetwork(Address, Port, Direction.Response, KeyAndIV.Key, KeyAndIV.IV), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                }
                // Gives the queued arguments a reference to the exchange built for them.
                if (masterSlave != null && asyncRequestEventArgs != null)
                {
                    asyncRequestEventArgs.MasterSlave = masterSlave;
                }
                return masterSlave;
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as null, the same result as having nothing to
                // send.
                LogFile.AddException(MethodInfo.GetCurrentMethod(), e);
                return null;
            }
        }

        internal override void SetResponse(MasterSlave masterSlave)
        {
            base.SetResponse(masterSlave);
        }
    }
}
