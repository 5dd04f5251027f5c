/*
 * Time scale kinds, numbered Calendaristic 0 through WorkHours 3.
 */
namespace LORBEREL.Common
{
    public enum TimeScaleType
    {
        Calendaristic = 0,
        WorkWeek, 
        Accordeon,
        WorkHours,
    }
}
