using System.Collections.Generic;
using System.IO;
using TestSupport;
using Xunit;

namespace PptLauncher.Tests
{
    // The stand-in msi.dll reports one installed component (TT_MSI_COMPONENT) whose key file is
    // TT_MSI_COMPONENT_PATH; the stand-in kernel32.dll reports TT_WINDOWS_VERSION. Paths that show a modal box
    // (no PowerPoint before Windows 10, Office 2007 without SP3, the scheduler failing) are not run here;
    // DISPLAY is emptied so that one reached by mistake fails at once instead of waiting for a click.
    public class PptLauncherTests
    {
        private const string PowerPoint2016x86 = "{9E73CEA4-29D0-4D16-8FB9-5AB17387C960}";
        private const string PowerPoint2007 = "{0638C49D-BB8B-4CD1-B191-053E8F325736}";

        private static (string Output, string Log) Run(string component, string keyFile, string windowsVersion = "10.0.19045")
        {
            var home = ProgramRunner.NewHome();
            var environment = new Dictionary<string, string>
            {
                ["TT_MSI_COMPONENT"] = component ?? "",
                ["TT_MSI_COMPONENT_PATH"] = keyFile ?? "",
                ["TT_WINDOWS_VERSION"] = windowsVersion,
                ["DISPLAY"] = "",
            };
            var result = ProgramRunner.Run(ProgramRunner.OutputPath("PptLauncher.exe"), "", home, environment);
            var log = File.ReadAllText(Path.Combine(home, ".config", "Torsavan Timeline", "PptLauncher.log"));
            Directory.Delete(home, true);
            Assert.Contains("Application finished.", log);
            return (result.Output, log);
        }

        [Fact]
        public void PowerPoint2016Found_StartsStartupHelperAndPowerPointInBackground()
        {
            var (output, log) = Run(PowerPoint2016x86, ProgramRunner.OutputPath("POWERPNT.exe"));

            Assert.Contains("TorsavanTimelineStartup.exe started:", output);
            Assert.Contains("POWERPNT.EXE 16.0.4266.1001 started: /b", output);
            Assert.Contains("System state: PowerPoint2010OrOlderFound", log);
            Assert.DoesNotContain("PptUwpLauncher.exe started", output);
        }

        [Fact]
        public void NoPowerPointOnWindows10_StartsUwpLauncher()
        {
            var (output, log) = Run(null, null);

            Assert.Contains("System state: Win32PowerPointNotFound", log);
            Assert.Contains("Kernel32.IsWindows10OrGreater returned True", log);
            Assert.Contains("PptUwpLauncher.exe started:", output);
            Assert.DoesNotContain("POWERPNT.EXE", output);
        }

        [Fact]
        public void Office2007WithUnlistedFileVersion_IsLaunched()
        {
            // 16.0.4266.1001 is none of the Office 2007 service pack builds the launcher knows.
            var (output, log) = Run(PowerPoint2007, ProgramRunner.OutputPath("POWERPNT.exe"));

            Assert.Contains("System state: Office2007WithUnknownSPFound", log);
            Assert.Contains("POWERPNT.EXE 16.0.4266.1001 started: /b", output);
        }
    }
}
