/*
 * Contract with one parameterless Execute action for opening a task pane.
 */
namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IOpenTaskPaneHandler
    {
        void Execute();
    }
}
