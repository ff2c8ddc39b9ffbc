/*
 * File transaction result codes; 0 is ACK, and failures run downward from NAK at 255 to 251.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum FileTransactionResponseStatus
    {
        ACK = 0,
        InvalidFirmwareLenth = 251, // 0x000000FB
        FileNotFound = 252, // 0x000000FC
        TargetNotSupported = 253, // 0x000000FD
        InsufficientSpace = 254, // 0x000000FE
        NAK = 255, // 0x000000FF
    }
}
