/*
 * Combines the legacy and common license contracts, and adds a settable LicensingVersion plus
 * invitation and license checks.
 */
using Foundation.LicenseSystem.Legacy;

namespace Foundation.LicenseSystem.Contracts;

public interface ILicenseSystem : ILegacyLicenseSystem, ILicenseSystemCommon
{
    LicensingVersion LicensingVersion { get; set; }

    void CheckInvitation();
    
    void CheckLicense();
}
