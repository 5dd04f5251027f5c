/*
 * Lets a wizard workflow react before and after navigation.
 */
namespace Foundation.Contracts.WizardWorkflow;

public interface INavigationAwareWorkflow
{
    public void HandlePostNavigate();
    public void HandleBeforeNavigate();
}
