// Runs the ABLAS licence-service stand-in until the process is stopped.
using System;
using System.Threading;

namespace Stubs.Servers.Ablas
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var server = new AblasServer(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                Console.WriteLine("ABLAS licence-service stand-in (refuses every licence) on " + server.Url);
                Console.WriteLine("Point the checks at it: GALLENEX_ABLAS_URL=" + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
