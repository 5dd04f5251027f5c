using System;
using System.Collections.Generic;
using System.IO;
using TestSupport;
using Xunit;

namespace MsiExecStub.Tests
{
    public class MsiExecStubTests
    {
        // msiexec.exe is looked up in the system folder, which Mono reports as "": the name is found on PATH,
        // where the stand-in of stubs/bin is put.
        private static (string Output, string Log) Run(string arguments)
        {
            var home = ProgramRunner.NewHome();
            var path = Path.Combine(ProgramRunner.RepoRoot, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            var result = ProgramRunner.Run(ProgramRunner.OutputPath("MsiExecStub.exe"), arguments, home,
                new Dictionary<string, string> { ["PATH"] = path });
            var log = File.ReadAllText(Path.Combine(home, ".config", "Torsavan Timeline", "MsiExecStub.log"));
            Directory.Delete(home, true);
            return (result.Output, log);
        }

        [Fact]
        public void ProductGuid_StartsMsiexecUninstall_AndLogsIt()
        {
            var (output, log) = Run("{6F9619FF-8B86-D011-B42D-00C04FC964FF}");

            Assert.Contains("msiexec.exe started: /x {6F9619FF-8B86-D011-B42D-00C04FC964FF}", output);
            Assert.Contains("Launching msiexec with GUID {6F9619FF-8B86-D011-B42D-00C04FC964FF}", log);
            Assert.Contains("Msiexec started", log);
        }

        [Theory]
        [InlineData("")]
        [InlineData("not-a-guid")]
        public void MissingOrBadArgument_LogsInvalidCommandLine_AndStartsNothing(string arguments)
        {
            var (output, log) = Run(arguments);

            Assert.DoesNotContain("msiexec.exe started", output);
            Assert.Contains("Invalid command line.", log);
            Assert.DoesNotContain("Launching msiexec", log);
        }
    }
}
