/*
 * Extension checks for whether a time of day lies inside a range; they differ only in which bounds
 * count as inside.
 */
using System;

namespace LORBEREL.Common
{
    public static class TimespanUtils
    {
        /// <summary>
        /// With a range of 08:00–17:00, this check excludes 08:00 and includes 17:00, and the next
        /// method does the opposite.
        /// </summary>
        public static bool TimeIsBetweenExclusiveLeftInclusiveRight(this TimeSpan time, TimeSpan startTime, TimeSpan endTime)
        {
            return time > startTime && time <= endTime;
        }

        public static bool TimeIsBetweenInclusiveLeftExclusiveRight(this TimeSpan time, TimeSpan startTime, TimeSpan endTime)
        {
            return time >= startTime && time < endTime;
        }

        public static bool TimeBetweenInclusiveLeftAndRight(this TimeSpan time, TimeSpan startTime, TimeSpan endTime)
        {
            return time >= startTime && time <= endTime;
        }
    }
}
