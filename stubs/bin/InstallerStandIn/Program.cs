// Stand-in for the product installer that the frictionless update downloads and starts. It installs
// nothing: it prints where it was started from and with which arguments, and appends the same line to
// the file that TT_STANDIN_LOG names (a caller that starts it through the shell sees no output).
using System;
using System.IO;
using System.Reflection;

namespace Stubs.Bin.InstallerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var line = "installer stand-in started: " + Assembly.GetExecutingAssembly().Location +
                       " args=[" + string.Join(" ", args) + "] cwd=" + Environment.CurrentDirectory;
            Console.WriteLine(line);
            var log = Environment.GetEnvironmentVariable("TT_STANDIN_LOG");
            if (!string.IsNullOrEmpty(log))
                File.AppendAllText(log, line + Environment.NewLine);
            return 0;
        }
    }
}
