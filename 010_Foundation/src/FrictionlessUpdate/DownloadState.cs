/*
 * Lists download states; a default DownloadState value is Idle.
 */
namespace Foundation.FrictionlessUpdate;

public enum DownloadState
{
    Idle,
    Downloading,
    Completed,
    Failed,
    Cancelled
}
