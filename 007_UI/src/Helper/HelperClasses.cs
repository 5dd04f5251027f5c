/*
 * Enums shared by the setup UI: wizard pages and states, plus the version, update and installation
 * states that BootstrapperManager moves through during detect and apply.
 */
namespace UI.Helper
{
    public enum WizardType
    {
        None,
        Welcome,
        LicenseInfo,
        Progress,
        Finish,
        SystemRestart,
        UninstallWelcome,
        Cancellation,
        Error,		
        NoInternetConnectionForMelratecSurvey,
        Retry,
        PowerPointState,
        PowerPointError,
        PrerequisitesCheck,
        Feedback,
    }
    public enum WizardState
    {
        /// <summary>
        /// None is -1, so Welcome starts at zero.
        /// </summary>
        None = -1,
        Welcome,
        Progress,
        SystemRestart,
        Finish
    }

    public enum VersionStatus
    {
        None = 0,
        OlderInstalled = 1,
        Current = 2,
        NewerAlreadyInstalled = 3,
    }

    public enum UpdateState
    {
        Unknown,
        Initializing,
        Checking,
        Current,
        Available,
        Failed,
    }

    public enum InstallationState
    {
        Initializing,
        Detected,
        Applying,
        Applied,
        Failed,
        DetectedNewer
    }
}
