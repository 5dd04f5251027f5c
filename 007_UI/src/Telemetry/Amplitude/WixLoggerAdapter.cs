/*
 * Routes Amplitude SDK log messages into the WiX engine log. Debug maps to Verbose, Info and Warn
 * both map to Standard, and Error maps to Error.
 */
using System;
using System.Runtime.InteropServices;
namespace UI.Telemetry.Amplitude
{
    using WixToolset.BootstrapperApplicationApi;

    public sealed class WixLoggerAdapter : global::Amplitude.SDK.ILogger
    {
        private readonly IEngine _engine;

        public WixLoggerAdapter(IEngine engine)
        {
            _engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        public void Debug(string message) => SafeLog(LogLevel.Verbose, message);
        public void Info(string message) => SafeLog(LogLevel.Standard, message);
        public void Warn(string message) => SafeLog(LogLevel.Standard, message);

        public void Error(string message, Exception ex = null)
        {
            SafeLog(LogLevel.Error, message);
            // An exception adds a second Error line with its full ToString text, stack trace
            // included.
            if (ex != null) SafeLog(LogLevel.Error, $"Exception: {ex}");
        }

        /// <summary>
        /// Only COMException is caught, so a failed engine write is dropped. Any other exception
        /// still reaches the SDK caller.
        /// </summary>
        private void SafeLog(LogLevel level, string message)
        {
            try
            {
                _engine.Log(level, message);
            }
            catch (COMException)
            {
                // Engine may be unavailable during telemetry
            }
        }
    }
}
