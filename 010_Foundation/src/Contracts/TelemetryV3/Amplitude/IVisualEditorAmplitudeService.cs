/*
 * Counts visual edits and tracks a timeline-edited event, both without arguments.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IVisualEditorAmplitudeService
{
    void IncreaseVisualEditCount();
    void TrackTimelineEditedEvent();
}
