/*
 * Holds polling settings; PollingTask compares PollingIntervalDays with the days elapsed since the
 * last poll.
 */
namespace Monitor.Framework.Contracts
{
    internal class PollingPolicyDto 
    {
        public int PollingIntervalDays { get; set; }
        public int PollingLoopSleepMinutes { get; set; }
        public bool IsTestPolling { get; set; }
    }
}
