/*
 * Tracks AI chat opening, sending and closing per session id; closing also reports message count
 * and duration.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IAIChatAmplitudeService
{
    void TrackOpened(string sessionId);
    void TrackMessageSent(string sessionId);
    void TrackClosed(string sessionId, int messageCount, double durationMs);
}
