namespace RALLARIO.SDK
{
    /// <summary>
    /// One queued request of a device and, once answered, its response. Completed is raised when
    /// the device is done with it (answered, refused or out of attempts).
    /// </summary>
    public class AsyncRequestEventArgs
    {
        public event AsyncRequestEventHandler Completed;

        public CommandData Request { get; set; } = null;
        public CommandData Response { get; protected set; } = null;
        public RequestResult RequestResult { get; set; } = RequestResult.Unknown;
        public bool Success { get; set; } = false;
        public int Attempt { get; set; } = 0;
        public bool DoNotLogCommunication { get; set; } = false;
        public MasterSlave MasterSlave { get; set; } = null;

        /// <summary>
        /// Told the result through SetResponse once the request is completed.
        /// </summary>
        public ICommunicationCompleted ParentObject { get; set; } = null;

        public virtual void SetResponse(ApsDevice device, ApsPacketBase response)
        {
            Response = response?.Data?.Data;
            Completed?.Invoke(device, this);
        }
    }

    /// <summary>
    /// A request made of one command.
    /// </summary>
    public class CommandAsyncEventArgs : AsyncRequestEventArgs
    {
        public CommandAsyncEventArgs()
        {
        }
    }

    /// <summary>
    /// A request sent as prepared packet data (e.g. TFCFG fragments), with its own response timeout when above 0.
    /// </summary>
    public class PacketDataAsyncEventArgs : AsyncRequestEventArgs
    {
        public new ApsPacketData Request { get; set; } = null;
        public int ResponseTimeout { get; set; } = 0;
    }

    /// <summary>
    /// Optic test request: lights the given signal colour.
    /// </summary>
    public class OpticTestAsyncEventArgs : CommandAsyncEventArgs
    {
        public OpticSignalColor OpticSignalColor { get; set; }
    }
}
