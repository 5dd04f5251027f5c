// Stand-in for the Amplitude analytics SDK: a client that queues events and identify calls and,
// on Flush, posts them as one batch to the HTTP API when an API key is set. Without one (as here)
// the batch is kept on disk when EnableDiskPersistence is on, else dropped; either way the logger
// is told.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Amplitude.SDK
{
    public interface ILogger
    {
        void Debug(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message, Exception ex = null);
    }

    public class AmplitudeConfig
    {
        public string ApiKey { get; set; }
        public bool EnableDiskPersistence { get; set; }
        public ILogger Logger { get; set; }
    }

    public class AmplitudeClient
    {
        private const string ServerUrl = "https://api2.amplitude.com/2/httpapi";
        private readonly AmplitudeConfig _config;
        private readonly List<JObject> _queue = new List<JObject>();
        private bool _closed;

        public AmplitudeClient(AmplitudeConfig config)
        {
            _config = config ?? new AmplitudeConfig();
        }

        public void Track(string eventType, string userId, string deviceId, IDictionary<string, object> eventProperties, long sessionId)
        {
            Enqueue(new JObject
            {
                ["event_type"] = eventType,
                ["user_id"] = userId,
                ["device_id"] = deviceId,
                ["session_id"] = sessionId,
                ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["event_properties"] = eventProperties == null ? new JObject() : JObject.FromObject(eventProperties),
            });
        }

        public void Identify(string userId, string deviceId, object userProperties)
        {
            Enqueue(new JObject
            {
                ["event_type"] = "$identify",
                ["user_id"] = userId,
                ["device_id"] = deviceId,
                ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ["user_properties"] = new JObject { ["$set"] = userProperties == null ? new JObject() : JObject.FromObject(userProperties) },
            });
        }

        public void Flush()
        {
            JArray batch;
            lock (_queue)
            {
                if (_queue.Count == 0) return;
                batch = new JArray(_queue);
                _queue.Clear();
            }

            if (!string.IsNullOrEmpty(_config.ApiKey))
            {
                try
                {
                    var body = new JObject { ["api_key"] = _config.ApiKey, ["events"] = batch };
                    using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                    {
                        var response = client.PostAsync(ServerUrl, new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                        response.EnsureSuccessStatusCode();
                    }
                    _config.Logger?.Debug($"Amplitude: sent {batch.Count} events");
                    return;
                }
                catch (Exception ex)
                {
                    _config.Logger?.Error("Amplitude: sending failed", ex);
                }
            }

            if (_config.EnableDiskPersistence)
            {
                try
                {
                    var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Amplitude");
                    Directory.CreateDirectory(folder);
                    var path = Path.Combine(folder, "events.jsonl");
                    var lines = new StringBuilder();
                    foreach (var item in batch) lines.AppendLine(item.ToString(Formatting.None));
                    File.AppendAllText(path, lines.ToString());
                    _config.Logger?.Debug($"Amplitude: kept {batch.Count} events in {path}");
                }
                catch (Exception ex)
                {
                    _config.Logger?.Error("Amplitude: keeping events failed", ex);
                }
            }
            else
            {
                _config.Logger?.Warn($"Amplitude: {batch.Count} events dropped (no API key)");
            }
        }

        public void Shutdown()
        {
            if (_closed) return;
            Flush();
            _closed = true;
        }

        private void Enqueue(JObject item)
        {
            if (_closed) return;
            lock (_queue) _queue.Add(item);
        }
    }
}
