/*
 * Static holder for one telemetry factory, which only code in this assembly can replace.
 */
using Foundation.Contracts.TelemetryV3;

namespace Foundation.Telemetry
{
    public static class GlobalTelemetryContainer
    {
        public static ITelemetryV3Factory TelemetryV3Factory { get; internal set; }
    }
}
