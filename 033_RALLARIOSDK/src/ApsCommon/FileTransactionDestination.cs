/*
 * Targets of a file transfer; MemoryCard is the zero default and None is 255.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum FileTransactionDestination
    {
        MemoryCard = 0,
        FPData = 1,
        Firmware = 2,
        None = 255, // 0x000000FF
    }
}
