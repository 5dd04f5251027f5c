/*
 * Wraps a deep copy of the timeline style, so later changes to the caller's object do not reach
 * the providers built from it.
 */
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.DomStyleProvider
{
    public class StyleProviderData
    {
        internal TimelineStyle TimelineStyle;

        public StyleProviderData(TimelineStyle timelineStyle)
        {
            TimelineStyle = ObjectCloner.DeepClone(timelineStyle);
        }
    }
}
