/*
 * Records the last poll time and result; a new instance's MinValue time makes the interval check
 * pass.
 */
using System;

namespace Monitor.Framework.Contracts
{
    internal class PollingStatusDto
    {
        public DateTime LastRunUtc { get; set; } = DateTime.MinValue;
        public PollingOperationStatus LastRunStatus { get; set; }
    }
}
