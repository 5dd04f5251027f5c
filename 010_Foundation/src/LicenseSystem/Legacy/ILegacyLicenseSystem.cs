/*
 * Refreshes and activates legacy licenses. Each activation call returns an ActivationStatus and
 * can rewrite errorInfo, because it is passed by ref.
 */
namespace Foundation.LicenseSystem.Legacy;

public interface ILegacyLicenseSystem
{
    bool RefreshLicense();

    void RefreshLicenseStatus();

    ActivationStatus DoActivateOnlineKey(string productKey, ref string errorInfo);

    ActivationStatus DoActivateOfflineKey(string productKey, ref string errorInfo);

    ActivationStatus DoActivateTrialKey(string productKey, ref string errorInfo);

    void MG();

    void BeginCheckForRenewedLicenseIfNeeded();
}
