// Runs the update-server stand-in until the process is stopped.
using System;
using System.Threading;

namespace Stubs.Servers.UpdateApi
{
    internal static class Program
    {
        private const string Usage =
            "UpdateApiStandIn --installer FILE [--version V] [--summary TEXT]... [--port N] [--chunk-delay-ms N] [--drop-after BYTES]";

        private static int Main(string[] args)
        {
            var port = 0;
            string installer = null, version = "1.0.0";
            var summary = new System.Collections.Generic.List<string>();
            int chunkDelay = 0;
            long? dropAfter = null;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--installer": installer = args[i + 1]; break;
                    case "--version": version = args[i + 1]; break;
                    case "--summary": summary.Add(args[i + 1]); break;
                    case "--chunk-delay-ms": chunkDelay = int.Parse(args[i + 1]); break;
                    case "--drop-after": dropAfter = long.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine(Usage); return 2;
                }
            }

            if (installer == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            using (var server = new UpdateApiServer(port)
                   { InstallerPath = installer, Version = version, ChunkDelayMs = chunkDelay, DropAfterBytes = dropAfter })
            {
                server.Summary.AddRange(summary);
                Console.WriteLine("Update-server stand-in on " + server.Url + " serving " + installer + " as version " + version);
                Console.WriteLine("Point the update code at it:");
                Console.WriteLine("  TT_UPDATE_API_URL=" + server.LatestUpdateUrl);
                Console.WriteLine("  TT_UPDATE_INSTALLER_URL=" + server.InstallerUrl);
                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }
    }
}
