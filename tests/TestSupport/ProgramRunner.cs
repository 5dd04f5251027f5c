using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace TestSupport
{
    /// <summary>Starts a built program under Mono as a user would, with HOME set to a folder of the test's.</summary>
    public static class ProgramRunner
    {
        public static string RepoRoot
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "TorsavanTimeline.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>The test's own output folder (not the shadow copy), where referenced programs are copied.</summary>
        public static string OutputPath(string fileName) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);

        public static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), "tt-home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        public static (int ExitCode, string Output, string Error) Run(string exePath, string arguments, string home,
            IDictionary<string, string> environment = null, int timeoutMs = 60000)
        {
            var info = new ProcessStartInfo("mono", $"\"{exePath}\" {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(exePath),
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            if (environment != null)
                foreach (var pair in environment)
                    info.EnvironmentVariables[pair.Key] = pair.Value;
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(timeoutMs))
                {
                    process.Kill();
                    throw new TimeoutException($"{exePath} {arguments} did not end in {timeoutMs} ms");
                }
                process.WaitForExit();
                return (process.ExitCode, output.Result, error.Result);
            }
        }
    }
}
