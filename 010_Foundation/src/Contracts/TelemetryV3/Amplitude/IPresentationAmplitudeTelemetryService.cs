/*
 * Tracks presentation starts by slide count, timeline sharing by method, and exports.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IPresentationAmplitudeTelemetryService
{
    void TrackEventPresentationStarted(int slideCount);
    void TrackEventTimelineShared(string shareMethod);
    void TrackEventTimelineExported();
}
