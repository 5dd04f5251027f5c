/*
 * Shows a WPF window as a dialog, returning its nullable result.
 */
using System.Windows;

namespace Foundation.Contracts
{
    public interface IShowChildDialogService
    {
        bool? ShowDialog(Window dlg);
    }
}
