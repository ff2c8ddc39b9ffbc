/*
 * Byte codes for Tunel requests, 1 to 8 plus 250; values 5 to 8 are the four ranged configuration
 * reads.
 */
namespace RALLARIO.SDK.Aps400Network
{
    internal enum TunelRequestType : byte
    {
        WriteConfigurationByte = 1,
        WriteConfigurationByteEncrypted = 2,
        ReadFirmwareVersion = 3,
        ReadConfigurationByte = 4,
        ReadConfigurationBytes_00To31 = 5,
        /// <summary>
        /// An alias of value 5, not a separate code.
        /// </summary>
        ConfigurationBytesRead_00To31 = ReadConfigurationBytes_00To31,
        ReadConfigurationBytes_32To63 = 6,
        ReadConfigurationBytes_64To95 = 7,
        ReadConfigurationBytes_96To127 = 8,
        FileTransfer = 250
    }
}
