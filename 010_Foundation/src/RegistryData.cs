/*
 * Reports the Windows FIPS algorithm policy as a string. It returns Enabled for any nonzero
 * integer Enabled value, and Disabled when the value is zero, missing or not an integer, or when
 * the key is absent.
 */
using Microsoft.Win32;

namespace Foundation
{
    public class RegistryData
    {
        public static string GetFIPSEnabledStatus()
        {
            using var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy");
            if (key?.GetValue("Enabled") is int fipsEnabled)
            {
                return fipsEnabled == 0 ? "Disabled" : "Enabled";
            }

            return "Disabled";
        }
    }
}
