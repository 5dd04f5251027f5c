// Stand-in for the vendor's update server (the frictionless update's latest-update API and installer
// download): it describes and serves the installer file it is given, over plain HTTP on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs.Servers.UpdateApi
{
    /// <summary>
    /// Routes: HEAD/GET /api/next/timeline-addin/latest-update ({version, releasedAt, summary[]}, releasedAt being
    /// the installer's last write time), GET /website/Content/download/install/latest/&lt;name&gt; (the installer's
    /// bytes with their length, 8 KiB at a time), anything else 404.
    /// </summary>
    public sealed class UpdateApiServer : IDisposable
    {
        public const string LatestUpdatePath = "/api/next/timeline-addin/latest-update";
        public const string InstallerFolderPath = "/website/Content/download/install/latest/";

        private readonly HttpListener _listener = new HttpListener();

        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port;
        public string LatestUpdateUrl => Url + LatestUpdatePath;
        public string InstallerUrl => Url + InstallerFolderPath + "MelneRia.exe";

        /// <summary>The file served as the latest installer; none gives 404 on both routes.</summary>
        public string InstallerPath { get; set; }
        public string Version { get; set; } = "1.0.0";
        public List<string> Summary { get; } = new List<string>();
        /// <summary>Pause after each 8 KiB chunk of the installer (a slow link).</summary>
        public int ChunkDelayMs { get; set; }
        /// <summary>When set, the connection is cut after this many installer bytes (a lost link).</summary>
        public long? DropAfterBytes { get; set; }
        /// <summary>Requests served, as "METHOD path" lines.</summary>
        public List<string> Requests { get; } = new List<string>();

        /// <summary>Starts listening on the port, or on a free one when it is 0.</summary>
        public UpdateApiServer(int port = 0)
        {
            Port = port != 0 ? port : FreePort();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(ServeAsync);
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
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
                _ = Task.Run(() =>
                {
                    try { Handle(context); }
                    catch (Exception ex) { Console.Error.WriteLine("update stand-in: " + ex.Message); }
                });
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            lock (Requests) Requests.Add(request.HttpMethod + " " + path);
            var installer = InstallerPath != null && File.Exists(InstallerPath) ? new FileInfo(InstallerPath) : null;

            if (path.TrimEnd('/').Equals(LatestUpdatePath, StringComparison.OrdinalIgnoreCase) && installer != null)
            {
                var json = new StringBuilder();
                json.Append("{\"version\":\"").Append(Escape(Version)).Append("\",\"releasedAt\":\"")
                    .Append(installer.LastWriteTimeUtc.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture))
                    .Append("\",\"summary\":[");
                for (var i = 0; i < Summary.Count; i++)
                    json.Append(i == 0 ? "" : ",").Append('"').Append(Escape(Summary[i])).Append('"');
                json.Append("]}");
                Send(context, 200, "application/json", Encoding.UTF8.GetBytes(json.ToString()));
            }
            else if (request.HttpMethod == "GET" && installer != null &&
                     path.StartsWith(InstallerFolderPath, StringComparison.OrdinalIgnoreCase) && path.Length > InstallerFolderPath.Length)
            {
                SendInstaller(context, installer);
            }
            else
            {
                Send(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
        }

        private void SendInstaller(HttpListenerContext context, FileInfo installer)
        {
            var response = context.Response;
            response.StatusCode = 200;
            response.ContentType = "application/octet-stream";
            response.ContentLength64 = installer.Length;
            var buffer = new byte[8192];
            long sent = 0;
            using (var file = installer.OpenRead())
            {
                int read;
                while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (DropAfterBytes != null && sent + read > DropAfterBytes.Value)
                    {
                        var rest = (int)(DropAfterBytes.Value - sent);
                        if (rest > 0) response.OutputStream.Write(buffer, 0, rest);
                        response.OutputStream.Flush();
                        response.Abort();
                        return;
                    }

                    response.OutputStream.Write(buffer, 0, read);
                    response.OutputStream.Flush();
                    sent += read;
                    if (ChunkDelayMs > 0) Thread.Sleep(ChunkDelayMs);
                }
            }

            response.Close();
        }

        private static void Send(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            var response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            if (context.Request.HttpMethod != "HEAD")
                response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("\"", "\\\"");
    }
}
