/*
 * Produces an ITelemetryV3 instance through its single Create method.
 */
namespace Foundation.Contracts.TelemetryV3;

public interface ITelemetryV3Factory
{
    ITelemetryV3 Create();
}
