/*
 * Shuts down the Zenmerio monitor through one parameterless call.
 */
namespace Foundation.Contracts.Zenmerio
{
    public interface IShutdownZenmerioMonitor
    {
        void Shutdown();
    }
}
