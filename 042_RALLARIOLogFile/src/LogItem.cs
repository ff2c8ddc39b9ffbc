using System.Diagnostics;
using System.Runtime.CompilerServices;
using SdkLevel = RALLARIO.SDK.LogItem.EventLevel;

namespace RALLARIO.LogFile
{
    /// <summary>
    /// One log entry, handed on to the SDK's LogItem; the source is the calling method.
    /// </summary>
    public class LogItem
    {
        internal RALLARIO.SDK.LogItem Item { get; }

        /// <summary>
        /// Inlining would drop this frame, and StackFrame(1) would then name the caller's caller
        /// instead of the method that created the entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogItem(EventLevel level, object source, string text)
        {
            Item = new RALLARIO.SDK.LogItem(ToSdkLevel(level), new StackFrame(1).GetMethod(), text);
        }

        private static SdkLevel ToSdkLevel(EventLevel level)
        {
            switch (level)
            {
                case EventLevel.Error:
                case EventLevel.ERROR:
                case EventLevel.ErrorMsg:
                case EventLevel.LOG_ERROR:
                case EventLevel.ll_error:
                    return SdkLevel.Error;
                case EventLevel.Debug:
                case EventLevel.FullDebugInfo:
                    return SdkLevel.Debug;
                case EventLevel.Verbose:
                case EventLevel.VerboseMsg:
                case EventLevel.Trace:
                case EventLevel.TraceMessage:
                case EventLevel.Track:
                case EventLevel.Function:
                case EventLevel.FunctionEntered:
                    return SdkLevel.Trace;
                // The information names and any other value, including numbers outside the enum,
                // become Information.
                default:
                    return SdkLevel.Information;
            }
        }
    }
}
