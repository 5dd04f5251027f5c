/*
 * Hands out deep-cloned styles like the default-based provider, except that swimlane styles rotate
 * by position through the timeline's list of available swimlane styles. Child styles for
 * activities, tasks, milestones and mots are cloned from whichever swimlane style the caller
 * passes. Passing the style returned for a position keeps its children consistent with it.
 */
using System;
using System.Linq;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.DomStyleProvider
{
    public class StyleProviderBasedOnPosition : IStyleProvider
    {
        private readonly StyleProviderData _styleData;

        public StyleProviderBasedOnPosition(StyleProviderData styleData)
        {
            _styleData = styleData;
        }

        public MilestoneStyle GetClassicMilestoneStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultMilestoneStyle);
        public MilestoneStyle GetClassicMotStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultMotStyle);
        public ExplicitSetableTaskStyle GetClassicTaskStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultTaskStyle);
        public DependencyStyle GetDependencyStyle() => ObjectCloner.DeepClone(_styleData.TimelineStyle.DefaultDependencyStyle);
        public Dom.SwimlaneV2Style GetSwimlaneStyle(int swlPosition)
        {
            int availableStyles = _styleData.TimelineStyle.AvailableSwimlaneV2Styles.Count;

            // The list is checked for emptiness first because a count of zero would make the
            // modulo below divide by zero.
            if (availableStyles <= 0)
            {
                throw new Exception("AvailableSwimlaneV2Styles should always have at least one item, the default " +
                    "style.");
            }

            // Example: with 3 available styles, positions 0, 3 and 6 pick index 0 and position 4
            // picks index 1. A negative position gives a negative index, which ElementAt rejects
            // with ArgumentOutOfRangeException.
            int indexToUse = swlPosition % availableStyles;

            var style = _styleData.TimelineStyle.AvailableSwimlaneV2Styles.ElementAt(indexToUse);

            return ObjectCloner.DeepClone(style);
        }
        public Dom.SwimlaneActivityStyle GetActivityStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneActivityStyle);
        public TaskStyle GetSwimlaneTaskStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneTaskStyle);
        public Dom.SwimlaneMilestoneStyle GetSwimlaneMilestoneStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneMilestoneStyle);
        public MilestoneStyle GetSwimlaneMotStyle(Dom.SwimlaneV2Style swimlaneParentStyle) => ObjectCloner.DeepClone(swimlaneParentStyle.DefaultSwimlaneMotStyle);
    }
}
