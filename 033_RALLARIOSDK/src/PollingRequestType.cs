/*
 * Polling request kind, stored in one byte: Blank 0, IdMediaStatus 1.
 */
namespace RALLARIO.SDK
{
    public enum PollingRequestType : byte
    {
        Blank,
        IdMediaStatus,
    }
}
