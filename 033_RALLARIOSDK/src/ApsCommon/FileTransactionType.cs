/*
 * Operation kinds Write (0) to List (3); None is 255, not zero.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum FileTransactionType
    {
        Write = 0,
        Read = 1,
        Delete = 2,
        List = 3,
        None = 255, // 0x000000FF
    }
}
