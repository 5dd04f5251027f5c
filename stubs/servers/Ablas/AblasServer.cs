// Stand-in for the ABLAS licence service (a licence server): it answers the health ping and its
// discovery document, and refuses every licence request, as a licence-server stand-in must.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs.Servers.Ablas
{
    /// <summary>
    /// Plain HTTP on 127.0.0.1. Routes: GET /api/v2/licenseinfo/ping (200), GET
    /// /api/v2/oidc/.well-known/openid-configuration and its jwks_uri (no keys: it signs nothing),
    /// any other /api/v2/licenseinfo/... (401 without a bearer token, else 403), anything else 404.
    /// </summary>
    public sealed class AblasServer : IDisposable
    {
        public const string PingPath = "/api/v2/licenseinfo/ping";
        public const string OpenIdConfigPath = "/api/v2/oidc/.well-known/openid-configuration";
        public const string JwksPath = "/api/v2/oidc/.well-known/jwks.json";

        private readonly HttpListener _listener = new HttpListener();

        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;

        /// <summary>Starts listening on the port, or on a free one when it is 0.</summary>
        public AblasServer(int port = 0)
        {
            Port = port != 0 ? port : FreePort();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(ServeAsync);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync().ConfigureAwait(false); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception ex) { Console.Error.WriteLine("ABLAS stand-in: " + ex.Message); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimEnd('/');
            var get = context.Request.HttpMethod == "GET";
            if (get && path.Equals(PingPath, StringComparison.OrdinalIgnoreCase))
                Send(context, 200, "{\"status\":\"up\"}");
            else if (get && path.Equals(OpenIdConfigPath, StringComparison.OrdinalIgnoreCase))
                Send(context, 200, "{\"issuer\":\"" + Url + "\",\"jwks_uri\":\"" + Url + JwksPath + "\"}");
            else if (get && path.Equals(JwksPath, StringComparison.OrdinalIgnoreCase))
                Send(context, 200, "{\"keys\":[]}");
            else if (path.StartsWith("/api/v2/licenseinfo/", StringComparison.OrdinalIgnoreCase))
            {
                var bearer = (context.Request.Headers["Authorization"] ?? "").StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase);
                Send(context, bearer ? 403 : 401, bearer
                    ? "{\"error\":\"license_refused\",\"message\":\"No licence is issued for this account.\"}"
                    : "{\"error\":\"unauthorized\",\"message\":\"A bearer token is required.\"}");
            }
            else
                Send(context, 404, "{\"error\":\"not_found\"}");
        }

        private static void Send(HttpListenerContext context, int status, string json)
        {
            var body = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
