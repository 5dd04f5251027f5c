namespace LORBEREL.Common.Dom
{
    public class Limits
    {
        /// <summary>
        /// Timescale min interval type - HOURS
        /// </summary>
        public int I_MAX_DAYS_FOR_INTERVAL_TYPE_HOURS => 2;
        /// <summary>
        /// Timescale min interval type - DAYS
        /// </summary>
        public int I_MAX_DAYS_FOR_INTERVAL_TYPE_DAYS => 12;
        /// <summary>
        /// Timescale min interval type - WEEKS
        /// </summary>
        public int I_MAX_DAYS_FOR_INTERVAL_TYPE_WEEKS => 35;
        /// <summary>
        /// Timescale min interval type - MONTHS
        /// </summary>
        public int I_MAX_DAYS_FOR_INTERVAL_TYPE_MONTHS => 1094;
        /// <summary>
        /// Timescale min interval type - SHOW DATE TIME
        /// </summary>
        public int AutomaticDatePartVisibilityThreshold => 2;
    }
}
