using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Contracts.TelemetryV3.Amplitude;
using Foundation.FrictionlessUpdate;
using Foundation.FrictionlessUpdate.Messages;
using Foundation.MvvmUtils;
using Stubs.Servers.UpdateApi;
using TestSupport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Foundation.Tests
{
    /// <summary>The caller's message bus, as the add-in derives it.</summary>
    public sealed class TestBus : MessageBusWeakReferencesBase
    {
    }

    public sealed class RecordingFunnel : IDownloadFunnelAmplitudeTelemetryService
    {
        public readonly List<string> Events = new List<string>();
        public void ReportAccountCreated() => Events.Add("account");
        public void ReportABLLoginCompleted() => Events.Add("login");
        public void ReportDownloadStarted() => Events.Add("started");
        public void ReportDownloadCompleted(long fileSize, long durationMs) => Events.Add("completed " + fileSize);
        public void ReportAppLaunched() => Events.Add("launched");
    }

    /// <summary>Records the download messages that arrive on the bus.</summary>
    public sealed class DownloadMessages
    {
        public readonly List<int> Progress = new List<int>();
        public int Completed;
        public int Failed;

        public DownloadMessages(TestBus bus)
        {
            bus.Register<DownloadProgressMessage>(this, OnProgress);
            bus.Register<DownloadCompletedMessage>(this, OnCompleted);
            bus.Register<FailedDownloadMessage>(this, OnFailed);
        }

        private void OnProgress(DownloadProgressMessage message) { lock (Progress) Progress.Add(message.ProgressPercentage); }
        private void OnCompleted(DownloadCompletedMessage message) => Interlocked.Increment(ref Completed);
        private void OnFailed(FailedDownloadMessage message) => Interlocked.Increment(ref Failed);
    }

    public sealed class UpdateTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tt-update-" + Guid.NewGuid().ToString("N"));
        private readonly string _installer;
        private readonly UpdateApiServer _server = new UpdateApiServer();
        private readonly TestBus _bus = new TestBus();
        private readonly DownloadMessages _messages;
        private readonly DownloadStateManager _state = new DownloadStateManager();
        private readonly RecordingFunnel _funnel = new RecordingFunnel();

        public UpdateTests()
        {
            Directory.CreateDirectory(_folder);
            _installer = Path.Combine(_folder, "served-installer.exe");
            File.Copy(ProgramRunner.OutputPath("InstallerStandIn.exe"), _installer);
            using (var file = File.Open(_installer, FileMode.Append)) file.Write(new byte[200000], 0, 200000);
            _server.InstallerPath = _installer;
            _server.Version = "9.1.0";
            _server.Summary.Add("Faster import");
            _server.Summary.Add("New themes");
            _messages = new DownloadMessages(_bus);
            Environment.SetEnvironmentVariable("TT_UPDATE_API_URL", _server.LatestUpdateUrl);
            Environment.SetEnvironmentVariable("TT_UPDATE_INSTALLER_URL", _server.InstallerUrl);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TT_UPDATE_API_URL", null);
            Environment.SetEnvironmentVariable("TT_UPDATE_INSTALLER_URL", null);
            Environment.SetEnvironmentVariable("TT_STANDIN_LOG", null);
            _server.Dispose();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private Downloader NewDownloader() => new Downloader(_bus, _state, _funnel);

        [Fact]
        public async Task ReadsTheLatestUpdateFromTheServerTheSettingNames()
        {
            var api = new ReadUpdateApi();

            Assert.True(await api.IsUpdateApiAvailableAsync());
            Assert.True(await api.GetAllUpdateInfoAsync());
            Assert.Equal(new Version(9, 1, 0), UpdateInfo.Instance.Version);
            Assert.Equal(File.GetLastWriteTimeUtc(_installer).Date, UpdateInfo.Instance.ReleasedAt.ToUniversalTime().Date);
            Assert.Equal(new[] { "Faster import", "New themes" }, UpdateInfo.Instance.Summary);
            Assert.Equal("9.1.0", api.GetUpdateVersion());
            Assert.Contains("HEAD " + UpdateApiServer.LatestUpdatePath, _server.Requests);
        }

        [Fact]
        public async Task AnUnavailableUpdateApiIsReportedNotThrown()
        {
            _server.InstallerPath = null;
            var api = new ReadUpdateApi();

            Assert.False(await api.IsUpdateApiAvailableAsync());
            Assert.False(await api.GetAllUpdateInfoAsync());
            Assert.Equal(string.Empty, api.GetUpdateVersion());
        }

        [Fact]
        public async Task DownloadReportsProgressAndCompletionOnTheBus()
        {
            var target = Path.Combine(_folder, "TorsavanTimeline.exe");

            await NewDownloader().DownloadFileAsync(UpdateSettings.InstallerUrl, target);

            Assert.Equal(File.ReadAllBytes(_installer), File.ReadAllBytes(target));
            Assert.Equal(DownloadState.Completed, _state.CurrentState);
            Assert.Equal(100, _state.ProgressPercentage);
            Assert.Equal(1, _messages.Completed);
            Assert.Equal(0, _messages.Failed);
            Assert.True(_messages.Progress.Count > 1);
            Assert.Equal(_messages.Progress.OrderBy(p => p), _messages.Progress);
            Assert.Equal(100, _messages.Progress.Last());
            Assert.Equal(new[] { "started", "completed " + new FileInfo(_installer).Length }, _funnel.Events);
        }

        [Fact]
        public async Task RefusedConnectionIsReportedAsNoInternet()
        {
            var target = Path.Combine(_folder, "TorsavanTimeline.exe");
            var closedPort = UpdateApiServer.FreePort();

            await NewDownloader().DownloadFileAsync($"http://127.0.0.1:{closedPort}/Setup.exe", target);

            Assert.Equal(DownloadState.Failed, _state.CurrentState);
            Assert.Equal(DownloadFailureReason.NoInternet, _state.FailureReason);
            Assert.Equal(1, _messages.Failed);
            Assert.Equal(0, _messages.Completed);
            Assert.False(File.Exists(target));
        }

        [Fact]
        public async Task MissingInstallerIsANetworkError()
        {
            var target = Path.Combine(_folder, "TorsavanTimeline.exe");

            await NewDownloader().DownloadFileAsync(_server.Url + "/website/Content/download/install/latest", target);

            Assert.Equal(DownloadState.Failed, _state.CurrentState);
            Assert.Equal(DownloadFailureReason.NetworkError, _state.FailureReason);
            Assert.Equal(1, _messages.Failed);
            Assert.False(File.Exists(target));
        }

        [Fact]
        public async Task ALostConnectionFailsTheDownloadAndRemovesThePartialFile()
        {
            var target = Path.Combine(_folder, "TorsavanTimeline.exe");
            _server.DropAfterBytes = 50000;

            await NewDownloader().DownloadFileAsync(UpdateSettings.InstallerUrl, target);

            Assert.Equal(DownloadState.Failed, _state.CurrentState);
            Assert.Equal(1, _messages.Failed);
            Assert.Equal(0, _messages.Completed);
            Assert.False(File.Exists(target));
        }

        [Fact]
        public async Task CancelStopsTheDownloadWithoutAFailure()
        {
            var target = Path.Combine(_folder, "TorsavanTimeline.exe");
            _server.ChunkDelayMs = 50;
            var downloader = NewDownloader();

            var download = downloader.DownloadFileAsync(UpdateSettings.InstallerUrl, target);
            await WaitFor(() => _messages.Progress.Count > 0);
            downloader.CancelDownload();
            await download;

            Assert.Equal(DownloadState.Cancelled, _state.CurrentState);
            Assert.Equal(0, _messages.Failed);
            Assert.Equal(0, _messages.Completed);
            Assert.False(File.Exists(target));
        }

        [Fact]
        public async Task ASecondDownloadReplacesTheFirstAndCanStillBeCancelled()
        {
            _server.ChunkDelayMs = 50;
            var downloader = NewDownloader();

            // the first download waits for the answer of a server that never answers
            var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            silent.Start();
            var silentPort = ((System.Net.IPEndPoint)silent.LocalEndpoint).Port;
            var first = downloader.DownloadFileAsync($"http://127.0.0.1:{silentPort}/Setup.exe", Path.Combine(_folder, "first.exe"));
            using (var held = await silent.AcceptTcpClientAsync())
            {
                var second = downloader.DownloadFileAsync(UpdateSettings.InstallerUrl, Path.Combine(_folder, "second.exe"));
                await first;
                await WaitFor(() => _messages.Progress.Count > 0);
                downloader.CancelDownload();
                await second;
            }
            silent.Stop();

            Assert.Equal(DownloadState.Cancelled, _state.CurrentState);
            Assert.Equal(0, _messages.Completed);
            Assert.Equal(0, _messages.Failed);
            Assert.False(File.Exists(Path.Combine(_folder, "second.exe")));
        }

        [Fact]
        public async Task FrictionlessUpdateDownloadsAndStartsTheInstaller()
        {
            var log = Path.Combine(_folder, "installer-started.log");
            Environment.SetEnvironmentVariable("TT_STANDIN_LOG", log);
            var target = Path.Combine(_folder, "TorsavanTimeline.exe");
            var service = new FrictionlessUpdateService(NewDownloader(), new ExecutableRunner(), _state);

            await service.DownloadAndRunAsync(target);

            Assert.True(_state.CurrentState == DownloadState.Completed, $"{_state.CurrentState} {_state.FailureReason}");
            lock (_server.Requests) Assert.Contains("GET " + UpdateApiServer.InstallerFolderPath + "MelneRia.exe", _server.Requests);
            await WaitFor(() => File.Exists(log));
            Assert.Contains("installer stand-in started: " + target, File.ReadAllText(log));
        }

        [Fact]
        public async Task FrictionlessUpdateRunsNothingWhenTheDownloadFails()
        {
            var log = Path.Combine(_folder, "installer-started.log");
            Environment.SetEnvironmentVariable("TT_STANDIN_LOG", log);
            _server.InstallerPath = null;
            var service = new FrictionlessUpdateService(NewDownloader(), new ExecutableRunner(), _state);

            await service.DownloadAndRunAsync(Path.Combine(_folder, "TorsavanTimeline.exe"));

            Assert.Equal(DownloadState.Failed, _state.CurrentState);
            await Task.Delay(500);
            Assert.False(File.Exists(log));
        }

        private static async Task WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }
    }
}
