using System;
using System.Collections.Generic;
using System.Linq;
using WixToolset.BootstrapperApplicationApi;

namespace UI.Telemetry
{
    /// <summary>
    /// Follows the bundle's prerequisite packages (every package but the product itself) from
    /// detection to the end of apply. A result below zero, or 2 (the cancel answer), counts as
    /// failed; any other result installs the package.
    /// </summary>
    public static class PrerequisitesTrackingService
    {
        private const string ProductPackageId = "BrabetroSetup";
        private static readonly object Sync = new object();
        private static readonly Dictionary<string, PackageState> InitialStates = new Dictionary<string, PackageState>();
        private static readonly Dictionary<string, int> Results = new Dictionary<string, int>();

        public static void RecordInitialState(string packageId, PackageState state)
        {
            if (string.IsNullOrEmpty(packageId) || packageId == ProductPackageId)
            {
                return;
            }
            lock (Sync) InitialStates[packageId] = state;
        }

        public static void RecordInstallationResult(string packageId, int result)
        {
            if (string.IsNullOrEmpty(packageId) || packageId == ProductPackageId)
            {
                return;
            }
            lock (Sync) Results[packageId] = result;
        }

        public static PrerequisitesStatusSummary GetStatusSummary()
        {
            lock (Sync)
            {
                var summary = new PrerequisitesStatusSummary();
                foreach (var item in InitialStates.OrderBy(i => i.Key, StringComparer.Ordinal))
                {
                    var present = item.Value == PackageState.Present;
                    summary.InitialState.Add($"{item.Key}:{item.Value}");
                    if (!present)
                    {
                        summary.Missing.Add(item.Key);
                    }
                    if (Results.TryGetValue(item.Key, out var result))
                    {
                        var failed = result < 0 || result == 2;
                        (failed ? summary.Failed : summary.Installed).Add(item.Key);
                        present = !failed || present;
                    }
                    summary.FinalState.Add($"{item.Key}:{(present ? PackageState.Present : item.Value)}");
                }
                return summary;
            }
        }
    }

    public class PrerequisitesStatusSummary
    {
        public List<string> Missing { get; } = new List<string>();
        public List<string> InitialState { get; } = new List<string>();
        public List<string> Installed { get; } = new List<string>();
        public List<string> Failed { get; } = new List<string>();
        public List<string> FinalState { get; } = new List<string>();

        public Dictionary<string, string> ToTelemetryProperties()
        {
            return new Dictionary<string, string>
            {
                { TrackedInfoLabels.MissingPrerequisites, string.Join(",", Missing) },
                { TrackedInfoLabels.InitialPrerequisitesState, string.Join(",", InitialState) },
                { TrackedInfoLabels.InstalledPrerequisites, string.Join(",", Installed) },
                { TrackedInfoLabels.FailedPrerequisites, string.Join(",", Failed) },
                { TrackedInfoLabels.FinalPrerequisitesState, string.Join(",", FinalState) },
            };
        }
    }
}
