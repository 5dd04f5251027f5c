using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GalleNex.Diagnostics
{
    /// <summary>
    /// Reports the desktop add-in's local sign-in state: which caches are present, their size and
    /// age, and whether the offline licence is on disk. Nothing is changed.
    /// </summary>
    public static class DesktopStateCheck
    {
        public static Task<CheckResult> RunAsync(Action<string> log, CancellationToken ct)
        {
            return Task.Run(() => Run(log, ct), ct);
        }

        private static CheckResult Run(Action<string> log, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            var result = new CheckResult { Name = "Desktop add-in state", Status = CheckStatus.Running };
            var sw = Stopwatch.StartNew();
            var present = 0;
            var errors = 0;

            Append(result, log, "--- Local sign-in caches (removed by \"Clean local sign-in state...\") ---");
            foreach (var location in LocalSignInState.Caches)
            {
                ct.ThrowIfCancellationRequested();
                if (Describe(result, log, location, ref errors))
                    present++;
            }
            Append(result, log, "--- Not touched by cleanup ---");
            var hasLicense = Describe(result, log, LocalSignInState.OfflineLicense, ref errors);

            sw.Stop();
            result.Duration = sw.Elapsed;
            result.Status = errors > 0 ? CheckStatus.Warning : CheckStatus.Ok;
            result.Summary = string.Format("{0} of {1} sign-in caches present; offline license {2}{3}",
                present, LocalSignInState.Caches.Count, hasLicense ? "present" : "absent",
                errors > 0 ? string.Format("; {0} could not be read", errors) : "");
            return result;
        }

        private static bool Describe(CheckResult result, Action<string> log, SignInStateLocation location, ref int errors)
        {
            try
            {
                if (!location.Exists)
                {
                    Append(result, log, string.Format("  {0}: not present ({1})", location.Label, location.FullPath));
                    return false;
                }
                var files = LocalSignInState.Files(location).Select(f => new FileInfo(f)).ToList();
                Append(result, log, string.Format("  {0}: present ({1}), {2} file(s), {3:0.0} KB, last written {4:u}",
                    location.Label, location.FullPath, files.Count, files.Sum(f => f.Length) / 1024.0,
                    files.Count > 0 ? files.Max(f => f.LastWriteTimeUtc) : Directory.GetLastWriteTimeUtc(location.FullPath)));
                return true;
            }
            catch (Exception ex)
            {
                errors++;
                Append(result, log, string.Format("  {0}: ERROR {1}: {2}", location.Label, ex.GetType().Name, ex.Message));
                return true;
            }
        }

        private static void Append(CheckResult r, Action<string> log, string line)
        {
            r.Lines.Add(line);
            log?.Invoke(line);
        }
    }
}
