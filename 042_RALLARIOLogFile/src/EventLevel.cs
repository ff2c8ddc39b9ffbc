namespace RALLARIO.LogFile
{
    /// <summary>
    /// Several names per level. LogItem maps each group to one SDK level, and unmapped names go to
    /// Information.
    /// </summary>
    public enum EventLevel
    {
        Error, ERROR, ErrorMsg, LOG_ERROR, ll_error,
        Information, Info, Informational, LOG_INFORMATION, ll_info, Normal, DEFAULT,
        Verbose, VerboseMsg, Trace, TraceMessage, Track, Function, FunctionEntered,
        Debug, FullDebugInfo
    }
}
