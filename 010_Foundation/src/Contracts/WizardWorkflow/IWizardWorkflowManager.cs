namespace Foundation.Contracts.WizardWorkflow;

public interface IWizardWorkflowManager
{
    /// <summary>
    /// Performs a navigation to some workflow
    /// target == null is the same as workflow library (default WL or wiki workflow library)
    /// </summary>
    public void NavigateToWorkflow(IWizardWorkflow target);
}
