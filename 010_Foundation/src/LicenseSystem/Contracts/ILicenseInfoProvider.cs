/*
 * Returns license info; the return type is written LicenseInfo.LicenseInfo because its namespace
 * shares its name.
 */
using Foundation.LicenseSystem.LicenseInfo;

namespace Foundation.LicenseSystem.Contracts
{
    public interface ILicenseInfoProvider
    {
        LicenseInfo.LicenseInfo GetLicenseInfo();
    }
}
