/*
 * Contract for showing activation dialogs; every request carries a trigger string and extra info,
 * and the owner may be a WPF Window, a native window handle or none.
 */
using System.Windows;
using Foundation.LicenseSystem.Contracts;

namespace Foundation.Contracts.LicensingWorkflows
{
    public interface IActivationWorkflow
    {
        void ShowActivationDialog(string activationTrigger, string additionalInfo, Window parent = null);
        /// <summary>
        /// The first-run variant also receives the license info provider the dialog should use.
        /// </summary>
        void ShowActivationFirstRunDialog(string activationTrigger, string additionalInfo, ILicenseInfoProvider licenseInfoProvider, Window parent = null);
        void ShowActivationDialog(string activationTrigger, string additionalInfo, nint parentWindowHandle);
        void ShowAblOfflineActivation(bool showBackButton = false);
    }
}
