/*
 * First-week rules with explicit values 0, 1 and 2.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
    public enum FirstWeekOfYear
    {
        StartsOnJan1 = 0,
        First4DayWeek = 1,
        FirstFullWeek = 2
    }
}
