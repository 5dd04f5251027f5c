/*
 * Lists license states as int values: 0 to 7 in order, then explicit 8 and 9 for the plus trial,
 * then a block of three values per edition starting at 10.
 */
namespace Foundation.LicenseSystem.Legacy;

public enum BrabetroLicenseStatus : int
{
    NotActivated,
    InvalidLicense,
    NoLicense,
    FreeLicense,
    PlusLicense,
    Expired,

    /// <summary>
    /// Adding a member above PlusTrialActivated would push Old2013Key from 7 to 8, so it would
    /// collide with PlusTrialActivated.
    /// </summary>
    Disabled,
    Old2013Key,

    /// <summary>
    /// TrialActivated and TrialExpired alias 8 and 9. A switch therefore cannot list an alias next
    /// to its target, and ToString may print either name.
    /// </summary>
    TrialActivated = BrabetroLicenseStatus.PlusTrialActivated,
    PlusTrialActivated = 8,
    TrialExpired = BrabetroLicenseStatus.PlusTrialExpired,
    PlusTrialExpired = 9,

    /// <summary>
    /// Each edition block runs edition, trial activated, trial expired; for example Pro takes 10,
    /// 11 and 12.
    /// </summary>
    ProEdition = 10,
    ProEditionTrialActivated,
    ProEditionTrialExpired,

    PmoEdition = 13,
    PmoEditionTrialActivated,
    PmoEditionTrialExpired,

    ExpertEdition = 16,
    ExpertEditionTrialActivated,
    ExpertEditionTrialExpired,
}
