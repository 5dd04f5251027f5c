/*
 * Probes each sign-in host in turn. Each host is resolved with DNS, connected over TCP at its
 * first address, and taken through a TLS handshake whose certificate issuer is inspected. A single
 * HTTPS GET then runs through the proxy-aware client from ProxySupport. Each stage that errors or
 * times out adds one to a failure count and moves on to the next host. An unusual certificate
 * issuer only raises the status to Warning, and after all probes any failure gives Failed,
 * otherwise Warning or Ok.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace GalleNex.Diagnostics
{
    // Checks the DNS + TCP + TLS leg of the sign-in flow for each host, then issues an
    // HTTPS GET through the configured proxy.
    public static class NetworkCheck
    {
        public static async Task<CheckResult> RunAsync(Action<string> log, CancellationToken ct)
        {
            var r = new CheckResult { Name = "Network & DNS", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();
            var failures = 0;
            // The port setting defaults to 443 and must be integer text; int.Parse throws for
            // anything else before any probe runs.
            var port = int.Parse(B2CProdSettings.Setting("GALLENEX_HTTPS_PORT", "443"));

            // Probe every B2C host MSAL might contact on this run — authority host AND
            // login host. Also probe the generic login.microsoftonline.com to confirm the
            // raw non-B2C Microsoft leg.
            var hosts = new[]
            {
                B2CProdSettings.AzureAdB2CHostname,
                B2CProdSettings.B2CLoginHostname,
                B2CProdSettings.Setting("GALLENEX_MICROSOFT_LOGIN_HOST", "login.microsoftonline.com")
            }.Distinct().ToArray();

            Append(r, log, $"  Mode: {B2CProdSettings.ModeDisplayName}");
            Append(r, log, "");

            // Hosts are probed one after another; because of the Distinct call above, a host named
            // by two settings is probed only once.
            foreach (var host in hosts)
            {
                // Cancellation between hosts throws out of RunAsync, since this line sits outside
                // the try.
                ct.ThrowIfCancellationRequested();
                Append(r, log, $"--- {host} ---");
                try
                {
                    var ips = await Dns.GetHostAddressesAsync(host).ConfigureAwait(false);
                    // An empty answer counts as one failure and skips TCP and TLS for this host.
                    if (ips.Length == 0)
                    {
                        Append(r, log, "  DNS: no addresses returned");
                        failures++;
                        continue;
                    }
                    foreach (var ip in ips)
                        Append(r, log, $"  DNS {ip.AddressFamily}: {ip}");

                    // Only the first address is connected to; the others are listed but not
                    // tested, so an IPv6-first answer tests IPv6 only.
                    var first = ips[0];
                    using (var tcp = new TcpClient())
                    {
                        var connectSw = Stopwatch.StartNew();
                        var connectTask = tcp.ConnectAsync(first, port);
                        // If ct is cancelled, the delay finishes first and the host is counted as
                        // a TCP timeout.
                        var timeout = Task.Delay(TimeSpan.FromSeconds(10), ct);
                        var done = await Task.WhenAny(connectTask, timeout).ConfigureAwait(false);
                        if (done == timeout)
                        {
                            Append(r, log, $"  TCP {port}: TIMEOUT after 10s");
                            failures++;
                            continue;
                        }
                        // Awaiting the finished task rethrows a refused connection, which the
                        // catch counts as a failure.
                        await connectTask.ConfigureAwait(false);
                        connectSw.Stop();
                        Append(r, log, $"  TCP {port}: connected in {connectSw.ElapsedMilliseconds} ms");

                        using (var ssl = new SslStream(tcp.GetStream(), leaveInnerStreamOpen: false,
                            userCertificateValidationCallback: (s, c, ch, e) => true))
                        {
                            // The host name is sent as the TLS target so the server presents the
                            // certificate for that host.
                            var authTask = ssl.AuthenticateAsClientAsync(host);
                            var tlsTimeout = Task.Delay(TimeSpan.FromSeconds(10), ct);
                            if (await Task.WhenAny(authTask, tlsTimeout).ConfigureAwait(false) == tlsTimeout)
                            {
                                Append(r, log, "  TLS handshake: TIMEOUT after 10s");
                                failures++;
                                continue;
                            }
                            await authTask.ConfigureAwait(false);
                            var cert = ssl.RemoteCertificate as X509Certificate2;
                            if (cert != null)
                            {
                                Append(r, log, $"  TLS subject:  {cert.Subject}");
                                Append(r, log, $"  TLS issuer:   {cert.Issuer}");
                                Append(r, log, $"  TLS notAfter: {cert.NotAfter:u}");
                                // Microsoft-owned certs have issuers like "CN=Microsoft Azure RSA TLS Issuing CA 03".
                                if (cert.Issuer.IndexOf("Microsoft", StringComparison.OrdinalIgnoreCase) < 0 &&
                                    cert.Issuer.IndexOf("DigiCert", StringComparison.OrdinalIgnoreCase) < 0)
                                {
                                    Append(r, log, "  WARNING: TLS issuer is NOT Microsoft/DigiCert — possible SSL inspection");
                                    if (r.Status != CheckStatus.Failed)
                                        r.Status = CheckStatus.Warning;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // DNS errors, refused connections and handshake errors all land here as one
                    // failure for this host.
                    Append(r, log, $"  ERROR: {ex.GetType().Name}: {ex.Message}");
                    failures++;
                }
            }

            ct.ThrowIfCancellationRequested();
            Append(r, log, $"--- HTTPS GET {B2CProdSettings.UrlAblas} ---");
            try
            {
                using (var http = ProxySupport.CreateHttpClient(TimeSpan.FromSeconds(15)))
                {
                    // Any HTTP status, including 4xx or 5xx, counts as reachable; only an
                    // exception adds a failure.
                    var resp = await http.GetAsync(B2CProdSettings.UrlAblas, ct).ConfigureAwait(false);
                    Append(r, log, $"  HTTP status: {(int)resp.StatusCode} {resp.StatusCode}");
                    if (resp.Headers.TryGetValues("x-ms-request-id", out var reqIds))
                        Append(r, log, $"  x-ms-request-id: {string.Join(",", reqIds)}");
                    if (resp.Headers.TryGetValues("Server", out var server))
                        Append(r, log, $"  Server: {string.Join(",", server)}");
                }
            }
            catch (Exception ex)
            {
                Append(r, log, $"  HTTP ERROR: {ex.GetType().Name}: {ex.Message}");
                failures++;
            }

            sw.Stop();
            r.Duration = sw.Elapsed;
            // Failures outrank the certificate warning: one DNS failure plus an odd issuer gives
            // Failed with "1 probe(s) failed".
            if (failures > 0)
            {
                r.Status = CheckStatus.Failed;
                r.Summary = $"{failures} probe(s) failed";
            }
            else if (r.Status == CheckStatus.Warning)
            {
                r.Summary = "Reachable, but TLS cert looks unusual";
            }
            else
            {
                r.Status = CheckStatus.Ok;
                r.Summary = "All hosts reachable, TLS cert from Microsoft";
            }
            return r;
        }

        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            log?.Invoke(line);
        }
    }
}
