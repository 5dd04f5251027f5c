/*
 * Parses command-line options and prints this machine's legacy license as one quoted,
 * comma-separated line. Execute first looks for an account-based license on disk, and only if the
 * licensing service also answers a ping does it print a message instead and stop. Otherwise it
 * reads edition, Id and expiry from LegacyLicenseManager and can add the hardware Id. Any
 * exception is written to standard error.
 */
using System;
using System.Net.Http;
using System.Reflection;
using CommandLine;
using log4net;
using Foundation.MicrosoftB2C;
using MelneRia;
using Brabetro.LicenseManagement;

namespace Brabetro.License.Query
{
  class Program
  {
    public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    static void Main(string[] args)
    {
      Logger.Info("Application started.");

      // Execute runs only when the arguments parse; otherwise the failure is just logged.
      Parser.Default.ParseArguments<Options>(args)
        .WithParsed(Execute)
        .WithNotParsed(_ => Logger.Info("No command line info, nothing to process."));
    }

    /// <summary>
    /// Returns true only for a success status; a timeout, bad URL or network failure returns false
    /// instead of throwing.
    /// </summary>
    static bool CheckAuthenticationServiceServerIsAvailable()
    {
      try
      {
        var b2CSettings = B2CSettings.GetBuildConfiguration;
        using (var httpClient = new HttpClient())
        {
          httpClient.Timeout = b2CSettings.AblasPingTimeout;
          var url = new Uri(new Uri(b2CSettings.UrlAblas), "/api/v2/licenseinfo/ping");
          // Blocks on the async call, so failures arrive wrapped in an AggregateException and are
          // caught below.
          var result = httpClient.GetAsync(url).Result;
          return result.IsSuccessStatusCode;
        }
      }
      catch (Exception)
      {
        return false;
      }
    }

    static void Execute(Options options)
    {
      try
      {
        // If the account-based license is on disk but the service is unreachable, this falls
        // through to the legacy output.
        if (Utils.IsAblLicensePresentOnDisk())
        {
          if (CheckAuthenticationServiceServerIsAvailable())
          {
            Console.Out.WriteLine("Account based license is used, provide the email used to the license manager");
            return;
          }
        }

        var edition = LegacyLicenseManager.GetEditionString();
        var licenseId = LegacyLicenseManager.LicenseId;
        var licenseExpirationDate = LegacyLicenseManager.LicenseExpirationDate;
        var machineName = System.Environment.MachineName;
        var consoleOut = Console.Out;

        if(options.IncludeHardwareId)
        {
          var hardwareId = LegacyLicenseManager.GetHardwareId();
          // Column order: machine name, hardware Id, license Id, edition, expiry as yyyy-MM-dd.
          consoleOut.WriteLine($"\"{machineName}\",\"{hardwareId}\",\"{licenseId}\",\"{edition}\",\"{licenseExpirationDate:yyyy-MM-dd}\"");
        }
        else
        {
          consoleOut.WriteLine($"\"{machineName}\",\"{licenseId}\",\"{edition}\",\"{licenseExpirationDate:yyyy-MM-dd}\"");
        }
      }
      catch (Exception executionException)
      {
        // Errors go to standard error, so standard output holds only the result line.
        Console.Error.WriteLine(executionException.ToString());
      }
    }
  }
}
