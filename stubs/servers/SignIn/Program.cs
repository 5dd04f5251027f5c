// Runs the sign-in service stand-in until the process is stopped.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Stubs.Servers.SignIn
{
    internal static class Program
    {
        /// <summary>SignIn.exe [port] [--trust]: --trust trusts its CA for the current user first.</summary>
        private static void Main(string[] args)
        {
            var port = args.Where(a => !a.StartsWith("--")).Select(int.Parse).FirstOrDefault();
            using (var server = new SignInServer(port))
            {
                if (args.Contains("--trust"))
                    server.Certificates.TrustForCurrentUser();
                var pem = Path.Combine(Path.GetTempPath(), "signin-stand-in-ca.pem");
                File.WriteAllText(pem, server.Certificates.AuthorityPem);
                Console.WriteLine("Sign-in service stand-in on " + server.BaseUrl + " (127.0.0.1), signs in " + server.Username);
                Console.WriteLine("Its CA certificate: " + pem + (args.Contains("--trust") ? " (trusted for this user)" : " (trust it with: cert-sync --user " + pem + ")"));
                Console.WriteLine("Point the checks at it:");
                Console.WriteLine("  GALLENEX_AUTHORITY=" + server.B2CAuthority("melneriaprod.onmicrosoft.com", "B2C_1A_signup_signin_brabetro"));
                Console.WriteLine("  GALLENEX_AUTHORITY_HOST=localhost GALLENEX_LOGIN_HOST=localhost GALLENEX_MICROSOFT_LOGIN_HOST=localhost GALLENEX_HTTPS_PORT=" + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
