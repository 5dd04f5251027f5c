/*
 * Refreshes license-related user properties; the call takes no arguments and returns nothing.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;
public interface IUserPropertiesAmplitudeService
{
    void RefreshUserLicenseProperties();
}
