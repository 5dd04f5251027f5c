/*
 * Shows a window as a dialog owned by a parent, returning its nullable result.
 */
using System.Windows;

namespace Foundation.Contracts.LicensingWorkflows
{
    public interface IDialogWorkflow
    {
        bool? ShowWindowAsDialog(Window parent, Window plusOnlyDlg);
    }
}
