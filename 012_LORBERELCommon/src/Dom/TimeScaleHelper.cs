/*
 * Chooses the scale interval and format for a timeline's primary scale layer from the length of
 * its date span, and widens a manually set date range so that it covers every renderable item. The
 * interval is calculated by TimescaleInterval, and a new type together with its first format is
 * adopted only when ScaleUpdateIsNeeded reports a real change; switching between week and ISO week
 * counts as no change.
 */
using System;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Utility;
using LORBEREL.Common.Dom.Themed;
using LORBEREL.Common.Dom.Utilities;

namespace LORBEREL.Common.Dom
{
    public class TimeScaleHelper
    {
        public static void UpdateScaleTypeByIntervalDifference(TimelineDocument document)
        {
            ScaleLayer primaryScaleLayer = document.GetPrimaryScaleLayer();

            ScaleInterval scaleIntervalType = primaryScaleLayer.Type;
            String scaleFormat = primaryScaleLayer.Format;

            // The current type and format go in by reference and come back either untouched or
            // both replaced; start must be strictly before end or TimescaleInterval throws
            // ArgumentException.
            GetScaleTypeAndScaleFormatByIntervalDifference(
                document.GetTimelineStartDate(), 
                document.GetTimelineEndDate(), 
                document.TimeConfiguration, 
                document.IsImported, 
                ref scaleIntervalType, 
                ref scaleFormat);

            primaryScaleLayer.Type = scaleIntervalType;
            primaryScaleLayer.Format = scaleFormat;
        }

        public static void GetScaleTypeAndScaleFormatByIntervalDifference(DateTime scaleStart,
                                                                          DateTime scaleEnd,
                                                                          TimeConfiguration timeConfiguration,
                                                                          bool isImported,
                                                                          ref ScaleInterval scaleIntervalType,
                                                                          ref String scaleFormat)
        {
            var timescaleInterval = new TimescaleInterval(scaleStart, scaleEnd, isImported, timeConfiguration);

            ScaleInterval newScaleIntervalType = timescaleInterval.GetIntervalType();
            // The format is reset only together with the type, so a format already chosen for the
            // current type survives recalculation.
            if (ScaleUpdateIsNeeded(scaleIntervalType, newScaleIntervalType))
            {
                scaleIntervalType = newScaleIntervalType;
                scaleFormat = timescaleInterval.GetFirstAvailableScaleFormat();
            }
        }

        public static bool ScaleUpdateIsNeeded(ScaleInterval oldScaleInterval, ScaleInterval newScaleInterval)
        {
            bool scaleTypeIsSame = (oldScaleInterval == newScaleInterval);
            bool isIsoChangingToNonIsoWeek = (oldScaleInterval == ScaleInterval.IsoWeeks && newScaleInterval == ScaleInterval.Weeks);
            bool isNonIsoChangingToIsoWeek = (oldScaleInterval == ScaleInterval.Weeks  && newScaleInterval == ScaleInterval.IsoWeeks);
            
            // Example: old IsoWeeks and new Weeks gives false, so the ISO week scale is kept; old
            // Weeks and new Months gives true.
            return !scaleTypeIsSame && !isIsoChangingToNonIsoWeek && !isNonIsoChangingToIsoWeek;
        }

        public static void UpdateDateScale(TimelineDocument document)
        {
            // With an automatic range nothing happens; otherwise the range only grows to include
            // items and is never narrowed.
            if (document.ScaleV2.AutoDateRange)
                return;

            document.RenderableTasks.ForEach(a => UpdateDateScaleItem(document, a.StartDate, a.EndDate));
            // Milestones pass the same date as both start and end, so each milestone can move
            // either bound.
            document.RenderableMilestones.ForEach(a => UpdateDateScaleItem(document, a.Date, a.Date));
            document.RenderableSwimlaneMilestones.ForEach(a => UpdateDateScaleItem(document, a.DateTime, a.DateTime));
            document.RenderableSwimlaneTasks.ForEach(a => UpdateDateScaleItem(document, a.TaskDefinition.StartDate, a.TaskDefinition.EndDate));
        }

        private static void UpdateDateScaleItem(TimelineDocument document, DateTime start, DateTime end)
        {
            if (document.ScaleV2.StartDate > start)
            {
                document.ScaleV2.StartDate = start;
            }

            if (document.ScaleV2.EndDate < end)
            {
                document.ScaleV2.EndDate = end;
            }
        }
    }
}
