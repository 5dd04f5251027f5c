/*
 * Contract for downloading a URL to a file path, with cancellation.
 */
using System.Threading.Tasks;

namespace Foundation.Contracts.FrictionlessUpdate
{
    public interface IDownloader
    {
        Task DownloadFileAsync(string url, string savePath);
        void CancelDownload();
    }
}
