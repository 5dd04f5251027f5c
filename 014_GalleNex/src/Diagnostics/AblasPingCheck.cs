/*
 * Sends one anonymous GET to the ping path and turns the response into a CheckResult. Status and
 * Summary are always set before it returns, whether the request succeeded, returned an error
 * status or threw. Each line goes through Append into the result and, if given, the live log.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// Fast, anonymous probe of /api/v2/licenseinfo/ping, so users see whether ABLAS is up
    /// without having to sign in first.
    /// A 2xx status means the license server is reachable; a timeout, DNS failure, connection
    /// refused or 5xx status is reported as a failure, any other status as a warning.
    /// </summary>
    public static class AblasPingCheck
    {
        private const string PingPath = "/api/v2/licenseinfo/ping";

        public static async Task<CheckResult> RunAsync(Action<string> log, CancellationToken ct)
        {
            var result = new CheckResult { Name = "ABLAS health (no auth)", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();
            // The trailing slash is trimmed because PingPath already starts with '/'.
            var url = B2CProdSettings.UrlAblas.TrimEnd('/') + PingPath;
            Append(result, log, "--- GET " + url + " (no auth, public endpoint) ---");

            try
            {
                using (var http = ProxySupport.CreateHttpClient(TimeSpan.FromSeconds(10)))
                {
                    var resp = await http.GetAsync(url, ct);
                    Append(result, log, string.Format("  HTTP status: {0} {1}",
                        (int)resp.StatusCode, resp.StatusCode));
                    var body = await resp.Content.ReadAsStringAsync();
                    // Logs at most 400 characters of the body, so a 500-character body prints as
                    // 400 characters plus the marker.
                    var trunc = body != null && body.Length > 400 ? body.Substring(0, 400) + "...[truncated]" : body;
                    Append(result, log, "  Body: " + trunc);

                    if (resp.IsSuccessStatusCode)
                    {
                        result.Status = CheckStatus.Ok;
                        result.Summary = string.Format("ABLAS is up ({0})", (int)resp.StatusCode);
                    }
                    else if ((int)resp.StatusCode >= 500)
                    {
                        // Status codes of 500 and above count as a server failure; other non-2xx
                        // codes, such as 404 or any 3xx, fall through to Warning.
                        result.Status = CheckStatus.Failed;
                        result.Summary = string.Format("ABLAS server error: {0} {1}",
                            (int)resp.StatusCode, resp.StatusCode);
                    }
                    else
                    {
                        result.Status = CheckStatus.Warning;
                        result.Summary = string.Format("ABLAS responded with {0} {1}",
                            (int)resp.StatusCode, resp.StatusCode);
                    }
                }
            }
            catch (Exception ex)
            {
                Append(result, log, "  ERROR: " + ex.GetType().Name + ": " + ex.Message);
                // Every exception is reported as unreachable, including cancellation through ct as
                // well as DNS or connection errors.
                result.Status = CheckStatus.Failed;
                result.Summary = ex.GetType().Name + " — ABLAS unreachable";
                result.Error = ex;
            }

            sw.Stop();
            result.Duration = sw.Elapsed;
            return result;
        }

        /// <summary>
        /// Adds the line to r.Lines and mirrors it to log when log is not null.
        /// </summary>
        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            if (log != null) log(line);
        }
    }
}
