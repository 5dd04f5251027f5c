/*
 * Builds a plain-text report of the check results, saves it to disk and returns the file path. A
 * header comes first. Next comes a diagnosis block from Diagnoser, written only when it finds a
 * category other than Unknown. Last comes one section per result, in the given order, with status,
 * name, duration, summary, any exception and the logged lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GalleNex.Diagnostics;

namespace GalleNex
{
    public static class ReportWriter
    {
        public static string Write(IList<CheckResult> results)
        {
            var sb = new StringBuilder();
            sb.AppendLine("MelneRia — Sign-in diagnostic report");
            sb.AppendLine(string.Format("Generated at: {0:u} UTC", DateTime.UtcNow));
            sb.AppendLine("Tool version: 1.0");
            sb.AppendLine(new string('=', 60));
            sb.AppendLine();

            // Diagnose takes an IReadOnlyList; a List or an array already is one and is passed as
            // is, and any other IList is copied.
            var diag = Diagnoser.Diagnose(results as IReadOnlyList<CheckResult> ?? new List<CheckResult>(results));
            if (diag.Category != DiagnosisCategory.Unknown)
            {
                sb.AppendLine("DIAGNOSIS");
                sb.AppendLine(string.Format("  Category: {0}", diag.Category));
                sb.AppendLine("  " + diag.Headline);
                sb.AppendLine("  " + diag.Detail);
                var actionLabel = Diagnoser.GetActionLabel(diag.Action);
                if (!string.IsNullOrEmpty(actionLabel))
                    sb.AppendLine("  Next step: " + actionLabel);
                sb.AppendLine();
                sb.AppendLine(new string('=', 60));
                sb.AppendLine();
            }

            foreach (var r in results)
            {
                // Duration prints to one decimal place, so 1.26 seconds shows as (1.3s).
                sb.AppendLine(string.Format("[{0}] {1}  ({2:0.0}s)", r.Status, r.Name, r.Duration.TotalSeconds));
                sb.AppendLine("  Summary: " + r.Summary);
                // The exception prints through ToString, so its type, message and stack trace all
                // appear.
                if (r.Error != null) sb.AppendLine(string.Format("  Exception: {0}", r.Error));
                sb.AppendLine();
                foreach (var line in r.Lines) sb.AppendLine(line);
                sb.AppendLine();
                sb.AppendLine(new string('-', 60));
                sb.AppendLine();
            }

            // The desktop folder is passed as the default for the GALLENEX_REPORT_DIR setting.
            var dir = B2CProdSettings.Setting("GALLENEX_REPORT_DIR", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // The file name uses local time to the second, while the header shows UTC.
            var fileName = string.Format("GalleNex-{0:yyyyMMdd-HHmmss}.txt", DateTime.Now);
            var path = Path.Combine(dir, fileName);
            File.WriteAllText(path, sb.ToString());
            return path;
        }
    }
}
