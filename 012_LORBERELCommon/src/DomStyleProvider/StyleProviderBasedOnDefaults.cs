/*
 * Hands out styles from a shared StyleProviderData as deep clones, so callers can change what they
 * get without touching the stored timeline style or each other's copies. Classic styles come from
 * the timeline defaults, and swimlane child styles come from the swimlane style passed in. Every
 * swimlane gets the same default style whatever its position.
 */
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.DomStyleProvider
{
    /// <summary>
    /// Provide styles based on timeline default style, always
    /// </summary>
    public class StyleProviderBasedOnDefaults : IStyleProvider
    {
        private readonly StyleProviderData _styleData;

        public StyleProviderBasedOnDefaults(StyleProviderData styleData)
        {
            _styleData = styleData;
        }

        public MilestoneStyle GetClassicMotStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultMotStyle);
        public ExplicitSetableTaskStyle GetClassicTaskStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultTaskStyle);
        public DependencyStyle GetDependencyStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultDependencyStyle);
        public MilestoneStyle GetClassicMilestoneStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultMilestoneStyle);
        /// <summary>
        /// This is the only method here that accepts a null swimlane style, returning null; the
        /// other swimlane methods read a member of their argument directly.
        /// </summary>
        public Dom.SwimlaneActivityStyle GetActivityStyle(Dom.SwimlaneV2Style swimlaneVmFullStyle)
        {
            if (swimlaneVmFullStyle == null)
            {
                return null;
            }

            return ObjectCloner.DeepClone(swimlaneVmFullStyle.DefaultSwimlaneActivityStyle);
        }
        public TaskStyle GetSwimlaneTaskStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneTaskStyle);
        public Dom.SwimlaneMilestoneStyle GetSwimlaneMilestoneStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneMilestoneStyle);
        public MilestoneStyle GetSwimlaneMotStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneMotStyle);
        /// <summary>
        /// swlPosition is ignored, and that is what sets this provider apart from the
        /// position-based one.
        /// </summary>
        public Dom.SwimlaneV2Style GetSwimlaneStyle(int swlPosition = 0) => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultSwimlaneV2Style);
    }
}
