// Does what the add-in does with the foundation library: reads the app config for the current user,
// loads feature flags, and checks for, downloads and (with --run) starts the latest installer while a
// message bus reports the download's progress.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Foundation;
using Foundation.Contracts.FrictionlessUpdate;
using Foundation.Contracts.TelemetryV3.Amplitude;
using Foundation.FeatureFlags;
using Foundation.FrictionlessUpdate;
using Foundation.FrictionlessUpdate.Messages;
using Foundation.MvvmUtils;

namespace Foundation.Example
{
    /// <summary>The add-in's message bus: the library's weak-reference bus as it is.</summary>
    public sealed class MessageBus : MessageBusWeakReferencesBase
    {
    }

    /// <summary>Prints the download funnel events that the add-in would send to its analytics.</summary>
    public sealed class ConsoleDownloadFunnel : IDownloadFunnelAmplitudeTelemetryService
    {
        public void ReportAccountCreated() => Console.WriteLine("funnel: account created");
        public void ReportABLLoginCompleted() => Console.WriteLine("funnel: login completed");
        public void ReportDownloadStarted() => Console.WriteLine("funnel: download started");
        public void ReportDownloadCompleted(long fileSize, long durationMs) => Console.WriteLine($"funnel: download completed, {fileSize} bytes");
        public void ReportAppLaunched() => Console.WriteLine("funnel: app launched");
    }

    internal static class Program
    {
        private const string Usage =
            "Foundation.Example config | flags [--app NAME] [--apply KEY=true|false ...] | update [--run] SAVE_PATH";

        private static int Main(string[] args)
        {
            switch (args.FirstOrDefault())
            {
                case "config": return Config();
                case "flags": return Flags(args.Skip(1).ToList());
                case "update": return Update(args.Skip(1).ToList());
                default:
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
        }

        private static int Config()
        {
            IAppConfig config = new AppConfig(new AppConfigKeys());
            foreach (var file in config.Files.OrderBy(f => f.Key))
                Console.WriteLine($"file {file.Key} = {file.Value}");
            foreach (var value in config.Defaults.OrderBy(d => d.Key))
                Console.WriteLine($"default {value.Key} = {value.Value}");
            return 0;
        }

        private static int Flags(List<string> args)
        {
            var app = "Torsavan Timeline";
            var appIndex = args.IndexOf("--app");
            if (appIndex >= 0 && appIndex + 1 < args.Count)
                app = args[appIndex + 1];

            FeatureFlagsService.Current = new FeatureFlagsService.Builder().WithApplicationName(app).Build();

            var remote = new Dictionary<string, bool>();
            for (var i = 0; i + 1 < args.Count; i++)
                if (args[i] == "--apply")
                {
                    var pair = args[i + 1].Split('=');
                    remote[pair[0]] = bool.Parse(pair[1]);
                }
            if (remote.Count > 0)
                FeatureFlagsService.Current.ApplyRemoteFlags(remote);

            var names = typeof(KnownFeatureFlags).GetFields().Select(f => (string)f.GetValue(null)).Concat(remote.Keys).Distinct();
            foreach (var name in names)
                Console.WriteLine($"flag {name} = {(FeatureFlagsService.Current.IsFlagEnabled(name) ? "on" : "off")}");
            return 0;
        }

        private static int Update(List<string> args)
        {
            var run = args.Remove("--run");
            if (args.Count != 1)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var savePath = Path.GetFullPath(args[0]);
            IReadUpdateApi updateApi = new ReadUpdateApi();
            Console.WriteLine("update API: " + UpdateSettings.UpdateApiUrl);
            if (!updateApi.IsUpdateApiAvailableAsync().Result || !updateApi.GetAllUpdateInfoAsync().Result)
            {
                Console.WriteLine("update API not available");
                return 1;
            }

            var info = UpdateInfo.Instance;
            Console.WriteLine($"latest version {info.Version}, released {info.ReleasedAt:yyyy-MM-dd}");
            foreach (var line in info.Summary)
                Console.WriteLine("  - " + line);

            var bus = new MessageBus();
            var listener = new DownloadListener();
            bus.Register<DownloadProgressMessage>(listener, listener.OnProgress);
            bus.Register<DownloadCompletedMessage>(listener, listener.OnCompleted);
            bus.Register<FailedDownloadMessage>(listener, listener.OnFailed);

            var state = new DownloadStateManager();
            var downloader = new Downloader(bus, state, new ConsoleDownloadFunnel());
            Console.WriteLine("installer: " + UpdateSettings.InstallerUrl);
            if (run)
                new FrictionlessUpdateService(downloader, new ExecutableRunner(), state).DownloadAndRunAsync(savePath).Wait();
            else
                downloader.DownloadFileAsync(UpdateSettings.InstallerUrl, savePath).Wait();

            Console.WriteLine($"state {state.CurrentState}, failure {state.FailureReason}, progress {state.ProgressPercentage}%");
            GC.KeepAlive(listener);
            return state.CurrentState == DownloadState.Completed ? 0 : 1;
        }

        private sealed class DownloadListener
        {
            private int _lastQuarter = -1;

            public void OnProgress(DownloadProgressMessage message)
            {
                if (message.ProgressPercentage / 25 <= _lastQuarter) return;
                _lastQuarter = message.ProgressPercentage / 25;
                Console.WriteLine($"progress {message.ProgressPercentage}%");
            }

            public void OnCompleted(DownloadCompletedMessage message) => Console.WriteLine("download completed");

            public void OnFailed(FailedDownloadMessage message) => Console.WriteLine("download failed");
        }
    }
}
