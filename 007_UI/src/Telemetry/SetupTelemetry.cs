/*
 * Sends installer lifecycle and error events to Application Insights, and also sends exceptions to
 * Sentry. Every public Report method follows the same path. It returns at once when IsEnabled is
 * false, takes a fresh dictionary from BuildCommonTelemetryProperties, adds its own keys, and
 * passes the result to a new AppInsightsTelemetry with the shared session and installation
 * identifiers. System details are gathered once and cached, while security context and tracking id
 * are read again for every event. Both finish overloads emit a prerequisites-status event before
 * the finish event, and both exception entry points go through one private method.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Shared.Sentry;
using UI.ViewModels;
using WixToolset.BootstrapperApplicationApi;

namespace UI.Telemetry
{
    internal class SetupTelemetry
    {
        /// <summary>
        /// Public switch read at the top of every Report path; setting it to false makes each of
        /// them return before any property is built or any service is called.
        /// </summary>
        public static bool IsEnabled = true;
        private static bool IsDisabled
        {
            get
            {
                return !IsEnabled;
            }
        }

        /// <summary>
        /// Read once when the type is first initialised, then reused as the installationId argument
        /// and as the InstallationId property of every event.
        /// </summary>
        private static readonly string InstallationId = SystemInfoHelper.GetInstallationId();

        /// <summary>
        /// Not stored: each read goes to UserIdHelper.UserId, so a changed value shows up in the
        /// events built after the change.
        /// </summary>
        private static string TrackingId
        {
            get
            {
                return UserIdHelper.UserId;
            }
        }

        /// <summary>
        /// Also fixed for the life of the process, so every event from one run carries the same
        /// session id.
        /// </summary>
        private static readonly string _sessionId = SystemInfoHelper.GetSessionId();

        /// <summary>
        /// The three system lookups run at most once, on first use, and ExecutionAndPublication
        /// lets only one thread run the factory even if several events fire at once. Callers only
        /// ever receive copies through GetSystemInfoProperties, so the cached dictionary is never
        /// written to.
        /// </summary>
        private static readonly Lazy<Dictionary<string, string>> _cachedSystemInfo = new Lazy<Dictionary<string, string>>(() =>
            new Dictionary<string, string>
            {
                { TrackedInfoLabels.WindowsVersion,    SystemInfoHelper.GetWindowsVersion() },
                { TrackedInfoLabels.VCRuntimeVersion,  SystemInfoHelper.GetVCRuntimeVersion() },
                { TrackedInfoLabels.WebViewInstalled,  SystemInfoHelper.GetWebViewInstalled() },
            }, LazyThreadSafetyMode.ExecutionAndPublication
        );

        public static void ReportSetupStarted(string formattedVersion)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);

            // A new AppInsightsTelemetry is created for each event. InstallationId reaches it
            // twice, once as an argument and once inside trackedInfo.
            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.SetupStarted,
                 sessionId: _sessionId,
                 installationId: InstallationId,
                 formattedVersion: formattedVersion,
                 trackedInfo: commonTelemetryProperties);
        }

        public static void ReportSetupFinished(string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            // Runs first, so every finish produces two events in this order. It repeats the
            // IsEnabled check and builds its own property set.
            ReportPrerequisitesStatus(formattedVersion, launchAction);

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            // The indexer adds the key or replaces an existing one. LaunchAction.ToString gives
            // the enum member name, such as "Install".
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.SetupFinished,
                 sessionId: _sessionId,
                 installationId: InstallationId,
                 formattedVersion: formattedVersion,
                 trackedInfo: commonTelemetryProperties);
        }

        /// <summary>
        /// No actionName is passed, so the CallerMemberName parameter of ReportSetupException is
        /// filled with this method's own name. ActionName then becomes
        /// "ReportSetupUnhandledException".
        /// </summary>
        public static void ReportSetupUnhandledException(Exception exception, string formattedVersion)
        {
            ReportSetupException(exception, SetupTelemetryEventsNames.SetupUnhandledException, formattedVersion);
        }

        /// <summary>
        /// The compiler fills actionName with the calling member's name; for example, a call from a
        /// method named ApplyAsync yields "ApplyAsync". It is forwarded explicitly so that name,
        /// not this method's, reaches ActionName. formattedVersion defaults to "Unknown" for
        /// callers that have no version at hand.
        /// </summary>
        public static void ReportSetupHandledException(Exception exception, string formattedVersion = "Unknown", [CallerMemberName] string actionName = null)
        {
            ReportSetupException(exception, SetupTelemetryEventsNames.SetupHandledException, formattedVersion, actionName);
        }


        internal static void ReportSetupFinished(int exitCode, string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            ReportPrerequisitesStatus(formattedVersion, launchAction);

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            // Plain decimal text of the int: exit code 0 gives "0" and -1 gives "-1".
            commonTelemetryProperties[TrackedInfoLabels.ExitCode] = $"{exitCode}";
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.SetupFinished,
                 sessionId: _sessionId,
                 installationId: InstallationId,
                 formattedVersion: formattedVersion,
                 trackedInfo: commonTelemetryProperties);
        }

        internal static void ReportMissingPackage(string packageId, string formattedVersion)
        {
            if (IsDisabled) { return; }

            // The package id goes into the event name instead of a property, so each package gets
            // its own event. For example, "pkg1" produces "Setup.Exe.MissingPackage.pkg1".
            string eventName = $"{SetupTelemetryEventsNames.MissingPackage}.{packageId}";
            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);

            new AppInsightsTelemetry().TrackEvent(
                eventName,
                 sessionId: _sessionId,
                 installationId: InstallationId,
                 formattedVersion: formattedVersion,
                 trackedInfo: commonTelemetryProperties);
        }

        internal static void ReportPlanningAction(LaunchAction action, string formattedVersion)
        {
            if (IsDisabled) { return; }

            // Same naming scheme with the launch action's member name: LaunchAction.Install
            // produces "Setup.Exe.Planning.Install".
            string eventName = $"{SetupTelemetryEventsNames.PlanningLaunchAction}.{action}";
            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);

            new AppInsightsTelemetry().TrackEvent(
                eventName,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        /// <summary>
        /// Shared by both exception entry points, with actionGroup telling them apart. exception
        /// must be non-null because its InnerException is read unconditionally. The same exception
        /// goes to Sentry first and then to Application Insights with the property set.
        /// </summary>
        private static void ReportSetupException(Exception exception, string actionGroup, string formattedVersion, [CallerMemberName] String actionName = null)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.ActionGroup] = actionGroup;
            commonTelemetryProperties[TrackedInfoLabels.ActionName] = actionName;

            // Records only one level: the full type name and message of the direct inner
            // exception. Anything nested deeper stays only in the exception object itself.
            if (exception.InnerException != null)
            {
                commonTelemetryProperties[TrackedInfoLabels.InnerExceptionType] = exception.InnerException.GetType().FullName;
                commonTelemetryProperties[TrackedInfoLabels.InnerExceptionMessage] = exception.InnerException.Message;
            }

            SentryPerformance.AddBreadcrumbBeforeExceptionCapture(exception, false);

            // The null-conditional call skips Sentry when no SentryService instance exists, and
            // the Application Insights report below still runs.
            SentryService.Instance?.CaptureException(exception);

            // Sent as an exception record rather than a named event, carrying ActionGroup,
            // ActionName and any inner-exception keys.
            new AppInsightsTelemetry().TrackException(
                exception,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportUACDeclined(string formattedVersion, LaunchAction launchAction, int status)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();
            // status is stored under the same ExitCode key that the exit-code finish overload
            // uses.
            commonTelemetryProperties[TrackedInfoLabels.ExitCode] = $"{status}";

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.UACDeclined,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportApplyBegin(string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.ApplyBegin,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportAbandoned(string reason, string formattedVersion, LaunchAction launchAction, int status)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();
            commonTelemetryProperties[TrackedInfoLabels.ExitCode] = $"{status}";
            // reason is copied as given into AbandonReason, and status again fills ExitCode.
            commonTelemetryProperties[TrackedInfoLabels.AbandonReason] = reason;

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.Abandoned,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportInstallerScreen(string screenName, string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.ScreenName] = screenName;
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.InstallerScreen,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportInstallerScreenContinued(string fromScreen, string toScreen, string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            // Both ends of a screen transition go into one event as separate properties.
            commonTelemetryProperties[TrackedInfoLabels.FromScreen] = fromScreen;
            commonTelemetryProperties[TrackedInfoLabels.ToScreen] = toScreen;
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.InstallerScreenContinued,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportCancelRequested(string canceledFromScreen, bool cancelDuringApply, string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.CanceledFromScreen] = canceledFromScreen;
            // Writes lowercase "true" or "false" instead of bool.ToString's "True" or "False".
            commonTelemetryProperties[TrackedInfoLabels.CancelDuringApply] = cancelDuringApply ? bool.TrueString.ToLowerInvariant() : bool.FalseString.ToLowerInvariant();
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.CancelRequested,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportInternetRetryStarted(string retryFromScreen, string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.RetryFromScreen] = retryFromScreen;
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.InternetRetryStarted,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static Dictionary<string, string> GetSystemInfoProperties()
        {
            // Returns a new dictionary on every call, so callers can add or replace keys without
            // touching the cache or other events.
            return new Dictionary<string, string>(_cachedSystemInfo.Value);
        }

        /// <summary>
        /// Not cached: InstallationSecurityContext is read on every call, so each event carries the
        /// values current when it is built.
        /// </summary>
        public static Dictionary<string, string> GetSecurityContextProperties()
        {
            return new Dictionary<string, string>
            {
                { TrackedInfoLabels.UACStatus, InstallationSecurityContext.UACStatus },
                { TrackedInfoLabels.ProcessHasAdminPrivileges, InstallationSecurityContext.ProcessHasAdminPrivilegesStatus }
            };
        }

        /// <summary>
        /// Builds the keys in layers: cached system info, then security context, then Version and
        /// InstallationId, then TrackingId. Later writes replace earlier ones with the same key.
        /// Callers add their event keys afterwards, so an event key that matches a common label
        /// overwrites the common value.
        /// </summary>
        private static Dictionary<string, string> BuildCommonTelemetryProperties(string formattedVersion)
        {
            var commonProps = GetSystemInfoProperties();

            foreach (var kvp in GetSecurityContextProperties())
            {
                commonProps[kvp.Key] = kvp.Value;
            }

            commonProps[TrackedInfoLabels.Version] = formattedVersion;
            commonProps[TrackedInfoLabels.InstallationId] = InstallationId;

            // A null or whitespace id leaves the TrackingId key out entirely rather than sending
            // it empty. The property is read once for the check and again for the value.
            if (!String.IsNullOrWhiteSpace(TrackingId))
            {
                commonProps[TrackedInfoLabels.TrackingId] = TrackingId;
            }

            return commonProps;
        }

        /// <summary>
        /// Public, and also called from both ReportSetupFinished overloads, so it can be sent more
        /// than once per run.
        /// </summary>
        public static void ReportPrerequisitesStatus(string formattedVersion, LaunchAction launchAction)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.LaunchAction] = launchAction.ToString();

            var statusSummary = PrerequisitesTrackingService.GetStatusSummary();
            // The summary's pairs are copied in last through the indexer, so a summary key that
            // matches a common label replaces the common value.
            foreach (var kvp in statusSummary.ToTelemetryProperties())
            {
                commonTelemetryProperties[kvp.Key] = kvp.Value;
            }

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.PrerequisitesStatus,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportFeedbackSurveyDismissed(FeedbackScenario scenario, string formattedVersion)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            // Dismissed and submitted reports differ only in event name; scenario is sent by its
            // enum member name.
            commonTelemetryProperties[TrackedInfoLabels.FeedbackScenario] = scenario.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.FeedbackSurveyDismissed,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }

        public static void ReportFeedbackSurveySubmitted(FeedbackScenario scenario, string formattedVersion)
        {
            if (IsDisabled) { return; }

            var commonTelemetryProperties = BuildCommonTelemetryProperties(formattedVersion);
            commonTelemetryProperties[TrackedInfoLabels.FeedbackScenario] = scenario.ToString();

            new AppInsightsTelemetry().TrackEvent(
                SetupTelemetryEventsNames.FeedbackSurveySubmitted,
                sessionId: _sessionId,
                installationId: InstallationId,
                formattedVersion: formattedVersion,
                trackedInfo: commonTelemetryProperties);
        }
    }

    /// <summary>
    /// Event names sent to Application Insights. MissingPackage and PlanningLaunchAction are used
    /// as prefixes, with a dot and a suffix appended.
    /// </summary>
    internal class SetupTelemetryEventsNames
    {
        public const string SetupStarted = "Setup.Exe.Started";
        public const string SetupFinished = "Setup.Exe.Finished";
        public const string SetupUnhandledException = "Setup.Exe.UnhandledException";
        public const string MissingPackage = "Setup.Exe.MissingPackage";
        public const string PlanningLaunchAction = "Setup.Exe.Planning";
        public const string SetupStartupException = "Setup.Exe.StartupException";
        public const string SetupHandledException = "Setup.Exe.HandledException";
        public const string ApplyBegin = "Setup.Exe.ApplyBegin";
        public const string UACDeclined = "Setup.Exe.UACDeclined";
        public const string Abandoned = "Setup.Exe.Abandoned";
        public const string PrerequisitesStatus = "Setup.Exe.PrerequisitesStatus";
        public const string InstallerScreen = "Setup.Exe.InstallerScreen";
        public const string InstallerScreenContinued = "Setup.Exe.InstallerScreenContinued";
        public const string CancelRequested = "Setup.Exe.CancelRequested";
        public const string InternetRetryStarted = "Setup.Exe.InternetRetryStarted";
        public const string FeedbackSurveyDismissed = "Setup.Exe.FeedbackSurveyDismissed";
        public const string FeedbackSurveySubmitted = "Setup.Exe.FeedbackSurveySubmitted";
    }

    /// <summary>
    /// Property keys for the dictionaries above. They are plain strings, so changing one changes
    /// the property name recorded for every event that uses it.
    /// </summary>
    internal class TrackedInfoLabels
    {
        public const string ExitCode = "ExitCode";
        public const string Version = "Version";
        public const string InstallationId = "InstallationId";
        public const string LaunchAction = "LaunchAction";
        public const string TrackingId = "TrackingId";
        public const string InnerExceptionType = "InnerExceptionType";
        public const string InnerExceptionMessage = "InnerExceptionMessage";
        public const string ActionGroup = "ActionGroup";
        public const string ActionName = "ActionName";
        public const string WindowsVersion = "WindowsVersion";
        public const string VCRuntimeVersion = "VCRuntimeVersion";
        public const string WebViewInstalled = "WebViewInstalled";
        public const string UACStatus = "UACStatus";
        public const string ProcessHasAdminPrivileges = "ProcessHasAdminPrivileges";
        public const string AbandonReason = "AbandonReason";
        public const string ScreenName = "ScreenName";
        public const string FromScreen = "FromScreen";
        public const string ToScreen = "ToScreen";
        public const string CanceledFromScreen = "CanceledFromScreen";
        public const string CancelDuringApply = "CancelDuringApply";
        public const string RetryFromScreen = "RetryFromScreen";
        public const string FeedbackScenario = "FeedbackScenario";
        public const string MissingPrerequisites = "MissingPrerequisites";
        public const string InitialPrerequisitesState = "InitialPrerequisitesState";
        public const string InstalledPrerequisites = "InstalledPrerequisites";
        public const string FailedPrerequisites = "FailedPrerequisites";
        public const string FinalPrerequisitesState = "FinalPrerequisitesState";
    }
}
