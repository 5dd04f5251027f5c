/*
 * Queries the update API over HTTP through the system proxy with default credentials.
 * IsUpdateApiAvailableAsync sends a HEAD request with a 5-second timeout; GetAllUpdateInfoAsync
 * downloads the JSON, parses version, release time and summary lines, and stores them in the
 * UpdateInfo singleton; GetUpdateVersion fetches the same JSON synchronously and returns just the
 * version. Request failures are logged and reported as false or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Foundation.Contracts.FrictionlessUpdate;
using log4net;
using Newtonsoft.Json.Linq;

namespace Foundation.FrictionlessUpdate
{
    public class ReadUpdateApi : IReadUpdateApi
    {
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each call builds a new handler and client, and the callers dispose the client after one
        /// request.
        /// </summary>
        private static HttpClient CreateHttpClientWithProxyCredentials()
        {
            var systemWebProxy = WebRequest.GetSystemWebProxy();
            systemWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            var handler = new HttpClientHandler()
            {
                UseProxy = true,
                Proxy = systemWebProxy
            };
            
            return new HttpClient(handler);
        }

        public async Task<bool> IsUpdateApiAvailableAsync()
        {
            using (var httpClient = CreateHttpClientWithProxyCredentials())
            {
                // Set before sending, since HttpClient rejects changes to Timeout once a request
                // has started.
                httpClient.Timeout = TimeSpan.FromSeconds(5);

                try
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Head, UpdateSettings.UpdateApiUrl))
                    {
                        using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                        {
                            // Any 2xx status counts as available; a 404 or 500 returns false
                            // without an exception.
                            return response.IsSuccessStatusCode;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Timeouts, DNS and proxy failures are logged and reported as unavailable.
                    Logger.Error(e);
                    return false;
                }
            }
        }

        public async Task<bool> GetAllUpdateInfoAsync()
        {
            try
            {
                using (var httpClient = CreateHttpClientWithProxyCredentials())
                {
                    httpClient.Timeout = TimeSpan.FromSeconds(10);
                    
                    var response = await httpClient.GetStringAsync(UpdateSettings.UpdateApiUrl)
                        .ConfigureAwait(false);
                    var data = JObject.Parse(response);
                    
                    // Expects the fields version, releasedAt and summary; a missing field makes
                    // the indexer return null and the ToString call throw, and a malformed version
                    // string throws too, both ending in false.
                    var version = new Version(data["version"].ToString());
                    // DateTime.Parse reads the text using the current culture.
                    var releasedAt = DateTime.Parse(data["releasedAt"].ToString());
                    var summary = data["summary"].ToObject<List<string>>();
                    
                    // Values reach UpdateInfo only after all three parsed, so a failure partway
                    // leaves the previous values in place.
                    UpdateInfo.Instance.SetProperties(version, releasedAt, summary);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to read update data from API", ex);
                return false;
            }
        }

        public string GetUpdateVersion()
        {
            try
            {
                using (var httpClient = CreateHttpClientWithProxyCredentials())
                {
                    httpClient.Timeout = TimeSpan.FromSeconds(10);
                    
                    // .Result blocks the calling thread until the response arrives, up to the
                    // 10-second timeout; errors arrive wrapped in AggregateException, which the
                    // catch also takes.
                    var response = httpClient.GetStringAsync(UpdateSettings.UpdateApiUrl).Result;
                    var data = JObject.Parse(response);
                    return data["version"].ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to read update version from API", ex);
                // Callers get an empty string rather than null on failure.
                return string.Empty;
            }
        }
    }
    
    /// <summary>
    /// Process-wide holder of the last parsed update info; the properties stay null or default
    /// until SetProperties runs.
    /// </summary>
    public sealed class UpdateInfo
    {
        private static UpdateInfo _instance;

        private UpdateInfo()
        {
        }

        /// <summary>
        /// Created on first access and kept for the life of the process.
        /// </summary>
        public static UpdateInfo Instance => _instance ?? (_instance = new UpdateInfo());
        public Version Version { get; private set; }
        public DateTime ReleasedAt { get; private set; }
        /// <summary>
        /// Holds the same list instance passed to SetProperties, not a copy.
        /// </summary>
        public List<string> Summary { get; private set; }

        public void SetProperties(Version version, DateTime releasedAt, List<string> summary)
        {
            Version = version;
            ReleasedAt = releasedAt;
            Summary = summary;
        }
    }
}
