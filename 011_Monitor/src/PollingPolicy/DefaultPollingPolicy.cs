/*
 * Builds the fallback polling policy: poll every 7 days, loop sleep 60 minutes, test polling off.
 */
using Monitor.Framework.Contracts;

namespace Monitor.PollingPolicy
{
    internal class DefaultPollingPolicy
    {
        public static PollingPolicyDto Get() =>
            new PollingPolicyDto
            {
                PollingIntervalDays = 7,
                PollingLoopSleepMinutes = 60
            };
    }
}
