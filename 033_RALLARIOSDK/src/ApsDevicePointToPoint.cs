/*
 * Builds the next request frame for a device on a point-to-point link, which uses packets without
 * network address fields. GetRequest first enforces a spacing gate and a post-timeout skip
 * counter. It then takes, in priority order, a pending bootloader jump, the head of the request
 * list for the current firmware type, or the standing polling command. The data goes into
 * ApsPacketPointToPoint request and response packets, with KeyAndIV applied when set and never for
 * TFCFG data; a null result tells the loop that nothing is due.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALLARIO.SDK
{
    public class ApsDevicePointToPoint : ApsDevice
    {
        /// <summary>
        /// Static, so this value applies to every instance of this class and of subclasses that
        /// inherit GetRequest; raising it slows all of them.
        /// </summary>
        public static int MIN_REQUESTS_DELAY_MILLIES = 50;

        /// <summary>
        /// MinValue lets the first call through at once.
        /// </summary>
        private DateTime _nextRequest = DateTime.MinValue;

        public ApsDevicePointToPoint(LogFile logFile)
            : base(logFile)
        {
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

                // Checked after the gate has moved, so each skipped call still costs one delay
                // slot. With a count of 3, the next three gated calls return null.
                if (SkipRequestsAfterTimedOut > 0)
                {
                    SkipRequestsAfterTimedOut--;
                    return null;
                }

                int responseTimeout = ResponseTimeout;

                ApsPacketData requestData = null;
                AsyncRequestEventArgs asyncRequestEventArgs = null;
                // The flag is cleared as soon as it is read, so one setting yields one jump frame,
                // sent ahead of anything queued.
                if (_jumpToBootloader)
                {
                    _jumpToBootloader = false;
                    requestData = new ApsPacketData(IdSession, IdPacket, new CommandData(Command.JumpToBootloader, 0, new List<Byte>(new Byte[] { 2 })));
                }
                else
                {
                    // Any FirmwareType other than Application reads from the bootloader list.
                    if (FirmwareType == RALLARIO.SDK.FirmwareType.Application)
                    {
                        lock (_requestsApplication)
                        {
                            // The entry is only peeked at; it remains in the list after this call.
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
                    if (asyncRequestEventArgs is CommandAsyncEventArgs)
                    {
                        requestData = new ApsPacketData(IdSession, IdPacket, ((CommandAsyncEventArgs)asyncRequestEventArgs).Request);
                        // Both kinds of queued request carry the caller's DoNotLogCommunication
                        // flag into the exchange.
                        doNotLogCommunication = asyncRequestEventArgs.DoNotLogCommunication;
                    }
                    else if (asyncRequestEventArgs is PacketDataAsyncEventArgs)
                    {
                        // Example: a packet request with timeout 500 overrides the default, while
                        // one with 0 leaves responseTimeout at ResponseTimeout.
                        if (((PacketDataAsyncEventArgs)asyncRequestEventArgs).ResponseTimeout > 0)
                        {
                            responseTimeout = ((PacketDataAsyncEventArgs)asyncRequestEventArgs).ResponseTimeout;
                        }
                        requestData = ((PacketDataAsyncEventArgs)asyncRequestEventArgs).Request;
                        doNotLogCommunication = asyncRequestEventArgs.DoNotLogCommunication;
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
                        // Polling exchanges are always flagged as not to be logged.
                        doNotLogCommunication = true;
                        requestData = new ApsPacketData(IdSession, IdPacket, PollingCommandData);
                        // With a key, the response slot is built as a Response packet carrying the
                        // key and IV. Without one, it is a default ApsPacketPointToPoint.
                        if (KeyAndIV != null)
                            masterSlave = new MasterSlaveAps(this, new ApsPacketPointToPoint(Direction.Request, requestData, KeyAndIV.Key, KeyAndIV.IV), new ApsPacketPointToPoint(Direction.Response, KeyAndIV.Key, KeyAndIV.IV), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                        else
                            masterSlave = new MasterSlaveAps(this, new ApsPacketPointToPoint(Direction.Request, requestData), new ApsPacketPointToPoint(), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                    }
                }
                else
                {
                    // TFCFG data always goes unencrypted, even when KeyAndIV is set.
                    if (requestData.PacketDataType == PacketDataType.TFCFG)
                        masterSlave = new MasterSlaveAps(this, new ApsPacketPointToPoint(Direction.Request, requestData), new ApsPacketPointToPoint(), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                    else
                        if (KeyAndIV == null)
                            masterSlave = new MasterSlaveAps(this, new ApsPacketPointToPoint(Direction.Request, requestData), new ApsPacketPointToPoint(), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                        else
                            masterSlave = new MasterSlaveAps(this, new ApsPacketPointToPoint(Direction.Request, requestData, KeyAndIV.Key, KeyAndIV.IV), new ApsPacketPointToPoint(Direction.Response, KeyAndIV.Key, KeyAndIV.IV), responseTimeout, doNotLogCommunication, asyncRequestEventArgs);
                }
                // Only exchanges built for queued arguments get linked. A polling frame with no
                // arguments has nothing to update.
                if (masterSlave != null && asyncRequestEventArgs != null)
                {
                    asyncRequestEventArgs.MasterSlave = masterSlave;
                }
                return masterSlave;
            }
            catch (Exception e)
            {
                // Errors are logged and turned into null, so the loop treats them as an idle turn.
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
