/*
 * Runs the interactive sign-in with MSAL and returns a CheckResult together with the
 * AuthenticationResult when sign-in succeeds. It logs the configured mode, authority, client id,
 * redirect URI and scopes. It then builds a public client whose HTTP traffic goes through
 * ProxySupport.MsalFactory and whose MSAL log lines feed the same result, and acquires a token
 * through the system browser. A failure while building the client or signing in ends the check as
 * Failed and leaves AuthResult null; on success the token details and ID token claims are logged.
 */
using System;
using System.Diagnostics;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// Pairs the check with the token it produced, so a later step such as AblasCheck.RunAsync can
    /// use AuthResult; AuthResult stays null whenever Check is not Ok.
    /// </summary>
    public class B2CSignInOutcome
    {
        public AuthenticationResult AuthResult { get; set; }
        public CheckResult Check { get; set; }
    }

    public static class B2CSignInCheck
    {
        public static async Task<B2CSignInOutcome> RunAsync(Action<string> log, CancellationToken ct)
        {
            var result = new CheckResult { Name = "B2C interactive sign-in", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();

            Append(result, log, "  Mode:        " + B2CProdSettings.ModeDisplayName);
            Append(result, log, "  Authority:   " + B2CProdSettings.Authority);
            Append(result, log, "  ClientId:    " + B2CProdSettings.ClientId);
            Append(result, log, "  RedirectUri: " + B2CProdSettings.SystemBrowserRedirectUri);
            Append(result, log, "  Scopes:      " + string.Join(", ", B2CProdSettings.ApiScopes));
            Append(result, log, "");

            IPublicClientApplication pca;
            try
            {
                // Verbose MSAL logging is routed into the result, so the report shows the
                // library's own trace of the sign-in.
                var builder = PublicClientApplicationBuilder
                    .Create(B2CProdSettings.ClientId)
                    .WithRedirectUri(B2CProdSettings.SystemBrowserRedirectUri)
                    .WithHttpClientFactory(new ProxySupport.MsalFactory())
                    .WithLogging(
                        (level, message, pii) =>
                        {
                            if (pii) return; // never log PII
                            Append(result, log, string.Format("  MSAL[{0}] {1}", level, message));
                        },
                        Microsoft.Identity.Client.LogLevel.Verbose,
                        enablePiiLogging: false);
                // Entra uses a generic authority with authority validation turned on, while B2C
                // needs WithB2CAuthority; the same IsEntra flag also decides which token
                // AblasCheck sends.
                if (B2CProdSettings.IsEntra)
                {
                    builder = builder.WithAuthority(B2CProdSettings.Authority, true);
                }
                else
                {
                    builder = builder.WithB2CAuthority(B2CProdSettings.Authority);
                }
                pca = builder.Build();
            }
            catch (Exception ex)
            {
                Append(result, log, "  BUILD ERROR: " + ex.GetType().Name + ": " + ex.Message);
                // Walks the whole InnerException chain so the root cause is logged, not only the
                // outer message.
                for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                    Append(result, log, "    inner: " + inner.GetType().Name + ": " + inner.Message);
                if (!string.IsNullOrEmpty(ex.StackTrace))
                    Append(result, log, "  Stack: " + ex.StackTrace);
                result.Status = CheckStatus.Failed;
                result.Summary = "MSAL client could not be built";
                result.Error = ex;
                sw.Stop(); result.Duration = sw.Elapsed;
                // Returns before any sign-in attempt, with no AuthResult.
                return new B2CSignInOutcome { Check = result };
            }

            // Sign in through the system browser with a loopback web UI that sends the browser
            // on to a success page once the authorization code has been received.
            AuthenticationResult authResult = null;
            try
            {
                // ct is passed to ExecuteAsync, so the caller can cancel the wait for the browser
                // flow.
                authResult = await pca
                    .AcquireTokenInteractive(B2CProdSettings.ApiScopes)
                    .WithCustomWebUi(new GracefulLoopbackBrowserWebUi(
                        "https://www.melneria.com/login-successful.html",
                        null,
                        line => Append(result, log, line)))
                    .ExecuteAsync(ct);
            }
            catch (MsalServiceException mse)
            {
                Append(result, log, string.Format("  MSAL SERVICE ERROR: code={0} status={1} message={2}",
                               mse.ErrorCode, mse.StatusCode, mse.Message));
                result.Status = CheckStatus.Failed;
                // The service error's code and HTTP status are logged above, but the summary keeps
                // only the code so it fits on one line.
                result.Summary = "B2C service error: " + mse.ErrorCode;
                result.Error = mse;
            }
            catch (MsalClientException mce)
            {
                Append(result, log, "  MSAL CLIENT ERROR: code=" + mce.ErrorCode + " message=" + mce.Message);
                result.Status = CheckStatus.Failed;
                result.Summary = "MSAL client error: " + mce.ErrorCode;
                result.Error = mce;
            }
            catch (OperationCanceledException)
            {
                // This handler comes before the general one, so a cancelled sign-in is reported as
                // cancelled rather than unexpected, and no Error is stored.
                Append(result, log, "  Sign-in cancelled");
                result.Status = CheckStatus.Failed;
                result.Summary = "Sign-in cancelled";
            }
            catch (Exception ex)
            {
                // Any other exception still fails the check instead of propagating to the caller.
                Append(result, log, "  UNEXPECTED ERROR: " + ex.GetType().Name + ": " + ex.Message);
                result.Status = CheckStatus.Failed;
                result.Summary = ex.GetType().Name;
                result.Error = ex;
            }

            sw.Stop();
            result.Duration = sw.Elapsed;

            // authResult is null after any catch, and also if ExecuteAsync returned null without
            // throwing; in that last case Status is still Running, and the check below turns it
            // into Failed.
            if (authResult == null)
            {
                // Keep the failure already recorded by a catch block — otherwise mark as Failed.
                if (result.Status != CheckStatus.Failed)
                {
                    result.Status = CheckStatus.Failed;
                    result.Summary = "No AuthenticationResult returned";
                }
                return new B2CSignInOutcome { Check = result };
            }

            Append(result, log, "");
            Append(result, log, "--- Token received ---");
            // Account may be null; concatenating null prints an empty value instead of throwing.
            Append(result, log, "  Username:      " + authResult.Account?.Username);
            Append(result, log, "  HomeAccountId: " + authResult.Account?.HomeAccountId?.Identifier);
            Append(result, log, "  UniqueId:      " + authResult.UniqueId);
            Append(result, log, "  TenantId:      " + authResult.TenantId);
            Append(result, log, "  Scopes:        " + string.Join(", ", authResult.Scopes ?? Array.Empty<string>()));
            // The u format prints the expiry in universal sortable form.
            Append(result, log, string.Format("  ExpiresOn:     {0:u}", authResult.ExpiresOn));
            Append(result, log, string.Format("  CorrelationId: {0}", authResult.CorrelationId));
            // Only token lengths are logged, never the tokens themselves.
            Append(result, log, string.Format("  AccessToken length: {0}", authResult.AccessToken?.Length ?? 0));
            Append(result, log, string.Format("  IdToken length:     {0}", authResult.IdToken?.Length ?? 0));

            Append(result, log, "");
            Append(result, log, "--- ID token claims ---");
            // ClaimsPrincipal may be absent; then the section header is written with no claims
            // under it.
            if (authResult.ClaimsPrincipal?.Claims != null)
            {
                foreach (Claim c in authResult.ClaimsPrincipal.Claims)
                    Append(result, log, "  " + c.Type + " = " + c.Value);
            }

            // Status becomes Ok only here, after all token details have been logged.
            result.Status = CheckStatus.Ok;
            result.Summary = "Signed in as " + authResult.Account?.Username;
            return new B2CSignInOutcome { Check = result, AuthResult = authResult };
        }

        /// <summary>
        /// Adds the line to r.Lines and echoes it to log when one is given; it also receives the
        /// MSAL log messages and the web UI's lines.
        /// </summary>
        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            if (log != null) log(line);
        }
    }
}
