using System;
using System.Linq;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Represents a broadcast APS device
    /// </summary>
    public class ApsDeviceBroadcast : ApsDevice
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApsDeviceBroadcast"/> class.
        /// </summary>
        /// <param name="logFile">The log file.</param>
        public ApsDeviceBroadcast(LogFile logFile) : base(logFile) { }

        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <returns></returns>
        internal override MasterSlave GetRequest() {
            AsyncRequestEventArgs task = null;
            lock (_requestsApplication) {
                if (_requestsApplication.Count > 0) {
                    // The request stays at the head of the queue here; it is only read, so removal
                    // must happen elsewhere, and a second call before then returns the same
                    // request again.
                    task = _requestsApplication[0];
                }
            }
            int timeout = this.ResponseTimeout;

            if (task == null) {
                return null;
            } else if (task is CommandAsyncEventArgs) {
                // An empty broadcast packet stands in for the response, since every device
                // receives the request at once.
                return new MasterSlaveAps(this, new ApsPacketBroadcast(Direction.Request, new ApsPacketData(this.IdSession, this.IdPacket, ((CommandAsyncEventArgs)task).Request)), new ApsPacketBroadcast(), timeout, false, task);
            } else if (task is PacketDataAsyncEventArgs) {
                return new MasterSlaveAps(this, new ApsPacketBroadcast(Direction.Request, ((PacketDataAsyncEventArgs)task).Request), new ApsPacketBroadcast(), timeout, false, task);
            } else {
                // Any other request type queued for this device throws here.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Sets the response.
        /// </summary>
        /// <param name="masterSlave">The master slave.</param>
        internal override void SetResponse(MasterSlave masterSlave) {
            base.SetResponse(masterSlave);
        }

        /// <summary>
        /// Requests the address.
        /// </summary>
        /// <param name="e">The <see cref="AddressBroadcastAsyncEventArgs"/> instance containing the event data.</param>
        /// <exception cref="NotImplementedException"></exception>
        public void RequestAddressAsync(AddressBroadcastAsyncEventArgs e) {
            // Only the unconditioned address request is built; any condition throws.
            if (e.Condition == null) {
                e.Request = new CommandData(Command.Address, 0, new byte[] { 4 }.ToList());
                SendAsyncApplication(e);
            }
            else {
                throw new NotImplementedException();
            }
        }
    }
}
