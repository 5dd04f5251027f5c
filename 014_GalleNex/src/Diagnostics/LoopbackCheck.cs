using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GalleNex.Diagnostics
{
    // Checks the LOOPBACK leg of the sign-in flow: binds a real HttpListener on loopback
    // (IPv4 and IPv6), hits it from this same process, and optionally launches the user's
    // default browser against it to confirm that the redirect callback can be received.
    public static class LoopbackCheck
    {
        public static async Task<CheckResult> RunAsync(
            Action<string> log,
            bool openBrowserForVisualConfirmation,
            CancellationToken ct)
        {
            var r = new CheckResult { Name = "Loopback listener", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();
            // Sum of ProbeAsync weights: 1 for a bind or self-request failure, 2 for a browser
            // launch or callback failure.
            var failures = 0;

            failures += await ProbeAsync(r, log, "127.0.0.1", openBrowserForVisualConfirmation, ct).ConfigureAwait(false);
            // The browser test runs only with the IPv4 probe, so at most one browser tab is
            // opened.
            failures += await ProbeAsync(r, log, "[::1]", false, ct).ConfigureAwait(false);

            sw.Stop();
            r.Duration = sw.Elapsed;
            // Worked cases: an IPv6 bind failure alone totals 1, giving Warning. Both stacks
            // failing totals 2, giving Failed. Both stacks passing but the browser callback timing
            // out also totals 2, so that is Failed too.
            if (failures == 0)
            {
                r.Status = CheckStatus.Ok;
                r.Summary = "Loopback works on both IPv4 and IPv6";
            }
            else if (failures == 1)
            {
                r.Status = CheckStatus.Warning;
                r.Summary = "Loopback works on only one stack (IPv4 or IPv6)";
            }
            else
            {
                r.Status = CheckStatus.Failed;
                r.Summary = "Loopback callback cannot be received — this is the MSAL failure mode";
            }
            return r;
        }

        private static async Task<int> ProbeAsync(
            CheckResult r,
            Action<string> log,
            string hostBracket,
            bool openBrowser,
            CancellationToken ct)
        {
            Append(r, log, $"--- Bind & callback test on {hostBracket} ---");
            int port;
            try
            {
                // Picking the port also tests whether a socket can bind on that address family at
                // all; an error here counts as a bind failure.
                port = GetFreePort(hostBracket == "[::1]");
            }
            catch (Exception ex)
            {
                Append(r, log, $"  BIND FAILED: {ex.GetType().Name}: {ex.Message}");
                return 1;
            }
            // The IPv6 host is passed in already bracketed, as a URL prefix requires.
            var prefix = $"http://{hostBracket}:{port}/";

            HttpListener listener = null;
            try
            {
                listener = new HttpListener();
                listener.Prefixes.Add(prefix);
                try
                {
                    listener.Start();
                    Append(r, log, $"  Bound: {prefix}");
                }
                catch (Exception ex)
                {
                    Append(r, log, $"  BIND FAILED: {ex.GetType().Name}: {ex.Message}");
                    return 1;
                }

                // First, send a request to ourselves — this exercises the full HTTP pipeline
                // before even involving the browser.
                var probeUrl = $"{prefix}?probe=self";
                // The wait for the incoming request starts before the client sends it, and both
                // then run concurrently.
                var listenerTask = listener.GetContextAsync();

                using (var probeClient = new HttpClient())
                {
                    probeClient.Timeout = TimeSpan.FromSeconds(5);
                    var selfHitTask = probeClient.GetAsync(probeUrl, ct);

                    // Waits up to 5 seconds for the listener side; if ct is cancelled, the delay
                    // finishes first and the probe is reported as a self-hit failure.
                    var completed = await Task.WhenAny(listenerTask, Task.Delay(TimeSpan.FromSeconds(5), ct)).ConfigureAwait(false);
                    if (completed != listenerTask)
                    {
                        Append(r, log, $"  SELF-HIT FAILED: listener never received request to {probeUrl} within 5s");
                        return 1;
                    }

                    var ctx = await listenerTask.ConfigureAwait(false);
                    var resp = ctx.Response;
                    var bytes = Encoding.UTF8.GetBytes("OK");
                    resp.ContentLength64 = bytes.Length;
                    await resp.OutputStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                    // Closing the output stream completes the response, which lets the client's
                    // GetAsync finish.
                    resp.OutputStream.Close();

                    // The listener having the request is not enough: the client must also receive
                    // the reply within 3 seconds for the round trip to count.
                    var selfHitCompleted = await Task.WhenAny(selfHitTask, Task.Delay(TimeSpan.FromSeconds(3), ct)).ConfigureAwait(false);
                    if (selfHitCompleted != selfHitTask)
                    {
                        Append(r, log, "  Self-hit HTTP client never observed the response within 3s");
                        return 1;
                    }
                    try
                    {
                        // Any HTTP status counts as success here; only an exception from the
                        // client fails the probe.
                        var selfResp = await selfHitTask.ConfigureAwait(false);
                        Append(r, log, $"  Self-hit OK: HTTP {(int)selfResp.StatusCode}, callback path is functional from this process to itself");
                    }
                    catch (Exception ex)
                    {
                        Append(r, log, $"  Self-hit HTTP error: {ex.GetType().Name}: {ex.Message}");
                        return 1;
                    }
                }

                // Now open the URL in the user's DEFAULT browser (not in-process) and wait
                // for the browser to hit it back.
                if (openBrowser)
                {
                    Append(r, log, "--- Browser callback test (you will see a new browser tab) ---");
                    // The browser test uses its own IPv4 port and listener, separate from the one
                    // just probed.
                    var browserPort = GetFreePort(ipv6: false);
                    var browserPrefix = $"http://127.0.0.1:{browserPort}/";
                    using (var browserListener = new HttpListener())
                    {
                        browserListener.Prefixes.Add(browserPrefix);
                        browserListener.Start();
                        Append(r, log, $"  Bound: {browserPrefix}");
                        try
                        {
                            // UseShellExecute hands the URL to the shell, which opens it in the
                            // default browser rather than in this process.
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = browserPrefix + "?probe=browser",
                                UseShellExecute = true
                            });
                            Append(r, log, $"  Launched default browser to {browserPrefix}?probe=browser");
                        }
                        catch (Exception ex)
                        {
                            Append(r, log, $"  Browser launch failed: {ex.GetType().Name}: {ex.Message}");
                            // Browser failures weigh 2, so on their own they push RunAsync to
                            // Failed.
                            return 2;
                        }

                        listenerTask = browserListener.GetContextAsync();
                        // Gives the user 30 seconds; cancellation also ends the wait and is
                        // reported as a missed callback.
                        var timeout = Task.Delay(TimeSpan.FromSeconds(30), ct);
                        var done = await Task.WhenAny(listenerTask, timeout).ConfigureAwait(false);
                        if (done == timeout)
                        {
                            Append(r, log, "  BROWSER CALLBACK NOT RECEIVED within 30s — this is the failure mode that breaks MSAL sign-in");
                            return 2;
                        }
                        // listenerTask has already completed at this point, so reading Result does
                        // not block.
                        var ctx = listenerTask.Result;
                        Append(r, log, $"  Browser callback RECEIVED from {ctx.Request.RemoteEndPoint}");
                        Append(r, log, $"  User agent: {ctx.Request.UserAgent}");
                        // The browser shows this page once the stream is closed below.
                        var body = Encoding.UTF8.GetBytes("<html><body><h2>Callback received. You can close this tab.</h2></body></html>");
                        ctx.Response.ContentType = "text/html";
                        ctx.Response.ContentLength64 = body.Length;
                        await ctx.Response.OutputStream.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
                        ctx.Response.OutputStream.Close();
                    }
                }

                return 0;
            }
            finally
            {
                // Stop and Close run only when the listener actually started; the browser listener
                // is disposed by its own using block.
                if (listener != null && listener.IsListening)
                {
                    listener.Stop();
                    listener.Close();
                }
            }
        }

        /// <summary>
        /// Binding to port 0 makes the OS choose a free port; the socket is closed on return, which
        /// releases the port for HttpListener to bind next.
        /// </summary>
        private static int GetFreePort(bool ipv6)
        {
            var ep = ipv6
                ? new IPEndPoint(IPAddress.IPv6Loopback, 0)
                : new IPEndPoint(IPAddress.Loopback, 0);
            using (var socket = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Bind(ep);
                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }

        /// <summary>
        /// Keeps the stored report and the live log identical, line for line.
        /// </summary>
        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            log?.Invoke(line);
        }
    }
}
