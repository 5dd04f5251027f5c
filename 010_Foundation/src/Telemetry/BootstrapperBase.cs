/*
 * Exposes the process-wide factory from GlobalTelemetryContainer as an instance property, so
 * setting it on any instance replaces the factory for every caller.
 */
using Foundation.Contracts.TelemetryV3;

namespace Foundation.Telemetry
{
    public class BootstrapperBase
    {
        public ITelemetryV3Factory TelemetryV3Factory
        {
            get => GlobalTelemetryContainer.TelemetryV3Factory;
            set => GlobalTelemetryContainer.TelemetryV3Factory = value;
        }
    }
}
