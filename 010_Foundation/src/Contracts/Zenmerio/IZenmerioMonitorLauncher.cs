/*
 * Starts the Zenmerio monitor; StartAsync returns void, so there is no task to await.
 */
namespace Foundation.Contracts.Zenmerio
{
    public interface IZenmerioMonitorLauncher
    {
        void StartAsync();
    }
}
