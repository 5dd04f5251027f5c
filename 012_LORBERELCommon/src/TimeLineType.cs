/*
 * Timeline styles. Rounded aliases Gantt (2) and Roadmap aliases Intervals (4), and later members
 * continue numbering from those values.
 */
namespace LORBEREL.Common
{
    public enum TimeLineType
    {
        None = 0, Standard, Gantt, Rounded = Gantt, Phases, Intervals, Roadmap = Intervals, Modern, Leaf,
        Years,
        Months,
        Weeks,
        Days,
        HalfDays,
        HourGlass,
        Calendar
    }
    
}
