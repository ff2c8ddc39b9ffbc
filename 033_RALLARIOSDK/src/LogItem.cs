/*
 * Represents one log entry: a level, an optional reflected source method, a UTC timestamp and a
 * message, and renders it as one delimited line. The constructor keeps the raw message and also
 * builds an escaped single-line copy, so ToString output never breaks across lines, while
 * ToConsoleString shows the raw message. Clone rebuilds from the raw message so the escaping is
 * applied exactly once. Formatting failures are returned as text instead of being thrown.
 */
using RALLARIO.SDK.Utilities;
using System;
using System.Diagnostics;
using System.Reflection;

namespace RALLARIO.SDK
{
    public class LogItem
    {
        private static char DELIMITER = ',';
        private static char QUOTE = '"';
        /// <summary>
        /// Written into both the class field and the method field when no source method was given.
        /// </summary>
        private static string SOURCE_NOT_AVAILABLE = "SOURCE_NOT_AVAILABLE";

        public enum EventLevel { SystemFailure, Exception, Error, Warning, Information, Trace, Debug, CommunicationDetails };
        public delegate void LogItemEventHandler(object sender, LogItem item);

        public EventLevel Level { get; }
        /// <summary>
        /// Stamped at construction; the four-argument constructor overwrites it after the chained
        /// constructor has run.
        /// </summary>
        public DateTime DateTime { get; } = DateTime.UtcNow;
        /// <summary>
        /// Raw message as passed in, line breaks included; Clone and ToConsoleString read this
        /// instead of Text.
        /// </summary>
        private string _originalText = string.Empty;
        public string Text { get; } = string.Empty;
        public MethodBase Source { get; } = null;

        public LogItem(EventLevel level, MethodBase source, String text)
        {
            try
            {
                // Replace new line characters with single character
                this.Level = level;
                this.Source = source;
                // A null text throws here because string.Copy rejects null, and the exception is
                // rethrown to the caller.
                _originalText = string.Copy(text);
                // Pipes are doubled before line breaks become single pipes, so an escaped break
                // stays distinct from a literal pipe. CRLF is replaced before a lone CR or LF so
                // that it yields one pipe, not two. Example: "a|b\r\nc" becomes "a||b|c".
                this.Text = text.Replace("|", "||")
                    .Replace("\r\n", "|")
                    .Replace("\r", "|")
                    .Replace("\n", "|");
            }
            catch
            {
                throw;
            }
        }

        public LogItem(DateTime dateTime, EventLevel level, MethodBase source, String text) : this(level, source, text)
        {
            try
            {
                this.DateTime = dateTime;
            }
            catch
            {
                throw;
            }
        }

        public object Clone()
        {
            try
            {
                // Passing the raw text rather than Text matters, because the constructor escapes
                // again: an escaped "a||b" would become "a||||b".
                return new LogItem(DateTime, Level, Source, _originalText);
            }
            catch
            {
                throw;
            }
        }

        public override string ToString()
        {
            try
            {
                // Fields in order are the date, the time with milliseconds and a literal Z, the
                // level name, the reflected type name, the method name, and finally the escaped
                // text passed through the Quote helper with the delimiter and quote characters.
                if (Source != null)
                    return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
                        DateTime.ToString("yyyy-MM-dd"),
                        DELIMITER,
                        DateTime.ToString("HH:mm:ss,fffZ"),
                        DELIMITER,
                        Level.ToString(),
                        DELIMITER,
                        Source.ReflectedType.Name,
                        DELIMITER,
                        Source.Name,
                        DELIMITER,
                        Text.Quote(DELIMITER, QUOTE));
                else
                    return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
                        DateTime.ToString("yyyy-MM-dd"),
                        DELIMITER,
                        DateTime.ToString("HH:mm:ss,fffZ"),
                        DELIMITER,
                        Level.ToString(),
                        DELIMITER,
                        SOURCE_NOT_AVAILABLE,
                        DELIMITER,
                        SOURCE_NOT_AVAILABLE,
                        DELIMITER,
                        Text.Quote(DELIMITER, QUOTE));

            }
            catch (Exception e)
            {
                // A failed format still yields a string, built from the message and stack trace,
                // so callers get output instead of an exception.
                return e.Message + Environment.NewLine + e.StackTrace;
            }
        }

        public string ToConsoleString()
        {
            try
            {
                // Same layout as ToString, but the last field is the raw message, unquoted and
                // with its original line breaks.
                if (Source != null)
                    return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
                        DateTime.ToString("yyyy-MM-dd"),
                        DELIMITER,
                        DateTime.ToString("HH:mm:ss,fffZ"),
                        DELIMITER,
                        Level.ToString(),
                        DELIMITER,
                        Source.ReflectedType.Name,
                        DELIMITER,
                        Source.Name,
                        DELIMITER,
                        _originalText);
                else
                    return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
                        DateTime.ToString("yyyy-MM-dd"),
                        DELIMITER,
                        DateTime.ToString("HH:mm:ss,fffZ"),
                        DELIMITER,
                        Level.ToString(),
                        DELIMITER,
                        SOURCE_NOT_AVAILABLE,
                        DELIMITER,
                        SOURCE_NOT_AVAILABLE,
                        DELIMITER,
                        _originalText);

            }
            catch (Exception e)
            {
                return e.Message + Environment.NewLine + e.StackTrace;
            }
        }

    }
}
