/*
 * Holds the customer type and license type, and parses user data from a string.
 */
namespace Foundation.LicenseSystem.Legacy;

public interface ILicenseUserData
{
    CustomerType CustomerType { get; set; }
    LicenseType LicenseType { get; set; }
    void ParseUserDataFromString(string data);
}
