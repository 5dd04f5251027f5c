using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Stubs.Servers.Ablas;
using TestSupport;
using Xunit;

namespace LkUtil.Tests
{
    public class LkUtilTests
    {
        private const string Key = "LK-0123456789-ABCDEFGHIJ-0123456789-ABCDEFGHIJ";

        private sealed class Outcome
        {
            public string Output, Log, ActivationCommand;
            public long Milliseconds;
        }

        private static Outcome Run(string arguments, string ablasUrl = null)
        {
            var home = ProgramRunner.NewHome();
            var watch = Stopwatch.StartNew();
            var result = ProgramRunner.Run(ProgramRunner.OutputPath("LkUtil.exe"), arguments, home,
                new Dictionary<string, string> { ["TT_ABLAS_URL"] = ablasUrl ?? ClosedPortUrl() });
            var folder = Path.Combine(home, ".config", "Torsavan Timeline");
            var command = Path.Combine(folder, "LicenseActivationCommand.txt");
            var outcome = new Outcome
            {
                Output = result.Output,
                Milliseconds = watch.ElapsedMilliseconds,
                Log = File.ReadAllText(Path.Combine(folder, "LkUtil.log")),
                ActivationCommand = File.Exists(command) ? File.ReadAllText(command) : null,
            };
            Directory.Delete(home, true);
            return outcome;
        }

        private static string ClosedPortUrl() => "http://127.0.0.1:" + AblasServer.FreePort();

        [Fact]
        public void Offline_KeyIsRefused_ErrorLogged_AutomaticActivationCommandLeft()
        {
            var outcome = Run("-L " + Key);

            Assert.Contains("Attempting to execute command ...", outcome.Log);
            Assert.Contains("Failed, error info follows", outcome.Log);
            Assert.Contains("Offline activation refused", outcome.Log);
            Assert.DoesNotContain("Succeeded.", outcome.Log);
            Assert.Equal(Key, outcome.ActivationCommand);
        }

        [Theory]
        [InlineData("")]
        [InlineData("-L LK-0123456789-ABCDEFGHIJ-0123456789")]
        public void NoKeyOrShortKey_DoesNothing(string arguments)
        {
            var outcome = Run(arguments);

            Assert.Contains("Application finished.", outcome.Log);
            Assert.DoesNotContain("Attempting to execute command", outcome.Log);
            Assert.Null(outcome.ActivationCommand);
        }

        [Fact]
        public void LicenceServiceReachable_TellsUserToActivateOnline()
        {
            using (var ablas = new AblasServer())
            {
                var outcome = Run("-L " + Key, ablas.Url);

                Assert.Contains("Offline access is available only for users with no internet connectivity.", outcome.Output);
                Assert.DoesNotContain("Attempting to execute command", outcome.Log);
                Assert.Null(outcome.ActivationCommand);
            }
        }

        [Fact]
        public void SimulateFailure_WaitsAndReturnsWithoutActivating()
        {
            var outcome = Run("-F -L " + Key);

            Assert.True(outcome.Milliseconds >= 5000, $"returned after {outcome.Milliseconds} ms");
            Assert.Contains("Attempting to execute command ...", outcome.Log);
            Assert.DoesNotContain("Failed, error info follows", outcome.Log);
            Assert.Null(outcome.ActivationCommand);
        }
    }
}
