using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Newtonsoft.Json;
using UI;
using UI.Bootstrapper;
using WixToolset.BootstrapperApplicationApi;
using Xunit;

namespace UI.Tests
{
    /// <summary>
    /// Runs the setup's start under the engine stand-in: ManagedBootstrapperApplication.Run with
    /// the program's WixBootstrapper (its own OnCreate). Its Run, which opens WPF windows, is
    /// replaced by the program's BootstrapperManager on a dispatcher; the script does what the
    /// wizard's pages would (plan an action, confirm a cancel), and the run ends when the manager
    /// shuts the dispatcher down, or when the engine has nothing left to answer.
    /// Mono's WindowsBase lacks Dispatcher.Invoke(Action), so the page changes the manager hands to
    /// the dispatcher fail here (the engine stand-in logs them); the state they act on is checked.
    /// </summary>
    internal sealed class SetupFlow
    {
        public static readonly ConcurrentQueue<ITelemetry> Telemetry = new ConcurrentQueue<ITelemetry>();

        public Action<BootstrapperManager, Engine> Script = (m, e) => { };

        public BootstrapperManager Manager { get; private set; }
        public Engine Engine { get; private set; }
        public bool ShutDown { get; private set; }

        public static string Home => Environment.GetEnvironmentVariable("HOME");

        public static EngineSettings Settings(LaunchAction action = LaunchAction.Install, ResumeType resume = ResumeType.None,
            RegistrationType registration = RegistrationType.None, Display display = Display.Passive,
            string source = @"C:\Downloads\TorsavanTimelineSetup.exe")
        {
            return new EngineSettings
            {
                Command = new CommandSettings { Action = action, Display = display, Resume = resume, Args = new string[0] },
                Registration = registration,
                Variables = new Dictionary<string, string>
                {
                    { "BuildVersion", "3.5.7" },
                    { "WixBundleName", "Torsavan Timeline" },
                    { "WixBundleOriginalSource", source },
                    { "TrackingIdGeneratorService", "" },
                },
                Packages = new List<PackageSettings>
                {
                    new PackageSettings { Id = "NetFx48Web", DisplayName = ".NET Framework 4.8", State = PackageState.Absent },
                    new PackageSettings { Id = "BrabetroSetup", DisplayName = "Torsavan Timeline", State = registration == RegistrationType.Full ? PackageState.Present : PackageState.Absent },
                },
            };
        }

        public void Run(EngineSettings settings)
        {
            var path = Path.Combine(Path.GetTempPath(), "engine-settings-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, JsonConvert.SerializeObject(settings));
            Environment.SetEnvironmentVariable("WIX_ENGINE_SETTINGS", path);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { ManagedBootstrapperApplication.Run(new FlowBootstrapper(this)); }
                catch (Exception ex) { failure = ex; }
            });
            thread.Start();
            var finished = thread.Join(TimeSpan.FromSeconds(30));
            File.Delete(path);
            Assert.True(finished, "the setup did not end");
            if (failure != null) throw new Exception("setup failed", failure);
        }

        public List<EventTelemetry> Events(string name) => Telemetry.OfType<EventTelemetry>().Where(e => e.Name == name).ToList();

        private sealed class FlowBootstrapper : WixBootstrapper
        {
            private readonly SetupFlow _flow;

            public FlowBootstrapper(SetupFlow flow) { _flow = flow; }

            protected override void Run()
            {
                var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                typeof(WixBootstrapper).GetProperty(nameof(Dispatcher)).GetSetMethod(true).Invoke(null, new object[] { dispatcher });
                CaptureTelemetry();
                _flow.Engine = (Engine)Engine;
                _flow.Manager = new BootstrapperManager(this);
                _flow.Script(_flow.Manager, _flow.Engine);
                var end = DateTime.UtcNow.AddSeconds(20);
                while (!dispatcher.HasShutdownStarted && !_flow.Engine.WaitUntilIdle(50) && DateTime.UtcNow < end)
                {
                }
                _flow.ShutDown = dispatcher.HasShutdownStarted;
                Engine.Quit(_flow.Manager.FinalResult);
            }
        }
        /// <summary>Application Insights items go to the tests instead of the service.</summary>
        private static void CaptureTelemetry()
        {
#pragma warning disable CS0618
            var configuration = TelemetryConfiguration.Active;
#pragma warning restore CS0618
            if (configuration.TelemetryChannel is CapturingChannel) return;
            configuration.ConnectionString = "InstrumentationKey=00000000-0000-0000-0000-000000000001;IngestionEndpoint=http://127.0.0.1:9/";
            configuration.DisableTelemetry = false;
            configuration.TelemetryChannel = new CapturingChannel();
        }

        private sealed class CapturingChannel : ITelemetryChannel
        {
            public bool? DeveloperMode { get; set; }
            public string EndpointAddress { get; set; }
            public void Send(ITelemetry item) => Telemetry.Enqueue(item);
            public void Flush() { }
            public void Dispose() { }
        }
    }
}
