/*
 * Tracks sync start and completion; a failure reports an event name, an ImportSourceType and an
 * error message.
 */
using LORBEREL.Common.Dom;

namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface ISyncAmplitudeTelemetryService
{
    void TrackEventSyncStarted();
    void TrackEventSyncCompleted();
    void TrackEventSyncFailed(string eventName, ImportSourceType integrationType, string errorMessage);
}
