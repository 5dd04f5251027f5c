/*
 * Read-only view of a download's state, failure reason, progress percentage and target path,
 * implemented by DownloadStateManager.
 */
using Foundation.FrictionlessUpdate;

namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IDownloadStateManager
    {
        DownloadState CurrentState { get; }
        DownloadFailureReason FailureReason { get; }
        int ProgressPercentage { get; }
        string Path { get; }
    }
}
