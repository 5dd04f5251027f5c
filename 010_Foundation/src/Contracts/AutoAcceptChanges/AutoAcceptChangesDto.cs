/*
 * Plain settings for auto-accepting changes: polling interval and idle threshold in milliseconds,
 * plus an enable flag.
 */
namespace Foundation.Contracts.AutoAcceptChanges
{
    public class AutoAcceptChangesDto
    {
        public uint PollingIntervalMs { get; set; }
        public ulong IdleThresholdMs { get; set; }
        public bool IsEnabled { get; set; }
    }
}
