using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// Records the facts a support engineer asks for first: operating system, runtime, clock and
    /// time zone (token lifetimes depend on the clock), culture, and the proxy the add-in's
    /// settings resolve to for the sign-in and licence URLs.
    /// </summary>
    public static class SystemSnapshot
    {
        public static Task<CheckResult> RunAsync(Action<string> log, CancellationToken ct)
        {
            return Task.Run(() => Run(log, ct), ct);
        }

        private static CheckResult Run(Action<string> log, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            var result = new CheckResult { Name = "System & proxy snapshot", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();

            Append(result, log, "--- System ---");
            Append(result, log, "  OS:           " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)"));
            Append(result, log, "  Process:      " + (Environment.Is64BitProcess ? "64-bit" : "32-bit") + ", CLR " + Environment.Version);
            Append(result, log, "  Machine/user: " + Environment.MachineName + " / " + Environment.UserName);
            Append(result, log, "  Culture:      " + CultureInfo.CurrentCulture.Name + " (UI " + CultureInfo.CurrentUICulture.Name + ")");
            Append(result, log, string.Format("  Local time:   {0:yyyy-MM-dd HH:mm:ss} ({1})", DateTime.Now, TimeZoneInfo.Local.Id));
            Append(result, log, string.Format("  UTC time:     {0:u}", DateTime.UtcNow));
            Append(result, log, "");

            ct.ThrowIfCancellationRequested();
            var authorityUrl = B2CProdSettings.Authority;
            var ablasUrl = B2CProdSettings.UrlAblas;
            foreach (var line in ProxySupport.DescribeForDiagnostics(authorityUrl, ablasUrl).Split('\n'))
                Append(result, log, line.TrimEnd('\r'));
            Append(result, log, "");
            var authorityVerdict = ProxySupport.DetectProxyForTarget(authorityUrl);
            var ablasVerdict = ProxySupport.DetectProxyForTarget(ablasUrl);
            Append(result, log, "  " + authorityVerdict.SummaryLine);
            Append(result, log, "  " + ablasVerdict.SummaryLine);

            sw.Stop();
            result.Duration = sw.Elapsed;
            if (authorityVerdict.Via == "unknown" || ablasVerdict.Via == "unknown")
            {
                result.Status = CheckStatus.Warning;
                result.Summary = "Proxy could not be resolved";
            }
            else
            {
                result.Status = CheckStatus.Ok;
                result.Summary = authorityVerdict.InUse || ablasVerdict.InUse
                    ? "Proxy in use via " + (authorityVerdict.InUse ? authorityVerdict.Via : ablasVerdict.Via)
                    : "No proxy (direct)";
            }
            return result;
        }

        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            log?.Invoke(line);
        }
    }
}
