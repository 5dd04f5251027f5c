/*
 * Supplies styles for classic milestones, tasks and dependencies, and for swimlanes. Each swimlane
 * activity, task, milestone and Mot style method takes the parent SwimlaneV2Style, which
 * GetSwimlaneStyle returns.
 */
using LORBEREL.Common.Dom;using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.DomStyleProvider
{
  /// <summary>
  /// Two strategies, AlwaysDefault (0) and ByPosition (1). IStyleProvider's methods take no
  /// strategy argument.
  /// </summary>
  public enum StyleProviderStrategy
  {
    AlwaysDefault,
    ByPosition
  }

  public interface IStyleProvider
  {

    #region Classic elements Style

    MilestoneStyle GetClassicMilestoneStyle();
    MilestoneStyle GetClassicMotStyle();
    ExplicitSetableTaskStyle GetClassicTaskStyle();
    DependencyStyle GetDependencyStyle();

    #endregion

    #region Swimlane Styles
    SwimlaneV2Style GetSwimlaneStyle(int swlPosition = 0);
    SwimlaneActivityStyle GetActivityStyle(SwimlaneV2Style swimlaneParentStyle);
    TaskStyle GetSwimlaneTaskStyle(SwimlaneV2Style swimlaneParentStyle);
    SwimlaneMilestoneStyle GetSwimlaneMilestoneStyle(SwimlaneV2Style swimlaneParentStyle);
    MilestoneStyle GetSwimlaneMotStyle(SwimlaneV2Style swimlaneParentStyle);
    #endregion
  }
}
