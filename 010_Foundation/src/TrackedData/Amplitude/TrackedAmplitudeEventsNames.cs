/*
 * Defines event name constants for the Amplitude analytics service. Each name is a space-separated
 * Title Case phrase, mostly in the past tense, and comments group them by area. Integration and AI
 * describe events come as Started, Completed and Failed triples.
 */
namespace Foundation.TrackedData.Amplitude
{
    public static class TrackedAmplitudeEventsNames
    {
        /// <summary>
        /// "Amplitude Telemetry" names a status rather than a completed action, unlike most entries
        /// here.
        /// </summary>
        public const string AmplitudeTelemetryEnabledStatus = "Amplitude Telemetry";

        public const string DataAddedManually = "Data Added Manually";
        public const string DataPasted = "Data Pasted";

        // integrations
        public const string IntegrationSyncStarted = "Integration Sync Started";
        /// <summary>
        /// Sync and import each follow the same Started, Completed and Failed pattern, so a new
        /// integration phase can follow that pattern too.
        /// </summary>
        public const string IntegrationSyncCompleted = "Integration Sync Completed";
        public const string IntegrationSyncFailed = "Integration Sync Failed";
        public const string IntegrationImportStarted = "Integration Import Started";
        public const string IntegrationImportCompleted = "Integration Import Completed";
        public const string IntegrationImportFailed = "Integration Import Failed";

        // signup and download
        public const string AccountCreated = "Account Created";
        public const string DownloadStarted = "Download Started";
        public const string DownloadCompleted = "Download Completed";
        /// <summary>
        /// The value "App Launched" differs from TrackedMetricsNames.AppLaunched, which is
        /// "AppLaunched". The class qualifier decides which one is used.
        /// </summary>
        public const string AppLaunched = "App Launched";
        public const string ABLLoginCompleted = "ABL Login Completed";

        // features
        public const string SwimlanesEnabled = "Swimlanes Enabled";
        /// <summary>
        /// The value has a hyphen, "Sub-Swimlanes", while the identifier has none.
        /// </summary>
        public const string SubSwimlanesEnabled = "Sub-Swimlanes Enabled";
        public const string DependenciesEnabled = "Dependencies Enabled";
        public const string MultipleTimescalesEnabled = "Multiple Timescales Enabled";
        /// <summary>
        /// "vs" is in lower case inside an otherwise Title Case value.
        /// </summary>
        public const string PlanVsActualEnabled = "Plan vs Actual Enabled";
        public const string CustomThemeCreated = "Custom Theme Created";

        // sharing
        public const string PresentationStarted = "Presentation Started";
        public const string TimelineShared = "Timeline Shared";
        public const string TimelineExported = "Timeline Exported";

        // styling
        public const string StylingSessionCompleted = "Styling Session Completed";
        public const string FeatureGated = "Feature Gated";
        public const string TimelineThemeChanged = "Timeline Theme Changed";

        // timeline lifecycle
        public const string TimelineCreated = "Timeline Created";
        /// <summary>
        /// The extra spaces before '=' are only layout and do not change the value "Timeline
        /// Saved".
        /// </summary>
        public const string TimelineSaved    = "Timeline Saved";
        public const string TimelineOpened = "Timeline Opened";
        public const string TimelineEditedVisually = "Timeline Edited Visually";

        // AI chat
        public const string AIChatOpened = "AI Chat Opened";
        public const string AIChatMessageSent = "AI Chat Message Sent";
        public const string AIChatClosed = "AI Chat Closed";

        // AI describe
        public const string AIDescribeGenerationStarted = "AI Describe Generation Started";
        public const string AIDescribeGenerationCompleted = "AI Describe Generation Completed";
        public const string AIDescribeGenerationFailed = "AI Describe Generation Failed";
    }
}
