/*
 * Swimlane theme element kinds, implicitly numbered from SwimlaneHeader 0 to ActivityLine 10.
 */
namespace LORBEREL.Common
{
    public enum ThemeSwimlaneElementType
    {
        SwimlaneHeader, SubSwimlaneHeader,
        SwimlaneTask, SwimlaneBackground, 
        SwimlaneHeaderBackground, SubSwimlaneBackground, SubSwimlaneHeaderBackground, 
        SwimlaneMilestone, SwimlaneAttachedMilestone, Gridline, ActivityLine
    }
}
