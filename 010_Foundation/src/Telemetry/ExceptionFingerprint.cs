using System;

namespace Foundation.Telemetry
{
    /// <summary>
    ///     Produces a short key describing a handled exception so identical failures can be counted.
    ///     The key includes the exception type, the root exception type, the root HRESULT and the
    ///     first stack frame.
    /// </summary>
    public static class ExceptionFingerprint
    {
        public const string NoException = "no-exception";

        private const int MaxChainDepth = 10;
        private const int MaxLength = 300;

        public static string From(Exception exception)
        {
            if (exception == null)
            {
                return NoException;
            }

            var root = GetRoot(exception);
            var firstFrame = FirstStackFrameLine(root) ?? FirstStackFrameLine(exception) ?? string.Empty;

            var key = string.Format("{0}|{1}|0x{2:X8}|{3}",
                exception.GetType().FullName,
                root.GetType().FullName,
                root.HResult,
                firstFrame);

            return key.Length > MaxLength ? key.Substring(0, MaxLength) : key;
        }

        /// <summary>
        ///     Follows the inner exception chain (the first inner exception of an AggregateException)
        ///     down to its root, at most MaxChainDepth levels deep.
        /// </summary>
        private static Exception GetRoot(Exception exception)
        {
            var current = exception;
            for (var depth = 0; depth < MaxChainDepth; depth++)
            {
                var aggregate = current as AggregateException;
                var next = aggregate != null && aggregate.InnerExceptions.Count > 0
                    ? aggregate.InnerExceptions[0]
                    : current.InnerException;

                if (next == null)
                {
                    return current;
                }

                current = next;
            }

            return current;
        }

        private static string FirstStackFrameLine(Exception exception)
        {
            var stackTrace = exception.StackTrace;
            if (string.IsNullOrEmpty(stackTrace))
            {
                return null;
            }

            var newline = stackTrace.IndexOf('\n');
            var line = newline > 0 ? stackTrace.Substring(0, newline) : stackTrace;
            return line.Trim();
        }
    }
}
