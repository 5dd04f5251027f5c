/*
 * Lets a workflow react once the wizard has closed.
 */
namespace Foundation.Contracts.WizardWorkflow;

public interface IWizardClosedAwareWorkflow
{
    public void HandleWizardClosed();
}
