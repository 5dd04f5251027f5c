/*
 * Runs an offline license activation from the command line. Main sets up file logging, parses
 * arguments into Options and hands them to Execute. Execute stops early on a missing or short key,
 * a reachable ABLAS ping, or simulated failure, and otherwise activates the key. Failed or
 * Disabled results go to HandleActivationError, which logs the error text and passes the key to
 * Utils.CreateAutomaticActivationCommand.
 */
using CommandLine;
using Foundation.LicenseSystem.Legacy;
using Foundation.MicrosoftB2C;
using Brabetro.LicenseManagement;
using System;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using MelneRia;

namespace LkUtil
{
    class Program
    {
        public static log4net.ILog Logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        static void Main(string[] args)
        {
            // Configures the log file before the first Logger call.
            Utils.ConfigureLoggerFileFullPath("LkUtil.log", false);
            Logger.Info("Application started.");


            // Execute runs only when parsing succeeds, and parse errors are only logged.
            Parser.Default.ParseArguments<Options>(args)
            .WithParsed(Execute)
            .WithNotParsed(errors =>
            {
                Logger.Info("No command line info, nothing to process.");
            });

            Logger.Info("Application finished.");
        }

        private static void Execute(Options options)
        {
            // A null key or one under 40 characters ends the run with no log entry or console
            // message.
            if (options.LicenseKey == null || options.LicenseKey.Length < 40)
            {
                return;
            }

            // Offline activation is refused when the service answers.
            if (CheckAuthenticationServiceServerIsAvailable())
            {
                Logger.Info("User can access ABLAS, no manual activation needed");
                Console.WriteLine("Looks like you’re online. Offline access is available only for users with no internet connectivity.");
                return;
            }

            Logger.Info("Attempting to execute command ...");

            string errorInfoString = string.Empty;

            if (options.SimulateFailure)
            { 
                Thread.Sleep(5000);
                return;
            }

            if (!string.IsNullOrWhiteSpace(options.LicenseKey))
            {
                ActivationStatus status =
                    LegacyLicenseManager.DoActivateOfflineKey(options.LicenseKey, ref errorInfoString);
                switch (status)
                {
                    case ActivationStatus.Succeeded:
                        Logger.Info("Succeeded.");
                        break;
                    case ActivationStatus.Failed:
                        HandleActivationError(options, errorInfoString);
                        break;
                    case ActivationStatus.Disabled:
                        Logger.Error("LK0001 - Check the key");
                        HandleActivationError(options, errorInfoString);
                        break;
                    default:
                        Logger.Error("Unknown activation status");
                        break;
                }
            }
        }

        private static bool CheckAuthenticationServiceServerIsAvailable()
        {
            try
            {
                var buildConfiguration = B2CSettings.GetBuildConfiguration;
                using (var httpClient = new HttpClient())
                {
                    httpClient.Timeout = buildConfiguration.AblasPingTimeout;
                    var uri = new Uri(new Uri(buildConfiguration.UrlAblas), "/api/v2/licenseinfo/ping");
                    var response = httpClient.GetAsync(uri).Result;
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                // A timeout, missing settings or a bad URL all count as unreachable, which lets
                // activation proceed.
                return false;
            }
        }

        private static void HandleActivationError(Options options, string errorInfo)
        {
            Logger.Info("Failed, error info follows");
            Logger.Info(errorInfo);
            Utils.CreateAutomaticActivationCommand(options.LicenseKey);
        }
    }
}
