/*
 * Downloads the installer from the configured URL to the chosen path and starts it only if the
 * download ended Completed. Failures, cancels and exceptions, including one from starting the
 * installer, all end quietly inside the catch; the state manager holds the outcome.
 */
using System;
using System.Threading.Tasks;
using Foundation.Contracts.FrictionlessUpdate;

namespace Foundation.FrictionlessUpdate
{
    public class FrictionlessUpdateService : IFrictionlessUpdateService
    {
        private readonly IDownloader _downloader;
        private readonly IExecutableRunner _runner;
        private readonly IDownloadStateManager _stateManager;

        public FrictionlessUpdateService(IDownloader downloader, IExecutableRunner runner, IDownloadStateManager stateManager)
        {
            _downloader = downloader;
            _runner = runner;
            _stateManager = stateManager;
        }

        public async Task DownloadAndRunAsync(string path)
        {
            try
            {
                var url = UpdateSettings.InstallerUrl;
                await _downloader.DownloadFileAsync(url, path).ConfigureAwait(false);

                // DownloadFileAsync catches its own download errors and returns normally, so the
                // shared state rather than an exception decides whether to run; a cancelled or
                // failed download leaves it not Completed.
                if (_stateManager.CurrentState == DownloadState.Completed)
                {
                    _runner.RunExecutable(path);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Cancel()
        {
            // Delegates to the downloader, which also marks the state cancelled.
            _downloader.CancelDownload();
        }
    }
}
