/*
 * Request validity flag: ValidRequest 0, InvalidRequest 1.
 */
namespace RALLARIO.SDK
{
    public enum ResponseStatus
    {
        ValidRequest,
        InvalidRequest
    }
}
