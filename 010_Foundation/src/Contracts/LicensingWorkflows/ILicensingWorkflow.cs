/*
 * Shows the licensing dialog, with or without a parent window, and returns a bool outcome; both
 * members take an activation trigger and extra info.
 */
using System.Windows;

namespace Foundation.Contracts.LicensingWorkflows
{
    public interface ILicensingWorkflow
    {
        public bool ShowLicensingDialog(Window parent, string activationTrigger, string additionalInfo);
        public bool ShowLicensingDialog(string activationTrigger, string additionalInfo);
    }
}
