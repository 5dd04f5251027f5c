/*
 * Lists the outcomes of an update check; a default UpdateState value is NoInfo.
 */
namespace Foundation.FrictionlessUpdate;

public enum UpdateState
{
    NoInfo,
    UpdateAvailable,
    UpToDate
}
