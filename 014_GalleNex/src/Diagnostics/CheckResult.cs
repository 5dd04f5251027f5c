/*
 * Holds one check's outcome: its name, status, summary, duration, any exception, and the log lines
 * the report prints under it.
 */
using System;
using System.Collections.Generic;

namespace GalleNex.Diagnostics
{
    public class CheckResult
    {
        public string Name { get; set; }
        public string Summary { get; set; } = string.Empty;
        public CheckStatus Status { get; set; }
        public TimeSpan Duration { get; set; }
        public Exception Error { get; set; }
        public List<string> Lines { get; set; } = new List<string>();
    }
}
