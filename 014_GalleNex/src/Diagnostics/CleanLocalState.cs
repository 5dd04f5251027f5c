using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GalleNex.Diagnostics
{
    public class CleanLocalStateResult
    {
        public List<string> Removed { get; } = new List<string>();
        public List<string> Skipped { get; } = new List<string>();
        public List<string> Errors { get; } = new List<string>();
        public long TotalBytesBackedUp { get; set; }
        /// <summary>Null when nothing was present or the zip could not be written.</summary>
        public string BackupZipPath { get; set; }
    }

    /// <summary>
    /// Backs up the local sign-in caches into one zip on the Desktop (the report folder), then
    /// removes them. A location is removed only once it is in the zip. Entries are rooted at the
    /// special folder they came from (AppData, LocalApplicationData, UserProfile), and RESTORE.txt
    /// in the zip names those folders, so extracting each root back restores the state. The
    /// offline licence, the registry and the add-in registration are not touched.
    /// </summary>
    public static class CleanLocalState
    {
        public static Task<CleanLocalStateResult> RunAsync(Action<string> log, CancellationToken ct)
        {
            return Task.Run(() => Run(log, ct), ct);
        }

        private static CleanLocalStateResult Run(Action<string> log, CancellationToken ct)
        {
            var result = new CleanLocalStateResult();
            var present = new List<SignInStateLocation>();
            foreach (var location in LocalSignInState.Caches)
            {
                ct.ThrowIfCancellationRequested();
                if (location.Exists)
                {
                    present.Add(location);
                }
                else
                {
                    result.Skipped.Add(location.Label);
                    log?.Invoke("  Not present: " + location.Label + " (" + location.FullPath + ")");
                }
            }
            if (present.Count == 0)
            {
                log?.Invoke("  Nothing to back up or remove.");
                return result;
            }

            var backedUp = new List<SignInStateLocation>();
            var dir = B2CProdSettings.Setting("GALLENEX_REPORT_DIR", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            var zipPath = Path.Combine(dir, string.Format("GalleNex-backup-{0:yyyyMMdd-HHmmss}.zip", DateTime.Now));
            try
            {
                Directory.CreateDirectory(dir);
                using (var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                {
                    var restore = new StringBuilder("Extract each folder below back into the folder it names:\r\n");
                    var roots = new HashSet<Environment.SpecialFolder>();
                    foreach (var location in present)
                    {
                        ct.ThrowIfCancellationRequested();
                        try
                        {
                            long bytes = 0;
                            foreach (var file in LocalSignInState.Files(location))
                            {
                                var entry = location.Root + "/" + file.Substring(location.RootPath.Length).TrimStart('/', '\\').Replace('\\', '/');
                                zip.CreateEntryFromFile(file, entry);
                                bytes += new FileInfo(file).Length;
                            }
                            result.TotalBytesBackedUp += bytes;
                            backedUp.Add(location);
                            if (roots.Add(location.Root))
                                restore.AppendLine(location.Root + " -> " + location.RootPath);
                            log?.Invoke(string.Format("  Backed up: {0} ({1}), {2:0.0} KB", location.Label, location.FullPath, bytes / 1024.0));
                        }
                        catch (Exception ex) when (!(ex is OperationCanceledException))
                        {
                            result.Errors.Add(location.Label + ": backup failed: " + ex.Message);
                            log?.Invoke("  Backup FAILED, left in place: " + location.Label + ": " + ex.GetType().Name + ": " + ex.Message);
                        }
                    }
                    using (var writer = new StreamWriter(zip.CreateEntry("RESTORE.txt").Open()))
                        writer.Write(restore.ToString());
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                result.Errors.Add("Backup zip: " + ex.Message);
                log?.Invoke("  Backup zip could not be written, nothing removed: " + ex.GetType().Name + ": " + ex.Message);
                TryDelete(zipPath);
                return result;
            }
            if (backedUp.Count == 0)
            {
                TryDelete(zipPath);
                return result;
            }
            result.BackupZipPath = zipPath;
            log?.Invoke("  Backup zip: " + zipPath);

            foreach (var location in backedUp)
            {
                try
                {
                    if (Directory.Exists(location.FullPath))
                        Directory.Delete(location.FullPath, true);
                    else
                        File.Delete(location.FullPath);
                    result.Removed.Add(location.Label);
                    log?.Invoke("  Removed: " + location.Label + " (" + location.FullPath + ")");
                }
                catch (Exception ex)
                {
                    result.Errors.Add(location.Label + ": " + ex.Message);
                    log?.Invoke("  Remove FAILED: " + location.Label + ": " + ex.GetType().Name + ": " + ex.Message);
                }
            }
            return result;
        }

        private static void TryDelete(string path)
        {
            try { File.Delete(path); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
