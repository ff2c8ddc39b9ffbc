namespace RALLARIO.SDK.ApsCommon
{
    /// <summary>
    /// First byte of a file write request: the opening request or one data block (the codes of
    /// FileTransactionRequestType.FileWriteRequest and FileWriteBlock).
    /// </summary>
    public enum FileWriteRequestSubType : byte
    {
        Request = 1,
        BlockWrite = 2,
    }
}
