/*
 * Request outcome codes: Success 0, then consecutive values up to Busy 10; Unknown is fixed at
 * 255.
 */
namespace RALLARIO.SDK
{
    public enum RequestResult
    {
        Success,
        Error,
        InvalidRequest,
        TimedOut,
        CommandForbidden,
        InvalidCommandFormat,
        CommandNAK,
        InnerCommandFailed,
        SynchronousError,
        BypassedLowFwVersion,
        Busy,
        Unknown = 255
    }
}
