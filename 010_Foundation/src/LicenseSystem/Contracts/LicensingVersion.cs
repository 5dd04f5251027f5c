/*
 * Lists licensing versions; a default LicensingVersion value is Anonymous.
 */
namespace Foundation.LicenseSystem.Contracts;

public enum LicensingVersion
{
    Anonymous,
    LegacyLicense,
    AblLicense
}
