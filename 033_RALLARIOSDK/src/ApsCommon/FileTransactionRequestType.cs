/*
 * File transfer request codes 1 to 7; FileWrite aliases FileWriteRequest (value 1), and no member
 * is zero.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum FileTransactionRequestType
    {
        FileWriteRequest = 1,
        FileWrite = FileWriteRequest,
        FileWriteBlock = 2,
        FileReadRequest = 3,
        FileReadBlock = 4,
        FileDeleteRequest = 5,
        DirectoryListRequest = 6,
        DirectoryListBlock = 7,
    }
}
