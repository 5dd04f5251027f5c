/*
 * Contract that downloads an update to a path and runs it, or cancels.
 */
using System.Threading.Tasks;

namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IFrictionlessUpdateService
    {
        Task DownloadAndRunAsync(string path);
        void Cancel();
    }
}
