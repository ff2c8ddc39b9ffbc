/*
 * Transport of a connection; 0 means it is unknown.
 */
namespace RALLARIO.SDK
{
    public enum ConnectionType
    {
        Unknown = 0,
        Serial = 1,
        IPv4 = 2,
    }
}
