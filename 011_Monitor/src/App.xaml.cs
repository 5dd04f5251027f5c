/*
 * Starts the helper process. App refuses to start when another instance already owns the named
 * event. On startup it widens the allowed TLS versions, builds the Autofac container, purges
 * expired campaign data and then runs campaigns that need no trigger. Each of those two steps
 * resolves its handler from a short-lived lifetime scope. The static initializers also pick a log
 * folder from the install scope in the registry and publish it as a log4net global property.
 */
using Autofac;
using log4net;
using Microsoft.Win32;
using Monitor.Framework.Contracts;
using System;
using System.Net;
using System.Reflection;
using System.Windows;

namespace Monitor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Static initializers run in the order they are written, so this runs before Logger is
        /// assigned. That is why CheckInstallScope uses Logger?.Error: there Logger is still null.
        /// </summary>
        private static readonly string _logBaseDir = InitLogBaseDir();

        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static string InitLogBaseDir()
        {
            // A per-machine install logs under the common application data folder, with an extra
            // Current subfolder. Otherwise it logs under the user's roaming application data
            // folder.
            string root = IsPerMachineInstall()
                ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torsavan Timeline", "Current")
                : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torsavan Timeline");
            log4net.GlobalContext.Properties["BrabetroLogBaseDir"] = root;
            return root;
        }

        // InstallScope may be found in either registry view, so probe both.
        private static bool IsPerMachineInstall()
        {
            // The 32-bit view is checked first, and the 64-bit view only if the first check is
            // false.
            return CheckInstallScope(RegistryView.Registry32) || CheckInstallScope(RegistryView.Registry64);
        }

        private static bool CheckInstallScope(RegistryView view)
        {
            try
            {
                using (var hive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                using (var key = hive.OpenSubKey(@"SOFTWARE\MelneRia"))
                {
                    if (key == null)
                    {
                        return false;
                    }

                    // Only a string value equal to PerMachine, in any letter case, counts. A
                    // missing value or a non-string value such as a DWORD gives false.
                    return string.Equals(key.GetValue("InstallScope") as string, "PerMachine", StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (Exception ex)
            {
                // Fail open: any registry oddity falls back to per-user paths.
                Logger?.Error("Error resolving install scope; defaulting to per-user log path.", ex);
                return false;
            }
        }

        private readonly bool _isAlreadyRunning;

        public App()
        {
            // A second launch finds the event already created by the first and asks the
            // application to shut down. The shutdown is only queued, so OnStartup still runs and
            // returns at once.
            _isAlreadyRunning = SingleInstanceApp.IsAlreadyRunning();
            if(_isAlreadyRunning)
            {
                this.Shutdown();
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (_isAlreadyRunning)
            {
                return;
            }
            MelneRia.Utils.ConfigureLoggerFileFullPath("Monitor.log", false);
            Logger.Info("Starting ZENMERIO application...");
            // The OR adds TLS 1.1, 1.2 and 1.3 to whatever protocols were already enabled instead
            // of replacing them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            // Both calls below resolve from the container, so Bootstrap must run before them.
            Bootstrapper.Instance.Bootstrap();

            // Purging runs first, so the immediate execution sees campaign data after expired
            // entries are gone.
            PurgeExpiredCampaigns();
            ExecuteImmediateCampaigns();
        }

        private void ExecuteImmediateCampaigns()
        {
            // The scope is disposed after the call, which releases the handler and its
            // per-dependency objects.
            using (var scope = Bootstrapper.Instance.IOCContainer.BeginLifetimeScope())
            {
                var campaignExecutor = scope.Resolve<IExecuteCampaignsHandler>();
                campaignExecutor.Execute(Zenmerio.CampaignMonitoring.CampaignTrigger.NoTrigger);
            }
        }

        private void PurgeExpiredCampaigns()
        {
            using (var scope = Bootstrapper.Instance.IOCContainer.BeginLifetimeScope())
            {
                var purger = scope.Resolve<IPurgeExpiredCampaignsDataHandler>();
                purger.Execute();
            }
        }
    }
}
