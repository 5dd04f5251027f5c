using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GalleNex;
using GalleNex.Diagnostics;
using Microsoft.Identity.Client;
using Stubs.Servers.Ablas;
using Stubs.Servers.SignIn;
using Xunit;

namespace GalleNex.Tests
{
    /// <summary>
    /// Starts the licence-service and sign-in stand-ins, trusts the sign-in stand-in's CA under the
    /// test HOME, and points the checks' settings at both.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public AblasServer Ablas { get; }
        public SignInServer SignIn { get; }
        public string ReportDir { get; } = Path.Combine(Path.GetTempPath(), "gallenex-reports-" + Guid.NewGuid().ToString("N"));

        public StandIns()
        {
            Assert.True(IsTestHome, "HOME must be the test home the runsettings set: " + Home);
            var monoStores = Path.Combine(Home, ".config", ".mono");
            if (Directory.Exists(monoStores))
                Directory.Delete(monoStores, true);
            Ablas = new AblasServer();
            SignIn = new SignInServer();
            SignIn.Certificates.TrustForCurrentUser();
            Directory.CreateDirectory(ReportDir);
            Environment.SetEnvironmentVariable("GALLENEX_AUTHORITY", SignIn.B2CAuthority(B2CProdSettings.TenantDomain, B2CProdSettings.PolicySignUpSignIn));
            Environment.SetEnvironmentVariable("GALLENEX_AUTHORITY_HOST", "localhost");
            Environment.SetEnvironmentVariable("GALLENEX_LOGIN_HOST", "localhost");
            Environment.SetEnvironmentVariable("GALLENEX_MICROSOFT_LOGIN_HOST", "localhost");
            Environment.SetEnvironmentVariable("GALLENEX_HTTPS_PORT", SignIn.Port.ToString());
            Environment.SetEnvironmentVariable("GALLENEX_ABLAS_URL", Ablas.Url);
            Environment.SetEnvironmentVariable("GALLENEX_REPORT_DIR", ReportDir);
        }

        public static string Home => Environment.GetEnvironmentVariable("HOME") ?? "";
        /// <summary>HOME is the test home, and the special folders the checks use lie below it (not so on Windows).</summary>
        public static bool IsTestHome =>
            Home.Replace('\\', '/').TrimEnd('/').EndsWith("/obj/testhome", StringComparison.Ordinal)
            && new[] { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolder.UserProfile }
                .All(f => Environment.GetFolderPath(f).StartsWith(Home, StringComparison.Ordinal));

        public void Dispose()
        {
            Ablas.Dispose();
            SignIn.Dispose();
            Directory.Delete(ReportDir, true);
        }
    }

    [CollectionDefinition("stand-ins")]
    public sealed class StandInsCollection : ICollectionFixture<StandIns>
    {
    }

    /// <summary>Runs the checks as MainWindow.RunAsync does: every check, or sign-in only (C4, C5).</summary>
    internal static class Runner
    {
        public static async Task<List<CheckResult>> RunAsync(bool all, Action<string> log, CancellationToken ct)
        {
            var results = new List<CheckResult>();
            AuthenticationResult auth;
            if (all)
            {
                results.Add(await NetworkCheck.RunAsync(log, ct));
                results.Add(await AblasPingCheck.RunAsync(log, ct));
                results.Add(await LoopbackCheck.RunAsync(log, openBrowserForVisualConfirmation: true, ct: ct));
            }
            var outcome = await B2CSignInCheck.RunAsync(log, ct);
            results.Add(outcome.Check);
            auth = outcome.AuthResult;
            results.Add(await AblasCheck.RunAsync(auth, log, ct));
            if (all)
            {
                results.Add(await SystemSnapshot.RunAsync(log, ct));
                results.Add(await DesktopStateCheck.RunAsync(log, ct));
            }
            return results;
        }
    }

    /// <summary>
    /// Collects the run's log. The web UI logs the authorize address it opens the browser at;
    /// Browser plays the browser with it.
    /// </summary>
    internal sealed class RunLog
    {
        private const string OpeningPrefix = "  Opening the browser at: ";
        private readonly List<string> _lines = new List<string>();
        public TaskCompletionSource<string> AuthorizeUrl { get; } = new TaskCompletionSource<string>();

        public void Append(string line)
        {
            lock (_lines) _lines.Add(line);
            if (line.StartsWith(OpeningPrefix, StringComparison.Ordinal))
                AuthorizeUrl.TrySetResult(line.Substring(OpeningPrefix.Length));
        }

        public override string ToString()
        {
            lock (_lines) return string.Join(Environment.NewLine, _lines);
        }
    }

    internal static class Browser
    {
        /// <summary>Follows the authorize redirect to the loopback listener; returns the listener's answer.</summary>
        public static async Task<HttpResponseMessage> SignInAsync(Task<string> authorizeUrl)
        {
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var authorize = await http.GetAsync(await authorizeUrl);
                Assert.Equal(HttpStatusCode.Found, authorize.StatusCode);
                return await http.GetAsync(authorize.Headers.Location);
            }
        }

        /// <summary>Goes to the loopback listener with an error answer, as the service does when the user cancels.</summary>
        public static async Task<HttpResponseMessage> CancelOnLoginPageAsync(Task<string> authorizeUrl)
        {
            var url = new Uri(await authorizeUrl);
            var state = Query(url, "state");
            var redirect = Query(url, "redirect_uri");
            using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                return await http.GetAsync(redirect + "?error=access_denied&error_description="
                    + Uri.EscapeDataString("AADB2C90091: The user has cancelled entering self-asserted information.")
                    + "&state=" + Uri.EscapeDataString(state));
        }

        private static string Query(Uri url, string name)
        {
            foreach (var pair in url.Query.TrimStart('?').Split('&'))
                if (pair.StartsWith(name + "=", StringComparison.Ordinal))
                    return Uri.UnescapeDataString(pair.Substring(name.Length + 1));
            return null;
        }
    }
}
