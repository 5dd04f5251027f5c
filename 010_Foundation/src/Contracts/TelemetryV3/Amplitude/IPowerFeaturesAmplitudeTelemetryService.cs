/*
 * Tracks power-feature use per TimelineDocument and the creation of custom themes by id and name.
 */
using LORBEREL.Common.Dom;

namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IPowerFeaturesAmplitudeTelemetryService
{
    void TrackPowerFeatureEvent(TimelineDocument document);
    void TrackCustomThemeCreated(string themeId, string themeName);
}
