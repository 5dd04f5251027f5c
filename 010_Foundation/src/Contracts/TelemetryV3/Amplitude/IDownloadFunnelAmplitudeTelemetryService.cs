/*
 * Reports the steps of the download funnel; only download completion carries file size and
 * duration in milliseconds.
 */
namespace Foundation.Contracts.TelemetryV3.Amplitude;

public interface IDownloadFunnelAmplitudeTelemetryService
{
    void ReportAccountCreated();
    void ReportABLLoginCompleted();
    void ReportDownloadStarted();
    void ReportDownloadCompleted(long fileSize, long durationMs);
    void ReportAppLaunched();
}
