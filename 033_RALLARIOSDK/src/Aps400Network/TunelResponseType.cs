/*
 * Byte codes for Tunel responses numbered like TunelRequestType, except that 2 reports a rejected
 * write rather than an encrypted one.
 */
namespace RALLARIO.SDK.Aps400Network
{
    internal enum TunelResponseType : byte
    {
        ConfigurationByteWritten = 1,
        ConfigurationByteRejected = 2,
        FirmwareVersionRead = 3,
        ConfigurationByteRead = 4,
        ConfigurationBytesRead_00To31 = 5,
        ConfigurationBytesRead_32To63 = 6,
        ConfigurationBytesRead_64To95 = 7,
        ConfigurationBytesRead_96To127 = 8,
        FileTransfer = 250
    }
}
