/*
 * Tracks a timeline theme change as a single parameterless event.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface ITimelineThemeAmplitudeService
{
    void TrackTimelineThemeChangedEvent();
}
