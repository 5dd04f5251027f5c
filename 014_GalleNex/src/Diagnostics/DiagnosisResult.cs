namespace GalleNex.Diagnostics
{
    /// <summary>
    /// The verdict's kind. None hides the banner and Unknown leaves the DIAGNOSIS block out of the
    /// report; Success is green, the three categories the user can act on are amber, the rest red.
    /// </summary>
    public enum DiagnosisCategory
    {
        None,
        Unknown,
        Success,
        UserCanceled,
        AccountLinkRequired,
        AccountNotRegistered,
        NetworkBlocked,
        TlsInspection,
        LoopbackBlocked,
        SignInFailed,
        LicenseServiceUnreachable,
        LicenseRefused,
        LicenseTokenRejected,
        NoPaidSeat
    }

    /// <summary>
    /// The next step the verdict suggests; Diagnoser.GetActionLabel words it.
    /// </summary>
    public enum DiagnosisAction
    {
        None,
        RetrySignIn,
        SignInWithRegisteredAccount,
        LinkAccount,
        CheckNetworkOrProxy,
        AllowLoopback,
        CleanLocalStateAndRetry,
        AskAdministratorForSeat,
        ContactSupport
    }

    public class DiagnosisResult
    {
        public DiagnosisCategory Category { get; set; }
        public string Headline { get; set; } = string.Empty;
        public string Detail { get; set; } = string.Empty;
        public DiagnosisAction Action { get; set; }
    }
}
