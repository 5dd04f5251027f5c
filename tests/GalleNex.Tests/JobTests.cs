using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GalleNex.Diagnostics;
using Xunit;

namespace GalleNex.Tests
{
    [Collection("stand-ins")]
    public class JobTests
    {
        private readonly StandIns _standIns;

        public JobTests(StandIns standIns)
        {
            _standIns = standIns;
        }

        [Fact]
        public async Task RunAllChecks_LicenceServiceRefuses_GivesLicenseRefusedVerdict()
        {
            var log = new RunLog();
            var browser = Browser.SignInAsync(log.AuthorizeUrl.Task);
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(60)))
            {
                var results = await Runner.RunAsync(all: true, log.Append, cts.Token);

                Assert.Equal(new[] { "Network & DNS", "ABLAS health (no auth)", "Loopback listener", "B2C interactive sign-in",
                    "ABLAS license query", "System & proxy snapshot", "Desktop add-in state" }, results.Select(r => r.Name));
                Assert.True(results.All(r => r.Status != CheckStatus.Running), log.ToString());
                // The stand-in's certificate is not from a Microsoft issuer: reachable, with a warning.
                Assert.Equal(CheckStatus.Warning, results[0].Status);
                Assert.Equal(CheckStatus.Ok, results[1].Status);
                Assert.Contains(results[2].Lines, l => l.StartsWith("  Self-hit OK", StringComparison.Ordinal));
                Assert.Equal(CheckStatus.Ok, results[3].Status);
                Assert.Equal(CheckStatus.Failed, results[4].Status);
                Assert.Contains("403", results[4].Summary);

                var diagnosis = Diagnoser.Diagnose(results);
                Assert.Equal(DiagnosisCategory.LicenseRefused, diagnosis.Category);
                Assert.Equal(DiagnosisAction.AskAdministratorForSeat, diagnosis.Action);
            }
            Assert.Equal(HttpStatusCode.Found, (await browser).StatusCode);
        }

        [Fact]
        public async Task SignInOnly_ThroughCustomWebUi_SignsInThenQueriesTheLicence()
        {
            var log = new RunLog();
            var browser = Browser.SignInAsync(log.AuthorizeUrl.Task);
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30)))
            {
                var results = await Runner.RunAsync(all: false, log.Append, cts.Token);

                Assert.Equal(2, results.Count);
                Assert.True(results[0].Status == CheckStatus.Ok, log.ToString());
                Assert.Equal("Signed in as " + _standIns.SignIn.Username, results[0].Summary);
                Assert.Contains(results[0].Lines, l => l.Contains("tfp = " + B2CProdSettings.PolicySignUpSignIn));
                // 403, not 401: the licence query sent the access token, and the service refused it.
                Assert.StartsWith("ABLAS returned 403", results[1].Summary);
                Assert.Equal(DiagnosisCategory.LicenseRefused, Diagnoser.Diagnose(results).Category);
            }
            var callback = await browser;
            Assert.Equal(HttpStatusCode.Found, callback.StatusCode);
            Assert.Equal("https://www.melneria.com/login-successful.html", callback.Headers.Location.AbsoluteUri);
        }

        [Fact]
        public async Task SignInOnly_UserCancelsOnLoginPage_GivesUserCanceledVerdict()
        {
            var log = new RunLog();
            var browser = Browser.CancelOnLoginPageAsync(log.AuthorizeUrl.Task);
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30)))
            {
                var results = await Runner.RunAsync(all: false, log.Append, cts.Token);

                Assert.Equal(CheckStatus.Failed, results[0].Status);
                Assert.Equal("No token available", results[1].Summary);
                Assert.Equal(DiagnosisCategory.UserCanceled, Diagnoser.Diagnose(results).Category);
            }
            // No failure page is given: the listener answers with its own page.
            Assert.Equal(HttpStatusCode.OK, (await browser).StatusCode);
        }

        [Fact]
        public async Task Cancel_WhileWaitingForTheBrowser_EndsSignInAndTheRun()
        {
            var log = new RunLog();
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30)))
            {
                var cancelled = log.AuthorizeUrl.Task.ContinueWith(_ => cts.Cancel());
                var results = await Runner.RunAsync(all: false, log.Append, cts.Token);
                await cancelled;

                // MSAL hands the web UI's cancellation on as its client error authentication_canceled.
                Assert.Equal(CheckStatus.Failed, results[0].Status);
                Assert.Contains("cancel", results[0].Summary);
                Assert.Equal(DiagnosisCategory.UserCanceled, Diagnoser.Diagnose(results).Category);
                // The next check of a full run ends it, as the window's Cancel does.
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => SystemSnapshot.RunAsync(log.Append, cts.Token));
            }
        }

        [Fact]
        public async Task SaveReport_WritesDiagnosisAndEachResult()
        {
            var log = new RunLog();
            var browser = Browser.SignInAsync(log.AuthorizeUrl.Task);
            var results = await Runner.RunAsync(all: false, log.Append, CancellationToken.None);
            await browser;

            var path = ReportWriter.Write(results);

            Assert.Equal(_standIns.ReportDir, Path.GetDirectoryName(path));
            Assert.Matches(@"^GalleNex-\d{8}-\d{6}\.txt$", Path.GetFileName(path));
            var report = File.ReadAllText(path);
            Assert.Contains("DIAGNOSIS", report);
            Assert.Contains("Category: LicenseRefused", report);
            Assert.Contains("Next step: " + Diagnoser.GetActionLabel(DiagnosisAction.AskAdministratorForSeat), report);
            Assert.Contains("[Ok] B2C interactive sign-in", report);
            Assert.Contains("[Failed] ABLAS license query", report);
            Assert.True(report.IndexOf("DIAGNOSIS", StringComparison.Ordinal) < report.IndexOf("[Ok] B2C", StringComparison.Ordinal));
        }

        [Fact]
        public async Task CleanLocalState_BacksUpThenRemovesCachesAndKeepsTheOfflineLicence()
        {
            Assert.True(StandIns.IsTestHome);
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var msalCache = Path.Combine(appData, "Torsavan Timeline", "BrabetroAddinMsalCache.txt");
            var identityService = Path.Combine(localAppData, ".IdentityService", "msal.cache");
            var license = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Torsavan Timeline", "Settings", "ABLLicense.json");
            Write(msalCache, "cache");
            Write(identityService, "identity");
            Write(license, "{}");
            if (Directory.Exists(Path.Combine(profile, ".msal")))
                Directory.Delete(Path.Combine(profile, ".msal"), true);
            if (Directory.Exists(Path.Combine(localAppData, "Torsavan Timeline", "WebView2")))
                Directory.Delete(Path.Combine(localAppData, "Torsavan Timeline", "WebView2"), true);

            var result = await CleanLocalState.RunAsync(null, CancellationToken.None);

            Assert.Equal(new[] { "MSAL cache", "IdentityService cache" }, result.Removed);
            Assert.Equal(new[] { "MSAL cache folder", "WebView2 user data" }, result.Skipped);
            Assert.Empty(result.Errors);
            Assert.Equal("cache".Length + "identity".Length, result.TotalBytesBackedUp);
            Assert.False(File.Exists(msalCache));
            Assert.False(Directory.Exists(Path.GetDirectoryName(identityService)));
            Assert.True(File.Exists(license));
            using (var zip = ZipFile.OpenRead(result.BackupZipPath))
            {
                Assert.Equal(Path.Combine(_standIns.ReportDir, Path.GetFileName(result.BackupZipPath)), result.BackupZipPath);
                Assert.Equal("cache", Read(zip, "ApplicationData/Torsavan Timeline/BrabetroAddinMsalCache.txt"));
                Assert.Equal("identity", Read(zip, "LocalApplicationData/.IdentityService/msal.cache"));
                Assert.Contains("ApplicationData -> " + appData, Read(zip, "RESTORE.txt"));
            }

            var after = await DesktopStateCheck.RunAsync(null, CancellationToken.None);
            Assert.Equal("0 of 4 sign-in caches present; offline license present", after.Summary);
            var again = await CleanLocalState.RunAsync(null, CancellationToken.None);
            Assert.Empty(again.Removed);
            Assert.Null(again.BackupZipPath);
        }

        private static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        private static string Read(ZipArchive zip, string entry)
        {
            using (var reader = new StreamReader(zip.GetEntry(entry).Open()))
                return reader.ReadToEnd();
        }
    }
}
