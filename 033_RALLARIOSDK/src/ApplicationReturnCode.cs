/*
 * Gives process exit codes grouped by tens: 0 to 3 are general outcomes, the 10s argument parsing,
 * 20 an unknown command, and the 30s device search, connection and firmware upload. Values between
 * the groups are undefined.
 */
namespace RALLARIO.SDK
{
    public enum ApplicationReturnCode
    {
        OK = 0,
        GeneralError = 1,
        UnsupportedOperatingSystem = 2,
        FileNotFound = 3,
        ArgumentsInvalidFormat = 10, // 0x0000000A
        ArgumentMissingCommand = 11, // 0x0000000B
        ArgumentMissingCOMPort = 12, // 0x0000000C
        ArgumentMissingInputFile = 13, // 0x0000000D
        UnknownCommand = 20, // 0x00000014
        DeviceCommunicationPortNotFound = 30, // 0x0000001E
        DeviceCannotConnect = 31, // 0x0000001F
        DeviceFirmwareUploadFailed = 32, // 0x00000020
        DeviceSearchTimedOut = 33, // 0x00000021
        DeviceSearchAmbiguous = 34, // 0x00000022
        DeviceSearchNotFound = 35, // 0x00000023
        DeviceUnknown = 36, // 0x00000024
    }
}
