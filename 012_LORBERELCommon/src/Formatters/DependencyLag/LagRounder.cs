/*
 * Rounds a lag to one decimal place only when its format string parses as a DependencyLagUnit
 * (in any letter case, as the formatters' unit labels are lower-case);
 * halves go to the even digit, so 1.25 becomes 1.2.
 */
using LORBEREL.Common.Dom;
using System;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public static class LagRounder
    {
        public static double RoundLag(string format, double valueToRound)
        {
            DependencyLagUnit output;
            if (Enum.TryParse(format, true, out output))
                return Math.Round(valueToRound, 1);

            return valueToRound;
        }
    }
}
