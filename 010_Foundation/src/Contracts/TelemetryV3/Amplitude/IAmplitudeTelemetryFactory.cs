/*
 * Produces an IAmplitudeTelemetry client through its single Create method.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IAmplitudeTelemetryFactory
{
    IAmplitudeTelemetry Create();
}
