/*
 * Defines string constants that name measured steps, mostly add-in startup stages and counters and
 * lifespans for a new-timeline wizard. The class holds no logic, and the order of the constants
 * does not fix any order of calls. Most values equal their identifier. The exceptions are
 * ThisAddinStartup, Bootstrap and CreateTempFolder, whose text differs.
 */
namespace Foundation.TelemetryV3.TrackedData
{
    public static class TrackedMetricsNames
    {
        /// <summary>
        /// The value puts an underscore between "ThisAddin" and "Startup", which the identifier
        /// does not have.
        /// </summary>
        public const string ThisAddinStartup = "ThisAddin_Startup";

        /// <summary>
        /// The value carries an "IoCC_" prefix, so it reads "IoCC_Bootstrap" rather than
        /// "Bootstrap".
        /// </summary>
        public const string Bootstrap = "IoCC_Bootstrap";
        public const string InitLogger = "InitLogger";
        public const string ActivateInspectorService = "ActivateInspectorService";

        public const string ReportZenmerioIsDisabledByAdmin = "ReportZenmerioIsDisabledByAdmin";

        public const string CreateTaskPaneManager = "CreateTaskPaneManager";

        public const string SubscribeToPowerPointEvents = "SubscribeToPowerPointEvents";
        public const string InitThemeColors = "InitThemeColors";
        public const string InitTelemetryV3 = "InitTelemetryV3";

        public const string InitAmplitude = "InitAmplitude";

        public const string SubscribeToGlobalExceptionHandlers = "SubscribeToGlobalExceptionHandlers";
        public const string SendInitialTelemetryAsync = "SendInitialTelemetryAsync";
        public const string InitAutoAcceptChanges = "InitAutoAcceptChanges";

        public const string HandleLicenseActivationCommand = "HandleLicenseActivationCommand";
        public const string HandleStartTrialCommand = "HandleStartTrialCommand";

        public const string TotalStartZenmerioMonitor = "TotalStartZenmerioMonitor";
        public const string SetBrowserEmulation = "SetBrowserEmulation";
        public const string StartWpfMainApplication = "StartWpfMainApplication";

        /// <summary>
        /// The "ThisAddin_Startup." prefix is typed as a literal rather than concatenated from
        /// ThisAddinStartup. Changing that constant's value would not update this key.
        /// </summary>
        public const string CreateTempFolder = "ThisAddin_Startup.CreateTempFolder";
        public const string InitTaskPaneManager = "InitTaskPaneManager";
        public const string InitTls = "InitTls";
        public const string InitFeatureFlags = "InitFeatureFlags";
        public const string SubscribeToLicenseObserverEvents = "SubscribeToLicenseObserverEvents";
        public const string InitPowerPointStartupHandler = "InitPowerPointStartupHandler";

        /// <summary>
        /// Each wizard metric name ends with the suffix "NewTimelineWizardMetrics". The
        /// LifeSpanInSeconds names state their unit, and the ClickCount names are counters.
        /// </summary>
        public const string HelpMenuQuickStartLifeSpanInSecondsNewTimelineWizardMetrics = "HelpMenuQuickStartLifeSpanInSecondsNewTimelineWizardMetrics";
        public const string LifeSpanInSecondsForWizardNewTimelineWizardMetrics = "LifeSpanInSecondsForWizardNewTimelineWizardMetrics";
        public const string HomePageClickCountNewTimelineWizardMetrics = "HomePageClickCountNewTimelineWizardMetrics";
        public const string ThemesPageClickCountNewTimelineWizardMetrics = "ThemesPageClickCountNewTimelineWizardMetrics";
        public const string TemplatesPageClickCountNewTimelineWizardMetrics = "TemplatesPageClickCountNewTimelineWizardMetrics";
        public const string ImportsPageClickCountNewTimelineWizardMetrics = "ImportsPageClickCountNewTimelineWizardMetrics";
        public const string ThemesPreviewClickCountNewTimelineWizardMetrics = "ThemesPreviewClickCountNewTimelineWizardMetrics";
        public const string TemplatesPreviewClickCountNewTimelineWizardMetrics = "TemplatesPreviewClickCountNewTimelineWizardMetrics";
        public const string ViewAllThemesClickCountNewTimelineWizardMetrics = "ViewAllThemesClickCountNewTimelineWizardMetrics";
        public const string ViewAllTemplatesClickCountNewTimelineWizardMetrics = "ViewAllTemplatesClickCountNewTimelineWizardMetrics";

        public const string UpdateLicensingInformation = "UpdateLicensingInformation";
        public const string LaunchHeartBeatService = "LaunchHeartBeatService";
        public const string PrewarmSelectionHandlers = "PrewarmSelectionHandlers";
        /// <summary>
        /// This holds "AppLaunched" with no space. TrackedAmplitudeEventsNames has a constant with
        /// the same name that holds "App Launched", so the two values differ and the owning class
        /// decides which text is used.
        /// </summary>
        public const string AppLaunched = "AppLaunched";
    }
}
