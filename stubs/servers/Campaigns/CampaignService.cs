/*
 * Stand-in for the campaign and monitoring service that the monitor (011) polls and reports to, on
 * HttpListener bound to 127.0.0.1. It holds campaigns (JSON objects in the service's campaign form) and their
 * images, and answers:
 *   POST api/GetActiveCampaigns?code=<client key>   body {LicenseType, LicenseExpirationDateUtc, HashedLicenseId,
 *        ClientAnonymousId, IsTestingCampaign}: the campaigns not yet ended (EndDateUtc not before today, UTC)
 *        whose IsTestingCampaign (false when absent) equals the query's and whose LicenseTypes, when present,
 *        hold the query's LicenseType; "{BaseUrl}" in their values becomes this server's address.
 *   GET  images/<name>                              the image added under that name.
 *   POST api/Upload?code=<upload key>               one monitoring event; api/UploadMany?code=<upload-many key>
 *        an array of them. Events and queries are kept for whoever started the server.
 * A wrong code gives 401, a body that is not the expected JSON 400, anything else 404.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CampaignServiceStandIn
{
    public sealed class CampaignService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private readonly List<JObject> _campaigns = new List<JObject>();
        private readonly Dictionary<string, byte[]> _images = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly List<JObject> _queries = new List<JObject>();
        private readonly List<JObject> _events = new List<JObject>();
        private Thread _thread;

        public string ClientKey { get; set; } = "client-key";
        public string UploadKey { get; set; } = "upload-key";
        public string UploadManyKey { get; set; } = "upload-many-key";
        public string BaseUrl { get; private set; }

        /// <summary>Called with one line for each request served (method, path, body, status).</summary>
        public Action<string> Log { get; set; } = _ => { };

        public void AddCampaign(JObject campaign) { lock (_lock) _campaigns.Add(campaign); }

        public void AddImage(string name, byte[] content) { lock (_lock) _images[name] = content; }

        /// <summary>The bodies of the GetActiveCampaigns requests received.</summary>
        public List<JObject> Queries { get { lock (_lock) return _queries.ToList(); } }

        /// <summary>The monitoring events received, each with the endpoint it came to ("Upload" or "UploadMany").</summary>
        public List<(string Endpoint, JObject Event)> Events
        {
            get { lock (_lock) return _events.Select(e => ((string)e["endpoint"], (JObject)e["event"])).ToList(); }
        }

        /// <summary>Listens on 127.0.0.1:port (a free port when 0) and serves until disposed.</summary>
        public CampaignService Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "CampaignService" };
            _thread.Start();
            return this;
        }

        public void Dispose()
        {
            try { _listener.Close(); } catch (ObjectDisposedException) { }
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception e) { Log($"error: {e.Message}"); }
                finally { try { context.Response.Close(); } catch (Exception) { } }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimStart('/');
            var code = request.QueryString["code"];
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            byte[] content = null;
            var status = Answer(request.HttpMethod, path, code, body, ref content);
            context.Response.StatusCode = status;
            if (content != null)
            {
                context.Response.ContentType = path.StartsWith("images/") ? "image/png" : "application/json";
                context.Response.OutputStream.Write(content, 0, content.Length);
            }
            Log($"{request.HttpMethod} /{path} {body} -> {status}");
        }

        private int Answer(string method, string path, string code, string body, ref byte[] content)
        {
            if (method == "GET" && path.StartsWith("images/", StringComparison.OrdinalIgnoreCase))
            {
                lock (_lock)
                    return _images.TryGetValue(path.Substring("images/".Length), out content) ? 200 : 404;
            }
            if (method != "POST")
                return 404;
            switch (path.ToLowerInvariant())
            {
                case "api/getactivecampaigns":
                    if (code != ClientKey) return 401;
                    var query = ParseJson(body) as JObject;
                    if (query?["LicenseType"] == null) return 400;
                    lock (_lock) _queries.Add(query);
                    var json = new JArray(SelectCampaigns(query)).ToString(Formatting.None).Replace("{BaseUrl}", BaseUrl);
                    content = Encoding.UTF8.GetBytes(json);
                    return 200;
                case "api/upload":
                    if (code != UploadKey) return 401;
                    return Keep("Upload", ParseJson(body) is JObject one ? new[] { one } : null);
                case "api/uploadmany":
                    if (code != UploadManyKey) return 401;
                    return Keep("UploadMany", (ParseJson(body) as JArray)?.OfType<JObject>().ToArray());
                default:
                    return 404;
            }
        }

        private List<JObject> SelectCampaigns(JObject query)
        {
            var licenseType = (string)query["LicenseType"];
            var isTesting = (bool?)query["IsTestingCampaign"] ?? false;
            lock (_lock)
                return _campaigns.Where(c =>
                        (DateTime?)c["EndDateUtc"] >= DateTime.UtcNow.Date &&
                        ((bool?)c["IsTestingCampaign"] ?? false) == isTesting &&
                        (!(c["LicenseTypes"] is JArray types) || types.Any(t => (string)t == licenseType)))
                    .ToList();
        }

        private int Keep(string endpoint, JObject[] events)
        {
            if (events == null || events.Any(e => e["CampaignId"] == null || e["Event"] == null))
                return 400;
            lock (_lock)
                _events.AddRange(events.Select(e => new JObject { ["endpoint"] = endpoint, ["event"] = e }));
            return 200;
        }

        private static JToken ParseJson(string body)
        {
            try { return JToken.Parse(body); }
            catch (JsonReaderException) { return null; }
        }
    }
}
