/*
 * Lets a workflow react to resizing by the user and to changes in the wizard's window state.
 */
using System.Windows;

namespace Foundation.Contracts.WizardWorkflow;

public interface ISizeAwareWorkflow
{
    public void HandleDimensionsChangedByUser(Size newSize);
    public void HandleWizardStateChanged(WindowState newWizardState);
}
