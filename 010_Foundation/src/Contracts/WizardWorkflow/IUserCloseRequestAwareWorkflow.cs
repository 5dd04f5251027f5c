namespace Foundation.Contracts.WizardWorkflow;

public interface IUserCloseRequestAwareWorkflow
{
    /// <returns>Cancel value, if cancel requested by user, then true</returns>
    public bool HandleUserCloseWorkflowRequest();
}
