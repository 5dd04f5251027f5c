/*
 * Contract exposing one parameterless Execute action for the congratulations screen.
 */
namespace Foundation.Contracts
{
    public interface ICongratulationsScreenHandler
    {
        void Execute();
    }
}
