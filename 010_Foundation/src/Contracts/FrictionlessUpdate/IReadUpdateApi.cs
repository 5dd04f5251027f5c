/*
 * Contract for probing the update API, loading its full update info, and reading the version.
 */
using System.Threading.Tasks;

namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IReadUpdateApi
    {
        Task<bool> IsUpdateApiAvailableAsync();
        Task<bool> GetAllUpdateInfoAsync();
        string GetUpdateVersion();
    }
}
