/*
 * Lists license types; a default LicenseType value is None.
 */
namespace Foundation.LicenseSystem.Legacy;

public enum LicenseType
{
    None,
    Private,
    Business,
    Multipack,
}
