/*
 * Updates licensing information or switches to free use without an account; killUpdates defaults
 * to false in both calls.
 */
namespace Foundation.LicenseSystem.Contracts;

public interface ILicenseSystemCommon
{
    void UpdateLicensingInformation(bool wasChangedThroughSilentLogin = false, bool killUpdates = false);
    
    void SwitchToFreeExploreNoAccount(bool killUpdates = false);
}
