using System;
using System.Collections.Generic;
using Amplitude.SDK;

namespace Shared.Amplitude
{
    /// <summary>
    /// Amplitude analytics for one process: Init creates the shared SDK client (API key from the
    /// AMPLITUDE_API_KEY environment variable; without it the SDK keeps or drops the events, it
    /// sends nothing); instances forward to that client and do nothing before Init.
    /// </summary>
    public class AmplitudeTelemetry
    {
        private static AmplitudeClient _client;

        public static void Init(AmplitudeConfig config)
        {
            config.ApiKey = config.ApiKey ?? Environment.GetEnvironmentVariable("AMPLITUDE_API_KEY");
            _client = new AmplitudeClient(config);
        }

        public void TrackEvent(string eventName, string userId, string deviceId, Dictionary<string, object> properties, long sessionId)
        {
            _client?.Track(eventName, userId, deviceId, properties, sessionId);
        }

        public void Identify(string userId, string deviceId, object userProperties)
        {
            _client?.Identify(userId, deviceId, userProperties);
        }

        public void Flush()
        {
            _client?.Flush();
        }

        public void Shutdown()
        {
            _client?.Shutdown();
        }
    }
}
