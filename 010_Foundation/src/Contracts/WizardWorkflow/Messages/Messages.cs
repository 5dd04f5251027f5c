/*
 * Message types for wizard workflows: show a child dialog, optionally sized like its owner,
 * navigate to another workflow, toggle the main wizard's visibility, signal a finished workflow,
 * and report whether the wizard window is alive.
 */
using System.Windows;

namespace Foundation.Contracts.WizardWorkflow.Messages
{
    public class ShowChildDialogMessage
    {
        public ShowChildDialogMessage(Window dialog)
        {
            Dialog = dialog;
        }

        public Window Dialog { get; }
        public bool SameSizeAsOwner { get; set; }
    }

    public class NavigateToWorkflowMessage
    {
        public NavigateToWorkflowMessage(IWizardWorkflow workflowToNavigate)
        {
            WorkflowToNavigate = workflowToNavigate;
        }

        public IWizardWorkflow WorkflowToNavigate { get; }
    }

    public class ChangeMainWizardVisibilityMessage
    {
        public ChangeMainWizardVisibilityMessage(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; }
    }

    /// <summary>
    /// Unlike the constructor-built messages, its target is set after construction and stays null
    /// if never assigned.
    /// </summary>
    public class FinishedWorkflowMessage
    {
        public IWizardWorkflow TargetWorkflow { get; set; }
    }

    public class WizardWindowIsAlive
    {
        public bool IsAlive { get; set; }
    }
}
