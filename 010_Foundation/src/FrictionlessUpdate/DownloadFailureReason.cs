/*
 * Classifies why a download failed; None is the default zero value.
 */
namespace Foundation.FrictionlessUpdate;

public enum DownloadFailureReason
{
    None,
    NoInternet,
    NetworkError,
    Other
}
