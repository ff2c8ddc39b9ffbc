/*
 * Transaction phases Begin, Data and End, plus Cancel at 255.
 */
namespace RALLARIO.SDK.ApsCommon
{
    public enum FileTransactionStatus
    {
        Begin = 0,
        Data = 1,
        End = 2,
        Cancel = 255, // 0x000000FF
    }
}
