/*
 * Theme element kinds with shapes, numbered implicitly from Task 0 through Gridline 10.
 */
namespace LORBEREL.Common
{
    public enum ThemeElementsWithShapes
    {
        Task = 0,
        Milestone, 
        TaskPercentage,
        Timeband,
        ElapsedTime,
        TodayMarker,
        MilestoneConnector,
        VerticalTaskConnector,
        HorizontalTaskConnector,
        DependencyLineColor,
        Gridline
    }
}
