/*
 * Two roles for syncing 125 kHz readers; Master is zero, the default.
 */
namespace RALLARIO.SDK.Aps400Network
{
    public enum Reader125kHzSynchronizationMode
    {
        Master,
        Slave
    }
}
