/*
 * Response codes 1 to 7, each matching the file request code of the same value; Unknown is 255,
 * and no member is zero.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum FileTransactionResponseType
    {
        FileWriteResponse = 1,
        FileWriteBlock = 2,
        FileReadResponse = 3,
        FileReadBlock = 4,
        FileDeleteResponse = 5,
        DirectoryListResponse = 6,
        DirectoryListBlock = 7,
        Unknown = 255, // 0x000000FF
    }
}
