namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// First byte of a file transaction request: the file's opening or one data block (the codes of
    /// FileTransactionRequestType.FileWriteRequest and FileWriteBlock).
    /// </summary>
    public enum FileTransactionCommandType : byte
    {
        FileBegin = 1,
        FileWriteBlock = 2,
    }
}
