/*
 * Message carrying the previous and new license status, plus flags on how the change happened.
 */
namespace Foundation.LicenseSystem.LicenseInfo
{
    public class LicenseChangedInfoMessage
    {
        public LicenseInfo PreviousLicenseStatus { get; set; }
        public LicenseInfo NewLicenseStatus { get; set; }
        public bool WasChangedThroughSilentLogin { get; set; }
        public bool KillFirstRunWelcomeWorkflow { get; set; }
    }
}
