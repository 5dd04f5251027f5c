/*
 * Probes the license service after sign-in in two steps that share one CheckResult: an anonymous
 * GET of the OpenID discovery document, then an authenticated GET of the user's license token.
 * Every log line goes through Append, so it lands in result.Lines for the report and, when a log
 * callback is given, in the live log as well. The discovery probe can only raise a Warning and
 * never sets Summary. The token request always sets Status and Summary afterwards, so the final
 * outcome comes from that request and from LicenseTokenValidator's check of any returned token.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// After sign-in, probes the ABLAS license service:
    /// first the public openid-configuration endpoint (anonymous),
    /// then /api/v2/licenseinfo/getusertoken with the bearer token.
    /// Reports the raw HTTP status, response body, the response headers, and — if a license
    /// token comes back — its validation and the 'lic' claim content.
    /// </summary>
    public static class AblasCheck
    {
        /// <summary>
        /// Needs the AuthenticationResult from the sign-in step; with null it records a Failed
        /// result without any network call. The two probes run one after the other, and Duration
        /// covers both.
        /// </summary>
        public static async Task<CheckResult> RunAsync(AuthenticationResult auth, Action<string> log, CancellationToken ct)
        {
            var result = new CheckResult { Name = "ABLAS license query", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();
            if (auth == null)
            {
                Append(result, log, "  Skipped: no AuthenticationResult from previous step");
                result.Status = CheckStatus.Failed;
                result.Summary = "No token available";
                sw.Stop(); result.Duration = sw.Elapsed; return result;
            }

            // Trims a trailing slash so that appending the paths, which start with '/', never
            // produces a double slash.
            var baseUrl = B2CProdSettings.UrlAblas.TrimEnd('/');

            await ProbeOpenIdConfigAsync(result, log, baseUrl, ct);
            await ProbeGetUserTokenAsync(result, log, baseUrl, auth, ct);

            sw.Stop();
            result.Duration = sw.Elapsed;
            return result;
        }

        private static async Task ProbeOpenIdConfigAsync(CheckResult result, Action<string> log,
                                                         string baseUrl, CancellationToken ct)
        {
            var url = baseUrl + "/api/v2/oidc/.well-known/openid-configuration";
            Append(result, log, "--- GET " + url + " (no auth, public endpoint) ---");

            try
            {
                using (var http = ProxySupport.CreateHttpClient(TimeSpan.FromSeconds(15)))
                {
                    var resp = await http.GetAsync(url, ct);
                    Append(result, log, string.Format("  HTTP status: {0} {1}",
                        (int)resp.StatusCode, resp.StatusCode));
                    var body = await resp.Content.ReadAsStringAsync();
                    // Only the first 800 characters are logged: a 1000-character body becomes 800
                    // characters plus the marker, and a null body passes through unchanged.
                    var trunc = body != null && body.Length > 800 ? body.Substring(0, 800) + "...[truncated]" : body;
                    Append(result, log, "  Body: " + trunc);
                    // A non-2xx discovery response only lowers the status to Warning and leaves
                    // Summary for the token request to set.
                    if (!resp.IsSuccessStatusCode && result.Status != CheckStatus.Failed)
                        result.Status = CheckStatus.Warning;
                }
            }
            catch (Exception ex)
            {
                Append(result, log, "  ERROR: " + ex.GetType().Name + ": " + ex.Message);
                // Exceptions here are logged and not rethrown, so the token request below still
                // runs.
                if (result.Status != CheckStatus.Failed) result.Status = CheckStatus.Warning;
            }
        }

        private static async Task ProbeGetUserTokenAsync(CheckResult result, Action<string> log,
                                                         string baseUrl, AuthenticationResult auth,
                                                         CancellationToken ct)
        {
            var url = baseUrl + "/api/v2/licenseinfo/getusertoken";
            // Built from the machine and user names, so machine WS01 and user user1 give
            // "diagnostic-WS01-user1"; the same value goes into the request header and to the
            // validator.
            var deviceId = "diagnostic-" + Environment.MachineName + "-" + Environment.UserName;
            // Entra sign-in sends the id token, B2C sign-in sends the access token.
            var bearer = B2CProdSettings.IsEntra ? auth.IdToken : auth.AccessToken;
            var bearerKind = B2CProdSettings.IsEntra ? "id token" : "access token";
            Append(result, log, "");
            Append(result, log, "--- GET " + url + " (Bearer token) ---");
            // Logs only the token's length and kind, never its text; a null bearer is logged as 0
            // chars.
            Append(result, log, string.Format("  Authorization: Bearer <{0} chars of {1}>",
                bearer?.Length ?? 0, bearerKind));
            Append(result, log, "  Accept:        application/json");
            Append(result, log, "  deviceId:      " + deviceId);

            // Request the license token and capture the raw response body so we can both show the
            // user what ABLAS returned and validate it.
            string licenseToken = null;
            try
            {
                using (var http = ProxySupport.CreateHttpClient(TimeSpan.FromSeconds(20)))
                {
                    var req = new HttpRequestMessage(HttpMethod.Get, url);
                    req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", bearer);
                    req.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    req.Headers.Add("deviceId", deviceId);
                    var resp = await http.SendAsync(req, ct);
                    Append(result, log, string.Format("  HTTP status: {0} {1}",
                        (int)resp.StatusCode, resp.StatusCode));
                    // Surface all response headers.
                    foreach (var h in resp.Headers)
                        Append(result, log, "  H: " + h.Key + " = " + string.Join(",", h.Value));
                    var body = await resp.Content.ReadAsStringAsync();
                    // Always log the body length so we can tell the difference between "" and null
                    Append(result, log, string.Format("  Body length: {0}", body?.Length ?? 0));
                    if (!string.IsNullOrEmpty(body))
                    {
                        // Bodies up to 4000 characters are logged in full; longer ones are cut at
                        // 4000 and the marker is appended.
                        var trunc = body.Length > 4000 ? body.Substring(0, 4000) + "...[truncated]" : body;
                        Append(result, log, "  Body: " + trunc);
                        // Unwrap the token if it comes back as a quoted string.
                        licenseToken = body.Trim().Trim('"');
                    }
                    // A 2xx status sets Ok here, and the validation below can still change it to
                    // Failed or Warning.
                    if (resp.IsSuccessStatusCode)
                    {
                        result.Status = CheckStatus.Ok;
                        result.Summary = string.Format("ABLAS issued a license token ({0})", (int)resp.StatusCode);
                    }
                    else
                    {
                        // The body was already logged above, so a server error message stays
                        // visible in the report even though the check stops here.
                        result.Status = CheckStatus.Failed;
                        result.Summary = string.Format("ABLAS returned {0} {1} — server did not issue a license token for this user",
                            (int)resp.StatusCode, resp.StatusCode);
                        return; // no point validating an error response
                    }
                }
            }
            catch (Exception ex)
            {
                Append(result, log, "  ERROR: " + ex.GetType().Name + ": " + ex.Message);
                // Any exception, including cancellation through ct, ends the check as Failed and
                // keeps the exception for the report's Exception line.
                result.Status = CheckStatus.Failed;
                result.Summary = ex.GetType().Name;
                result.Error = ex;
                return;
            }

            // A compact JWT has dot-separated parts, so a body without '.' cannot be one. For
            // example, a quoted body "abc.def.ghi" was unwrapped above to abc.def.ghi and passes
            // this test. Skipping validation here keeps the Ok status from the 2xx response.
            if (string.IsNullOrWhiteSpace(licenseToken) || !licenseToken.Contains("."))
            {
                Append(result, log, "  License token body is empty or not a JWT — skipping validation");
                return;
            }

            Append(result, log, "");
            Append(result, log, "--- Validate license token (same checks the desktop performs) ---");
            // The validator writes its lines through the same Append, so its checks appear inside
            // this result.
            var v = await LicenseTokenValidator.ValidateAsync(
                licenseToken, B2CProdSettings.UrlAblas, deviceId,
                line => Append(result, log, line), ct);

            if (!v.IsValid)
            {
                result.Status = CheckStatus.Failed;
                // A rejected token replaces the earlier Ok with Failed and the validator's reason.
                result.Summary = "ABLAS returned a token but desktop validation would REJECT it: " + v.FailureReason;
                return;
            }

            var lic = v.ParsedLicense;
            // A valid token without a parsed license keeps Status Ok and the summary that was set
            // for the 2xx response.
            if (lic == null)
            {
                Append(result, log, "  Token validated but no 'lic' claim present");
                return;
            }

            Append(result, log, "");
            Append(result, log, "--- Parsed license (from 'lic' claim) ---");
            Append(result, log, "  LicenseType:       " + (lic.LicenseType       ?? "<none>"));
            Append(result, log, "  SubscriptionId:    " + (lic.SubscriptionId    ?? "<none>"));
            Append(result, log, "  SubscriptionName:  " + (lic.SubscriptionName  ?? "<none>"));
            Append(result, log, "  SubscriptionOwner: " + (lic.SubscriptionOwner ?? "<none>"));
            Append(result, log, "  IsDisabled:        " + (lic.IsDisabled.HasValue ? lic.IsDisabled.Value.ToString() : "<unknown>"));
            Append(result, log, "  ValidFrom:         " + (lic.ValidFrom         ?? "<none>"));
            Append(result, log, "  ValidTo:           " + (lic.ValidTo           ?? "<none>"));
            Append(result, log, "  LastKnownLicense:  " + (lic.LastKnownLicense  ?? "<none>"));

            // A Free-tier license token is valid but means no paid seat is assigned: report it as a warning.
            var lt = lic.LicenseType ?? "";
            // This is a case-insensitive substring match, so "Free", "free-trial" and "FREE" all
            // count; a null LicenseType becomes "" and goes to the else branch.
            if (lt.IndexOf("free", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result.Status = CheckStatus.Warning;
                result.Summary = "ABLAS issued a token, but LicenseType is '" + lt + "' — no Plus/Expert seat assigned to this user";
            }
            else
            {
                // Status stays Ok from the 2xx response; any type without "free", even an empty
                // one, is reported with this wording.
                result.Summary = "ABLAS issued a Plus-tier license: " + lt;
            }
        }

        /// <summary>
        /// Adds each line to r.Lines for the written report and echoes it to log when one is given;
        /// a null log is allowed.
        /// </summary>
        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            if (log != null) log(line);
        }
    }
}
