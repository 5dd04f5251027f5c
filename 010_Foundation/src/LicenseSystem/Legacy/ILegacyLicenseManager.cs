/*
 * Exposes legacy license state for reading: the overall BrabetroLicenseStatus, a LicenseStatusBase
 * for each edition, trial and subscription flags, user data, dates and identifiers, plus strings
 * for the edition and the hardware id.
 */
using System;

namespace Foundation.LicenseSystem.Legacy;

public interface ILegacyLicenseManager
{
    string GetEditionString();
    bool IsActivated();

    BrabetroLicenseStatus LicenseStatus { get; }
    string GetHardwareId();

    LicenseStatusBase FreeEditionStatus { get; }

    LicenseStatusBase PlusEditionStatus { get; }

    LicenseStatusBase ProEditionStatus { get; }

    LicenseStatusBase PmoEditionStatus { get; }

    LicenseStatusBase ExpertEditionStatus { get; }

    bool IsActiveSubscriptionOrActiveTrial { get; }

    bool IsTrialEdition { get; }
    ILicenseUserData UserData { get; }
    BrabetroLicenseStatus ExpiredLicenseStatusType { get; }

    /// <summary>
    /// Both dates are nullable, so callers must cope with a missing value.
    /// </summary>
    DateTime? LicenseExpirationDate { get; }

    DateTime? LicenseStartDate { get; }

    long LegacyLicenseId { get; }

    Guid SubscriptionId { get; }
    string LegacyHardwareId { get; }
    bool IsActiveFromManualActivation { get; }
}
