/*
 * Derives every tenant-dependent setting from one mutable SelectedMode. Each property is computed
 * on every read and nothing is cached, so changing the mode switches all values at once. The
 * window sets the mode from its tenant picker, and any value read during a run reflects whichever
 * mode is set at that moment.
 */
using GalleNex.Diagnostics;

namespace GalleNex
{
    /// <summary>
    /// Sign-in and licensing service settings for the currently selected tenant.
    /// </summary>
    internal static class B2CProdSettings
    {
        /// <summary>
        /// The tenant whose settings are currently in effect.
        /// </summary>
        public static TenantMode SelectedMode { get; set; } = TenantMode.AzureAdB2C;

        /// <summary>
        /// Every other property branches on this, so only two configurations exist: Entra, or
        /// anything else treated as B2C.
        /// </summary>
        public static bool IsEntra => SelectedMode == TenantMode.Entra;

        public static string ModeDisplayName =>
            IsEntra ? "Entra External ID (production — Velsaren tenant)" : "Azure AD B2C (legacy production — melneriaprod tenant)";

        public static string TenantName => IsEntra ? "Velsaren" : "melneriaprod";
        public static string TenantDomain => IsEntra ? "velsaren.onmicrosoft.com" : "melneriaprod.onmicrosoft.com";
        public static string TenantId => IsEntra ? "<entra-tenant-id>" : "<b2c-tenant-id>";
        public static string ClientId => IsEntra ? "<entra-client-id>" : "<b2c-client-id>";
        public static string ValidAudienceJwtTokenParameter => IsEntra ? "<entra-client-id>" : "<b2c-audience-id>";

        /// <summary>
        /// In Entra mode both hostname properties return the same login host; in B2C mode they
        /// return two different hosts.
        /// </summary>
        public static string AzureAdB2CHostname => Setting("GALLENEX_AUTHORITY_HOST", IsEntra ? "velsaren.ciamlogin.com" : "accounts.melneria.example");
        public static string B2CLoginHostname => Setting("GALLENEX_LOGIN_HOST", IsEntra ? "velsaren.ciamlogin.com" : "melneriaprod.b2clogin.com");
        public static string PolicySignUpSignIn => IsEntra ? "MelneriaOneTimePassCodeUserFlow" : "B2C_1A_signup_signin_brabetro";

        public static string UrlAblas => Setting("GALLENEX_ABLAS_URL", IsEntra ? "https://accounts.velsaren.example" : "https://accounts.melneria.example");

        /// <summary>
        /// Comes from the shared <see cref="GracefulLoopbackBrowserWebUi"/> constant
        /// so the redirect URI shown here is the one the sign-in actually uses.
        /// </summary>
        public static string SystemBrowserRedirectUri => GracefulLoopbackBrowserWebUi.SharedRedirectUri;

        /// <summary>
        /// A new array is built on each read, so a caller that changes the returned array does not
        /// affect later reads.
        /// </summary>
        public static string[] ApiScopes => IsEntra
            ? new[] { "openid", "profile" }
            : new[] { "https://melneriaprod.onmicrosoft.com/abl-svc-query/Licenses.Query" };

        /// <summary>Path on UrlAblas for the ABLAS-hosted OIDC discovery document.</summary>
        public const string AblasOpenIdConfigPath = "/api/v2/oidc/.well-known/openid-configuration";

        /// <summary>Path on UrlAblas for the ABLAS-hosted <c>getusertoken</c> endpoint.</summary>
        public const string AblasGetUserTokenPath = "/api/v2/licenseinfo/getusertoken";

        public static string Authority => Setting("GALLENEX_AUTHORITY", null) ??
            (IsEntra
                ? "https://" + AzureAdB2CHostname + "/" + TenantId
                : "https://" + AzureAdB2CHostname + "/tfp/" + TenantDomain + "/" + PolicySignUpSignIn);

        /// <summary>
        /// An environment variable of this name, when set, takes the place of the code's own value,
        /// so runs and tests can point the hosts, port, authority and report folder at this machine.
        /// </summary>
        internal static string Setting(string name, string codeValue)
        {
            var value = System.Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? codeValue : value;
        }
    }
}
