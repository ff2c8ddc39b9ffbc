/*
 * Response codes 0 to 7: ACK is 0, NAK is 7, and 4 to 6 are reserved.
 */
namespace RALLARIO.SDK
{
    public enum ResponseErrorCode
    {
        ACK = 0,
        ERR_FORMAT = 1,
        ERR_BUSY = 2,
        ERR_FORBIDDEN = 3,
        RESERVED_4 = 4,
        RESERVED_5 = 5,
        RESERVED_6 = 6,
        NAK = 7
    }
}
