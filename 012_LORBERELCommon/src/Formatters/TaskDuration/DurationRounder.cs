using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.TaskDuration
{
    public static class DurationRounder
    {
        /// <summary>
        /// If the format is a known task duration format, returns the value rounded to 1 decimal; otherwise returns it unchanged
        /// </summary>
        public static double RoundDuration(string format, double valueToRound)
        {
            if (Enum.TryParse(format, out TaskDurationFormat _))
            {
                return Math.Round(valueToRound, 1);
            }

            return valueToRound;
        }
    }
}
