using Foundation.LicenseSystem.Contracts;
using Foundation.FrictionlessUpdate;

namespace Foundation.Update
{
    /// <summary>
    /// Checks for updates
    /// </summary>
    public interface ICheckForUpdates
    {
        /// <summary>
        /// Checks for updates manually and throws no exception
        /// </summary>
        /// <param name="licenseInfoProvider">the license info provider</param>
        void DoManualCheckForUpdatesNoThrow(ILicenseInfoProvider licenseInfoProvider);

        /// <summary>
        /// Checks for update from the API without expecting an exception
        /// </summary>
        /// <returns>false if the check request could not be sent</returns>
        bool CheckForUpdateFromApi();

        /// <summary>
        /// Gets the current version
        /// </summary>
        /// <returns>the current version</returns>
        System.Version GetCurrentVersion();

        /// <summary>
        /// Gets the state of the updater
        /// </summary>
        UpdateState UpdateState { get; }
    }
}
