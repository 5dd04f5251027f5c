/*
 * Contract for a purchase dialog preceded by user confirmation; the three overloads differ only in
 * how the caller is tied in: a WPF parent window, a native window handle, or a message bus.
 */
using System.Windows;

namespace Foundation.Contracts.LicensingWorkflows
{
    public interface IPurchaseWorkflow
    {
        void ShowPurchaseDialogWithUserConfirmation(string activationTrigger, string additionalInfo,
            Window parent = null);

        void ShowPurchaseDialogWithUserConfirmation(string activationTrigger, string additionalInfo,
            nint parentWindowHandle);

        void ShowPurchaseDialogWithUserConfirmation(string activationTrigger, string additionalInfo,
            IMessageBusWeakReferences messageBus);
    }
}
