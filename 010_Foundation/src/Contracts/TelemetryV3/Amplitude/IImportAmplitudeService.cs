/*
 * Tracks import start and failure by ImportSourceType; completion takes an optional document,
 * which is null by default.
 */
using LORBEREL.Common.Dom;

namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IImportAmplitudeService
{
    void TrackEventImportStarted(ImportSourceType importSourceType);
    void TrackEventImportCompleted(TimelineDocument document = null);
    void TrackEventImportFailed(ImportSourceType integrationType, string errorMessage);
}
