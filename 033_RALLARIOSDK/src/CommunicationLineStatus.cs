/*
 * Connection lifecycle states, numbered 0 to 5 in declaration order.
 */
namespace RALLARIO.SDK
{
    public enum CommunicationLineStatus
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting,
        WaitingForRestart,
        Error,
    }
}
