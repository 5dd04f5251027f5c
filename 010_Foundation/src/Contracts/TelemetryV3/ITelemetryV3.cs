using System;
using System.Collections.Generic;
using System.Reflection;

namespace Foundation.Contracts.TelemetryV3;

[Obfuscation(Exclude = true, Feature = "renaming")]
public enum TelemetryV3SeverityLevel : int
{
    [Obfuscation(Exclude = true, Feature = "renaming")]     Verbose,
    [Obfuscation(Exclude = true, Feature = "renaming")]     Information,
    [Obfuscation(Exclude = true, Feature = "renaming")]     Warning,
    [Obfuscation(Exclude = true, Feature = "renaming")]     Error,
    [Obfuscation(Exclude = true, Feature = "renaming")]     Critical
}

public interface ITelemetryV3
{
    /// <summary>
    /// WithEnvironmentData attaches frequently used runtime/environment information as telemetry properties so they do not
    /// need to be added manually on every event. Call it once immediately after obtaining the service from DI.
    /// </summary>
    ITelemetryV3 WithEnvironmentData();

    /// <summary>
    /// TrackEvent sends a named event to Application Insights. The event name carries the record type
    /// (e.g. "ModuleVersion", "Task.Title") while properties hold the data fields specific to that record.
    /// Any frequently attached context added via WithProperty or WithMode will appear as additional custom dimensions.
    /// </summary>
    void TrackEvent(string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null);

    /// <summary>
    /// TrackMetric sends a single named numeric metric to Application Insights (for example task count, task percentage, or label length).
    /// This path uses the Application Insights metric telemetry type directly so we see a <c>customMetrics</c> row in Log Analytics with the
    /// real operation name (e.g. <c>Task.Title</c>), not a custom event placeholder.
    /// </summary>
    void TrackMetric(string operationName, double value);

    /// <summary>
    /// TrackException sends an exception to Application Insights, optionally marked as terminating.
    /// </summary>
    void TrackException(Exception exception, IDictionary<string, string> properties, bool isTerminating = false);
    /// <summary>
    /// TrackRequest sends a result/request telemetry for an operation with duration
    /// and success flag. Operation name is "actionName".
    /// </summary>
    void TrackRequest(string actionName, DateTimeOffset startTime, TimeSpan duration, string responseCode, bool success);
    /// <summary>
    /// TrackTrace sends a single session-record entry as an Application Insights trace
    /// with the given severity level. The message carries the record type and all data fields.
    /// </summary>
    void TrackTrace(string message, TelemetryV3SeverityLevel severityLevel = TelemetryV3SeverityLevel.Information,
        Exception ex = null);
}
