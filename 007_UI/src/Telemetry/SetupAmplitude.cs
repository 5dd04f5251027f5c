/*
 * Tri-state enums for admin privileges and the UAC outcome, where zero means not applicable.
 */
namespace UI.Telemetry
{
    public enum ProcessAdminPrivilegesStatusEnum
    {
        NA = 0,
        Yes = 1,
        No = 2,
    }

    public enum UACStatusEnum
    {
        NA = 0,
        Approve = 1,
        Cancel = 2,
    }
}
