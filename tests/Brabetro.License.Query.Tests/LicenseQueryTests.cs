using System;
using System.Collections.Generic;
using System.IO;
using Brabetro.LicenseManagement;
using Stubs.Servers.Ablas;
using TestSupport;
using Xunit;

namespace Brabetro.License.Query.Tests
{
    public class LicenseQueryTests
    {
        private static readonly string Machine = Environment.MachineName;

        private static string Run(string arguments, bool accountLicenseOnDisk, string ablasUrl)
        {
            var home = ProgramRunner.NewHome();
            if (accountLicenseOnDisk)
            {
                var settings = Path.Combine(home, "Torsavan Timeline", "Settings");
                Directory.CreateDirectory(settings);
                File.WriteAllText(Path.Combine(settings, "ABLLicense.json"), "{}");
            }
            var result = ProgramRunner.Run(ProgramRunner.OutputPath("Brabetro.License.Query.exe"), arguments, home,
                new Dictionary<string, string> { ["TT_ABLAS_URL"] = ablasUrl });
            Directory.Delete(home, true);
            Assert.Equal("", result.Error);
            return result.Output.Trim();
        }

        private static string ClosedPortUrl() => "http://127.0.0.1:" + AblasServer.FreePort();

        [Fact]
        public void UnlicensedMachine_PrintsCsvLine()
        {
            Assert.Equal($"\"{Machine}\",\"0\",\"Free (no account)\",\"\"", Run("", false, ClosedPortUrl()));
        }

        [Fact]
        public void IncludeHardwareId_PutsHardwareIdAfterMachine()
        {
            Assert.Equal($"\"{Machine}\",\"{LegacyLicenseManager.GetHardwareId()}\",\"0\",\"Free (no account)\",\"\"",
                Run("-R", false, ClosedPortUrl()));
        }

        [Fact]
        public void AccountLicenseOnDisk_LicenceServiceAnswering_PointsToLicenseManager()
        {
            using (var ablas = new AblasServer())
            {
                Assert.Equal("Account based license is used, provide the email used to the license manager",
                    Run("", true, ablas.Url));
            }
        }

        [Fact]
        public void AccountLicenseOnDisk_LicenceServiceNotAnswering_StillPrintsCsvLine()
        {
            Assert.Equal($"\"{Machine}\",\"0\",\"Free (no account)\",\"\"", Run("", true, ClosedPortUrl()));
        }
    }
}
