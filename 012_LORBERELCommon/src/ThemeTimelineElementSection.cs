/*
 * Text sections of timeline elements that a theme can style, numbered implicitly from zero.
 */
namespace LORBEREL.Common
{
	public enum ThemeTimelineElementSection
	{
		MilestoneDate, MilestoneTitle, TaskTitle, TaskDate, TaskDuration, TaskPercentageText, TimebandIntervalsText,
        EndCaps, TodayText,
        SwimlaneHeaderText, SubSwimlaneHeaderText
	}
}
