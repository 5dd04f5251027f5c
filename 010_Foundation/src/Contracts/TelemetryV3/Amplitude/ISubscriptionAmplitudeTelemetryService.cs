/*
 * Tracks a subscription event that names a feature and its required BrabetroLicenseStatus plan.
 */
using Foundation.LicenseSystem.Legacy;

namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface ISubscriptionAmplitudeTelemetryService
{
    void TrackEventSubscription(string featureName, BrabetroLicenseStatus requiredPlan);
}
