/*
 * Starts the WiX managed bootstrapper application with a WixBootstrapper and turns any exception
 * escaping it into exit code -1, after reporting it and showing its message in a message box; a
 * normal return gives 0. The Sentry report and the Application Insights report each sit in their
 * own empty catch, so one failing cannot stop the other or the message box.
 */
using System;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Shared.Sentry;
using UI.Telemetry;
using UI.ViewModels;

namespace UI
{
    class CommandLineParametersNames
    {
        /// <summary>
        /// WixBootstrapper.Run disables setup telemetry and Amplitude and shuts Sentry down when an
        /// unknown command-line argument contains this text.
        /// </summary>
        public const string NO_TELEMETRY = "NO_TELEMETRY";
    }

    class Program
    {
        static int Main()
        {
            try {
                WixToolset.BootstrapperApplicationApi.ManagedBootstrapperApplication.Run(new WixBootstrapper());
            } catch (Exception ex) {
                ReportStartupException(ex);
                System.Windows.MessageBox.Show("Error: " + ex.Message);
                return -1;
            }
            return 0;
        }

        static void ReportStartupException(Exception ex)
        {
            try
            {
                // Sentry is initialized, used and shut down locally with version "Unknown", so
                // this report does not depend on the Sentry setup in Run.
                SentryService sentryService = new SentryService();
                sentryService.Init("Unknown", "UI.Startup");
                SentryPerformance.AddBreadcrumbBeforeExceptionCapture(ex, isBackgroundOperation: true);
                sentryService.CaptureException(ex);
                sentryService.Shutdown();
            }
            catch { }

            try
            {
                AppInsightsTelemetry.Init();
                AppInsightsTelemetry telemetry = new AppInsightsTelemetry();
                string installationId = SystemInfoHelper.GetInstallationId();
                // Each startup failure report gets a new random session id.
                string sessionId = Guid.NewGuid().ToString();
                string version = "Unknown";
                // UAC and admin fields fall back to "NA" when the failure came before
                // InstallationSecurityContext.Initialize, which OnCreate calls last.
                var metadata = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "ActionGroup", "Setup.Exe.StartupException" },
                    { "ActionName", "Main" },
                    { "Version", version },
                    { "InstallationId", installationId },
                    { "WindowsVersion", SystemInfoHelper.GetWindowsVersion() },
                    { "VCRuntimeVersion", SystemInfoHelper.GetVCRuntimeVersion() },
                    { "WebViewInstalled", SystemInfoHelper.GetWebViewInstalled() },
                    { "UACStatus", InstallationSecurityContext.IsInitialized ? InstallationSecurityContext.UACStatus : "NA" },
                    { "ProcessHasAdminPrivileges", InstallationSecurityContext.IsInitialized ? InstallationSecurityContext.ProcessHasAdminPrivilegesStatus : "NA" }
                };
                telemetry.TrackException(ex, sessionId, installationId, version, metadata);
            }
            catch { }
        }
    }
}
