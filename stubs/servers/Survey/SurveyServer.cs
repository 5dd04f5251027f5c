// Stand-in for the survey service the installer's feedback page talks to (GET /api/version,
// POST /api/collect/{surveyId}) and for the tracking id service (GET /tracking-id?email=...),
// on 127.0.0.1. Submissions are kept in memory and listed at GET /submissions; each e-mail address
// gets one URL-safe tracking id, made on its first request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Servers.Survey
{
    public sealed class SurveyServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Submission> _submissions = new List<Submission>();
        private readonly Dictionary<string, string> _trackingIds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Thread _thread;

        public string Url { get; private set; }

        public IReadOnlyList<Submission> Submissions
        {
            get { lock (_submissions) return _submissions.ToList(); }
        }

        public void Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = $"http://127.0.0.1:{port}";
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "Survey stand-in" };
            _thread.Start();
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { }
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception ex) { Reply(context.Response, 500, "text/plain", ex.Message); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            if (request.HttpMethod == "GET" && path == "/api/version")
            {
                Reply(context.Response, 200, "application/json", "{\"version\":\"stand-in\"}");
            }
            else if (request.HttpMethod == "POST" && path.StartsWith("/api/collect/", StringComparison.Ordinal))
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                var submission = new Submission(path.Substring("/api/collect/".Length), request.UserAgent, body);
                lock (_submissions) _submissions.Add(submission);
                Console.WriteLine($"survey {submission.SurveyId} submitted ({body.Length} bytes)");
                Reply(context.Response, 200, "application/json", "{\"ok\":true}");
            }
            else if (request.HttpMethod == "GET" && path == "/submissions")
            {
                var items = Submissions.Select(s => $"{{\"surveyId\":\"{s.SurveyId}\",\"body\":{s.Body}}}");
                Reply(context.Response, 200, "application/json", "[" + string.Join(",", items) + "]");
            }
            else if (request.HttpMethod == "GET" && path == "/tracking-id")
            {
                var email = request.QueryString["email"] ?? string.Empty;
                string id;
                lock (_trackingIds)
                {
                    if (!_trackingIds.TryGetValue(email, out id))
                    {
                        id = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                        _trackingIds[email] = id;
                    }
                }
                Reply(context.Response, 200, "text/plain", id);
            }
            else
            {
                Reply(context.Response, 404, "text/plain", "not found");
            }
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        public static void Main(string[] args)
        {
            using (var server = new SurveyServer())
            {
                server.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
                Console.WriteLine("Survey stand-in listening on " + server.Url);
                Console.WriteLine($"  set APPZI_API_URL={server.Url}; TrackingIdGeneratorService={server.Url}/tracking-id");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    public sealed class Submission
    {
        public Submission(string surveyId, string userAgent, string body)
        {
            SurveyId = surveyId; UserAgent = userAgent; Body = body;
        }

        public string SurveyId { get; }
        public string UserAgent { get; }
        public string Body { get; }
    }
}
