/*
 * Launches the file at the given path through the Windows shell, so the shell decides how to open
 * it; the returned Process is not kept.
 */
using System.Diagnostics;
using Foundation.Contracts.FrictionlessUpdate;

namespace Foundation.FrictionlessUpdate
{
    public class ExecutableRunner : IExecutableRunner
    {
        public void RunExecutable(string exePath)
        {
            var psi = new ProcessStartInfo(exePath)
            {
                UseShellExecute = true
            };

            Process.Start(psi);
        }

    }
}
