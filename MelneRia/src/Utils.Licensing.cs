using System;
using System.IO;

namespace MelneRia
{
    public static partial class Utils
    {
        /// <summary>The settings folder of the product, as Foundation's AppConfig names it
        /// (Documents\Torsavan Timeline\Settings).</summary>
        private static string SettingsFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Torsavan Timeline", "Settings");

        /// <summary>The account-based licence file, AppConfig's ABLLicenseSettingsFileFullPath.</summary>
        private static string AblLicenseFileFullPath => Path.Combine(SettingsFolder, "ABLLicense.json");

        /// <summary>The command that asks the add-in to activate a licence key once it runs.</summary>
        private static string AutomaticActivationCommandFileFullPath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torsavan Timeline", "LicenseActivationCommand.txt");

        public static bool IsAblLicensePresentOnDisk()
        {
            return File.Exists(AblLicenseFileFullPath);
        }

        /// <summary>Leaves the licence key for the add-in, which activates it through the licence service
        /// when it next starts (a key the service refuses stays unactivated).</summary>
        public static void CreateAutomaticActivationCommand(string licenseKey)
        {
            var path = AutomaticActivationCommandFileFullPath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, licenseKey);
        }
    }
}
