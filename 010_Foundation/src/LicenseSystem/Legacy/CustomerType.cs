/*
 * Lists customer types; a default CustomerType value is None.
 */
namespace Foundation.LicenseSystem.Legacy;

public enum CustomerType
{
    None,
    Customer,
    Reseller,
}
