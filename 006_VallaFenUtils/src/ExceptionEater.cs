using System;
using System.Diagnostics;

namespace VallaFen.Utils
{
    /// <summary>
    /// Swallows an exception the caller chose to ignore, leaving a trace line for debugging.
    /// </summary>
    public class ExceptionEater
    {
        public static void Erase(Exception exception)
        {
            Trace.WriteLine(exception.Message);
        }
    }
}
