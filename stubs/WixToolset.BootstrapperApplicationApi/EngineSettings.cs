// Stand-in for the WiX Burn engine: the settings file that tells the engine stand-in what to
// report (command, variables, registration, related bundles, update feed, packages and results).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace WixToolset.BootstrapperApplicationApi
{
    public class EngineSettings
    {
        public CommandSettings Command { get; set; } = new CommandSettings();
        public Dictionary<string, string> Variables { get; set; } = new Dictionary<string, string>();
        public RegistrationType Registration { get; set; } = RegistrationType.None;
        public List<RelatedBundleSettings> RelatedBundles { get; set; } = new List<RelatedBundleSettings>();
        public UpdateSettings Update { get; set; }
        public List<PackageSettings> Packages { get; set; } = new List<PackageSettings>();
        /// <summary>Engine log file; empty keeps the log in memory only.</summary>
        public string LogFile { get; set; }

        public static string DefaultPath()
        {
            return Environment.GetEnvironmentVariable("WIX_ENGINE_SETTINGS")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "engine-settings.json");
        }

        public static EngineSettings Load(string path)
        {
            var settings = File.Exists(path)
                ? JsonConvert.DeserializeObject<EngineSettings>(File.ReadAllText(path)) ?? new EngineSettings()
                : new EngineSettings();
            settings.Variables = new Dictionary<string, string>(settings.Variables ?? new Dictionary<string, string>(), StringComparer.Ordinal);
            return settings;
        }
    }

    public class CommandSettings
    {
        public LaunchAction Action { get; set; } = LaunchAction.Install;
        public Display Display { get; set; } = Display.Full;
        public ResumeType Resume { get; set; } = ResumeType.None;
        /// <summary>Arguments the engine does not know; null passes the program's own arguments.</summary>
        public string[] Args { get; set; }
    }

    public class RelatedBundleSettings
    {
        public string ProductCode { get; set; }
        public RelationType RelationType { get; set; } = RelationType.Upgrade;
        public string Version { get; set; }
    }

    public class UpdateSettings
    {
        public string Version { get; set; }
        public string Location { get; set; }
        public long Size { get; set; }
        public string Hash { get; set; }
        /// <summary>A failed feed check reports this status (negative) in DetectUpdateComplete.</summary>
        public int Status { get; set; }
    }

    public class PackageSettings
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public PackageState State { get; set; } = PackageState.Absent;
        /// <summary>Set when the package has to be downloaded during apply.</summary>
        public string DownloadUrl { get; set; }
        /// <summary>The package's result when it is executed (negative fails the apply).</summary>
        public int Result { get; set; }
        public bool RestartRequired { get; set; }
    }

    internal class Command : IBootstrapperCommand, IMbaCommand
    {
        private readonly CommandSettings _settings;

        public Command(CommandSettings settings) { _settings = settings ?? new CommandSettings(); }

        public LaunchAction Action => _settings.Action;
        public Display Display => _settings.Display;
        public ResumeType Resume => _settings.Resume;

        public string[] UnknownCommandLineArgs
        {
            get
            {
                if (_settings.Args != null)
                {
                    return _settings.Args;
                }
                var args = Environment.GetCommandLineArgs();
                return args.Skip(1).ToArray();
            }
        }

        public IMbaCommand ParseCommandLine() => this;
    }
}
