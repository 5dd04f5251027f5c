// Stand-in for PowerPoint's POWERPNT.EXE (a host program that is not rebuilt): prints how it was started.
using System;
using System.Diagnostics;
using System.Reflection;

namespace PowerPointStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            Console.WriteLine($"POWERPNT.EXE {version} started: {string.Join(" ", args)}");
        }
    }
}
