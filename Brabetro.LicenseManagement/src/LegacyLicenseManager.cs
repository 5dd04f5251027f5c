/*
 * The legacy (product-key) licence of this machine, in the static form the licence tools call. Its members
 * are those of Foundation's ILegacyLicenseManager / ILegacyLicenseSystem and it answers in Foundation's
 * types (BrabetroLicenseStatus, ActivationStatus, LicenseMapping); LicenseId is ILegacyLicenseManager's
 * LegacyLicenseId.
 * A legacy licence comes to a machine only through activation. The key format and the verification data of
 * the legacy licensing engine are not part of this code base, so no key can be verified here: every
 * activation is refused (as the licence server's stand-in refuses) and the machine stays unlicensed.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Foundation.LicenseSystem.Legacy;

namespace Brabetro.LicenseManagement
{
    public static class LegacyLicenseManager
    {
        private static BrabetroLicenseStatus LicenseStatus => BrabetroLicenseStatus.NoLicense;

        public static long LicenseId => 0;

        public static DateTime? LicenseExpirationDate => null;

        public static string GetEditionString()
        {
            return LicenseMapping.MappingBrabetroLicenseStatusToMarketLicenseType[LicenseStatus];
        }

        /// <summary>Identifies this machine: a hash of its name and the addresses of its network adapters.</summary>
        public static string GetHardwareId()
        {
            var adapters = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => a.Length > 0 && a.Trim('0').Length > 0)
                .OrderBy(a => a, StringComparer.Ordinal);
            var source = Environment.MachineName.ToUpperInvariant() + "|" + string.Join("|", adapters);
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
                var hex = string.Concat(hash.Take(10).Select(b => b.ToString("X2")));
                return string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 4, 4)));
            }
        }

        /// <summary>Activates a key without the licence server. No key can be verified here (see the top of
        /// this file): the activation fails and errorInfo says why.</summary>
        public static ActivationStatus DoActivateOfflineKey(string productKey, ref string errorInfo)
        {
            errorInfo = $"Offline activation refused for hardware id {GetHardwareId()}: the key could not be verified.";
            return ActivationStatus.Failed;
        }
    }
}
