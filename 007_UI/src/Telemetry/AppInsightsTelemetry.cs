using System;
using System.Collections.Generic;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;

namespace UI.Telemetry
{
    /// <summary>
    /// Application Insights events and exceptions of the setup. Init sets up one client on the
    /// active configuration with the connection string in APPLICATIONINSIGHTS_CONNECTION_STRING;
    /// without one telemetry is disabled and nothing is sent. Each item carries the session,
    /// installation id and version in its context and the tracked info as properties.
    /// </summary>
    public class AppInsightsTelemetry
    {
        private static TelemetryClient _client;

        public static void Init()
        {
            if (_client != null)
            {
                return;
            }
#pragma warning disable CS0618 // the active configuration is the one the process shares
            var configuration = TelemetryConfiguration.Active;
#pragma warning restore CS0618
            var connectionString = Environment.GetEnvironmentVariable("APPLICATIONINSIGHTS_CONNECTION_STRING");
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                configuration.DisableTelemetry = true;
            }
            else
            {
                configuration.ConnectionString = connectionString;
            }
            _client = new TelemetryClient(configuration);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => _client.Flush();
        }

        public void TrackEvent(string eventName, string sessionId, string installationId, string formattedVersion, Dictionary<string, string> trackedInfo)
        {
            if (_client == null)
            {
                return;
            }
            var telemetry = new EventTelemetry(eventName);
            Fill(telemetry.Context, telemetry.Properties, sessionId, installationId, formattedVersion, trackedInfo);
            _client.TrackEvent(telemetry);
        }

        public void TrackException(Exception exception, string sessionId, string installationId, string formattedVersion, Dictionary<string, string> trackedInfo)
        {
            if (_client == null)
            {
                return;
            }
            var telemetry = new ExceptionTelemetry(exception);
            Fill(telemetry.Context, telemetry.Properties, sessionId, installationId, formattedVersion, trackedInfo);
            _client.TrackException(telemetry);
        }

        private static void Fill(TelemetryContext context, IDictionary<string, string> properties, string sessionId, string installationId, string formattedVersion, Dictionary<string, string> trackedInfo)
        {
            context.Session.Id = sessionId;
            context.User.Id = installationId;
            context.Component.Version = formattedVersion;
            if (trackedInfo == null)
            {
                return;
            }
            foreach (var item in trackedInfo)
            {
                properties[item.Key] = item.Value;
            }
        }
    }
}
