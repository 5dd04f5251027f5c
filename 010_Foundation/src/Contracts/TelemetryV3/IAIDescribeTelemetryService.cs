/*
 * Tracks AI describe runs: a start with option flags, a completion with duration and counts, and a
 * failure with reason and duration.
 */
namespace Foundation.Contracts.TelemetryV3;

public interface IAIDescribeTelemetryService
{
    void TrackStarted(bool swimlanes, bool dependencies, bool plannedVsActual, bool hasFile);
    void TrackCompleted(double durationMs, int itemCount, int swimlaneCount, int dependencyCount);
    void TrackFailed(string failureReason, double durationMs);
}
