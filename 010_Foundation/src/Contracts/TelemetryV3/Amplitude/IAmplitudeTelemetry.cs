using System.Collections.Generic;

namespace Foundation.Contracts.TelemetryV3.Amplitude;

/// <summary>
/// Telemetry client targeting Amplitude. Batches events locally and flushes on a
/// fixed interval (and on shutdown) so synchronous callers don't pay per-event HTTP
/// cost.
/// </summary>
public interface IAmplitudeTelemetry
{
    /// <summary>
    /// WithEnvironmentData attaches frequently used per-event properties (Platform,
    /// AppVersion, OSVersion) to every event tracked by this client. Call it once
    /// immediately after obtaining the client from the factory.
    /// </summary>
    IAmplitudeTelemetry WithEnvironmentData();

    /// <summary>Queue an event for delivery. The optional groups map carries Amplitude
    /// group memberships for this event only (e.g. {"companyId": "…"}). Fire-and-forget;
    /// transport failures are logged, not surfaced, so callers on the UI thread are
    /// never blocked.</summary>
    void TrackEvent(string eventName, object eventProperties = null, Dictionary<string, object> groups = null);

    /// <summary>Add or update user traits.</summary>
    void Identify(object userProperties = null);

    /// <summary>Set a group trait for this client (e.g. companyId). Subsequent events
    /// carry this group until changed.</summary>
    void SetGroup(string groupType, string groupValue);

    /// <summary>Set a per-event group membership and trigger a group traits refresh in
    /// Amplitude.</summary>
    void GroupIdentify(string groupType, string groupValue, object groupProperties = null);

    /// <summary>Send all queued events immediately. Errors are logged, not surfaced.</summary>
    void Flush();

    /// <summary>Stop the local batch timer and flush remaining queued events.</summary>
    void Shutdown();
}
