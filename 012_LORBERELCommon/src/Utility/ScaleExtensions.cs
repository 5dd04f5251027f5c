/*
 * Works out a timeline document's date range and its primary scale tier. Document-level extensions
 * collect every renderable item's date and the primary layer's interval type, then pass them to
 * list-based overloads. Those overloads choose between the configured start or end date and an
 * automatic range fitted to the items. The automatic range takes the working-day start or end time
 * only on an hourly scale whose items all lie inside working hours. The primary tier depends on
 * which of the top, middle and bottom tier styles are visible: it is the first visible tier, or,
 * for multi-tier documents, the visible tier with the largest numeric interval description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.WorkingHourChecker;

namespace LORBEREL.Common.Utility
{
    public static class ScaleExtensions
    {
        /// <summary>
        /// Treats DateTime.MinValue, which is also default(DateTime), as unset and returns the
        /// fallback for it; every other value comes back unchanged.
        /// </summary>
        public static DateTime GetValueOrDefault(this DateTime date, DateTime defaultIfMinValue)
        {
            return date == DateTime.MinValue ? defaultIfMinValue : date;
        }

        public static DateTime GetTimelineStartDate(this TimelineDocument doc)
        {
            // Each document-level wrapper collects all item dates again and resolves the primary
            // layer again on every call, so GetTimelineSpan does this work twice.
            var allDates = doc.GetAllDatesOfRenderableDocumentItems();
            // The primary layer's interval type decides whether working hours may set the time of
            // day of the automatic range.
            var interval = doc.GetPrimaryScaleLayer().Type;
            return GetTimelineStartDate(allDates, doc.ScaleV2.StartDate,
                doc.ScaleV2.AutoDateRange, doc.ScaleV2.WorkingDays, doc.TimeConfiguration, interval);
        }

        public static DateTime GetAutomaticTimelineStartDate(this TimelineDocument doc)
        {
            var allDates = doc.GetAllDatesOfRenderableDocumentItems();
            var interval = doc.GetPrimaryScaleLayer().Type;
            return GetAutomaticTimelineStartDate(allDates, doc.ScaleV2.WorkingDays, doc.TimeConfiguration, interval);
        }

        public static DateTime GetAutomaticTimelineEndDate(this TimelineDocument doc)
        {
            var allDates = doc.GetAllDatesOfRenderableDocumentItems();
            var interval = doc.GetPrimaryScaleLayer().Type;
            return GetAutomaticTimelineEndDate(allDates, doc.ScaleV2.WorkingDays, doc.TimeConfiguration, interval);
        }

        public static DateTime GetTimelineEndDate(this TimelineDocument doc)
        {
            var allDates = doc.GetAllDatesOfRenderableDocumentItems();
            var interval = doc.GetPrimaryScaleLayer().Type;
            return GetTimelineEndDate(allDates, doc.ScaleV2.EndDate, doc.ScaleV2.AutoDateRange,
                doc.ScaleV2.WorkingDays, doc.TimeConfiguration, interval);
        }

        public static ScaleLayer GetPrimaryScaleLayer(this TimelineDocument doc)
        {
            // Multi-tier documents take the visible tier with the largest numeric interval
            // description; single-tier documents take the first visible tier from the top down.
            return doc.UseMultipleTiers ? GetPrimaryScaleLayerForMultipleScalesTimeline(doc) : GetPrimaryLayerForSingleScaleTimeline(doc);
        }

        /// <summary>
        /// Checks the top tier and then the middle tier; the bottom layer is returned without
        /// checking its visibility, so it is also the fallback when no tier is visible.
        /// </summary>
        public static ScaleLayer GetPrimaryLayerForSingleScaleTimeline(TimelineDocument doc)
        {
            if (doc.Style.TimebandStyle.TopTierScaleStyle.IsVisible)
            {
                return doc.ScaleV2.TimebandScales.TopScaleLayer;
            }
            if (doc.Style.TimebandStyle.MiddleTierScaleStyle.IsVisible)
            {
                return doc.ScaleV2.TimebandScales.MiddleScaleLayer;
            }

            return doc.ScaleV2.TimebandScales.BottomScaleLayer;
        }

        private static ScaleLayer GetPrimaryScaleLayerForMultipleScalesTimeline(TimelineDocument doc)
        {
            var visibleScaleLayers = new List<ScaleLayer>();
            if (doc.Style.TimebandStyle.TopTierScaleStyle.IsVisible)
            {
                visibleScaleLayers.Add(doc.ScaleV2.TimebandScales.TopScaleLayer);
            }
            if (doc.Style.TimebandStyle.MiddleTierScaleStyle.IsVisible)
            {
                visibleScaleLayers.Add(doc.ScaleV2.TimebandScales.MiddleScaleLayer);
            }
            if (doc.Style.TimebandStyle.BottomTierScaleStyle.IsVisible)
            {
                visibleScaleLayers.Add(doc.ScaleV2.TimebandScales.BottomScaleLayer);
            }
            // The top layer is the default, kept when no tier is visible or when no visible tier's
            // description parses to a positive integer.
            ScaleLayer primaryScaleLayer = doc.ScaleV2.TimebandScales.TopScaleLayer;
            int primaryScaleStepMultiplier = 0;
            foreach (var scaleLayer in visibleScaleLayers)
            {
                int intervalStepMultiplier;
                var intervalAsStr = scaleLayer.Type.GetDescription();
                // A description that is not an integer makes TryParse set 0, so that layer can
                // never win. The strict comparison below keeps the earlier tier on a tie, so top
                // beats middle and middle beats bottom at equal values. Example: visible tiers
                // described as 1 and 3 select the one described as 3.
                Int32.TryParse(intervalAsStr, out intervalStepMultiplier);
                if (intervalStepMultiplier > primaryScaleStepMultiplier)
                {
                    primaryScaleStepMultiplier = intervalStepMultiplier;
                    primaryScaleLayer = scaleLayer;
                }
            }
            return primaryScaleLayer;
        }

        /// <summary>
        /// Uses the same top, then middle, then bottom visibility order as the single-scale layer
        /// choice, so in multi-tier mode it may name a different tier than GetPrimaryScaleLayer.
        /// </summary>
        public static ShapeStyle GetPrimaryShapeStyle(this TimelineDocument doc)
        {
            if (doc.Style.TimebandStyle.TopTierScaleStyle.IsVisible)
            {
                return doc.Style.TimebandStyle.TopTierShapeStyle;
            }
            if (doc.Style.TimebandStyle.MiddleTierScaleStyle.IsVisible)
            {
                return doc.Style.TimebandStyle.MiddleTierShapeStyle;
            }

            return doc.Style.TimebandStyle.BottomTierShapeStyle;
        }

        /// <summary>
        /// Same visibility order as GetPrimaryShapeStyle; the bottom tier's scale style is the
        /// fallback even when that tier is hidden.
        /// </summary>
        public static ScaleStyle GetPrimaryScaleStyle(this TimelineDocument doc)
        {
            if (doc.Style.TimebandStyle.TopTierScaleStyle.IsVisible)
            {
                return doc.Style.TimebandStyle.TopTierScaleStyle;
            }
            if (doc.Style.TimebandStyle.MiddleTierScaleStyle.IsVisible)
            {
                return doc.Style.TimebandStyle.MiddleTierScaleStyle;
            }

            return doc.Style.TimebandStyle.BottomTierScaleStyle;
        }

        public static double GetTimelineSpan(this TimelineDocument doc)
        {
            var startDate = GetTimelineStartDate(doc);
            var endDate = GetTimelineEndDate(doc);
            // Counts business days between the effective start and end using the document's
            // working days and time configuration; the WorkingDays value is passed as its integer.
            double span = WorkingDaysManager.GetBusinessDaysBetweenTwoDates(startDate, endDate,
                (int)doc.ScaleV2.WorkingDays, doc.TimeConfiguration);
            return span;
        }

        public static DateTime GetTimelineStartDate(List<DateTime> allDates, DateTime scaleStartDate, bool autoDateRange, WorkingDays workingDays, TimeConfiguration timeConfiguration, ScaleInterval interval)
        {
            // The automatic start is computed up front because two of the three branches return
            // it.
            var timelineStartDate = GetAutomaticTimelineStartDate(allDates, workingDays, timeConfiguration, interval);
            if (autoDateRange)
            {
                return timelineStartDate;
            }
            // If any item falls before the configured start, the configured start is dropped in
            // favour of the earliest item date. Example: items on day 5 and day 20 with a
            // configured start on day 10 give day 5; a configured start on day 1 is kept.
            if (allDates.Any(date => date < scaleStartDate))
            {
                return timelineStartDate;
            }
            // An unset configured start falls back to DateTimeUtils.DayStart applied to the
            // current UTC time.
            return scaleStartDate.GetValueOrDefault(DateTimeUtils.DayStart(DateTime.UtcNow));
        }

        public static DateTime GetAutomaticTimelineStartDate(List<DateTime> allDates, WorkingDays workingDays, TimeConfiguration timeConfiguration, ScaleInterval interval)
        {
            // Duplicates are removed so that the single-date case below is detected by distinct
            // value, not by item count.
            var allUniqueDates = allDates.Distinct().ToList();
            // The working-day start time applies only when time is in use, the scale is hourly and
            // every date lies inside working hours; otherwise the time from
            // DateTimeUtils.DayStart() is used.
            var dayStartTime = (timeConfiguration.UseTime && UseWorkingHours(interval, allUniqueDates, workingDays, timeConfiguration)) ? timeConfiguration.WorkDayStart : DateTimeUtils.DayStart();
            // Fallback for a document with no dates: the first day of the current local month at
            // the chosen start time.
            var timelineStartDate = DateTimeUtils.SetTimeOfDay(DateTimeUtils.FirstDayOfMonth(DateTime.Today), dayStartTime);
            var minDate = (allUniqueDates.Count > 0) ? allUniqueDates.Min(): timelineStartDate;
            // With one distinct date, its time of day moves to the chosen start time, so together
            // with the end method the range covers that day; with several dates the earliest keeps
            // its own time.
            if (allUniqueDates.Count == 1)
            {
                minDate = DateTimeUtils.SetTimeOfDay(minDate, dayStartTime);
            }
            return minDate;
        }

        public static DateTime GetTimelineEndDate(List<DateTime> allDates, DateTime scaleEndDate, bool autoDateRange, WorkingDays workingDays, TimeConfiguration timeConfiguration, ScaleInterval interval)
        {
            // Mirrors the start-date logic: an item after the configured end replaces it with the
            // latest item date, and an unset end falls back to DateTimeUtils.DayEnd2 of the
            // current UTC time.
            var timelineEndDate = GetAutomaticTimelineEndDate(allDates, workingDays, timeConfiguration, interval);
            if (autoDateRange)
            {
                return timelineEndDate;
            }
            if (allDates.Any(date => date > scaleEndDate))
            {
                return timelineEndDate;
            }
            return scaleEndDate.GetValueOrDefault(DateTimeUtils.DayEnd2(DateTime.UtcNow));
        }

        public static DateTime GetAutomaticTimelineEndDate(List<DateTime> allDates, WorkingDays workingDays, TimeConfiguration timeConfiguration, ScaleInterval interval)
        {
            var allUniqueDates = allDates.Distinct().ToList();
            // Same conditions as the start time choice, but selecting the working-day end time or
            // DateTimeUtils.DayEnd().
            var dayEndTime = (timeConfiguration.UseTime && UseWorkingHours(interval, allUniqueDates, workingDays, timeConfiguration)) ? timeConfiguration.WorkDayEnd : DateTimeUtils.DayEnd();
            // Fallback for no dates: the last day of the current local month at the chosen end
            // time.
            var timelineEndDate = DateTimeUtils.SetTimeOfDay(DateTimeUtils.LastDayOfMonth(DateTime.Today), dayEndTime);
            var maxEndDate = (allUniqueDates.Count > 0) ? allUniqueDates.Max(): timelineEndDate;
            // A single distinct date moves to the chosen end time, pairing with the start method
            // so the range spans that day.
            if (allUniqueDates.Count == 1)
            {
                maxEndDate = DateTimeUtils.SetTimeOfDay(maxEndDate, dayEndTime);
            }
            return maxEndDate;
        }

        private static bool UseWorkingHours(ScaleInterval scaleIntervalType, List<DateTime> allDates, WorkingDays workingDays, TimeConfiguration timeConfiguration)
        {
            // The working-interval check runs for every interval type, before the interval is
            // tested.
            var isAnyItemOutSideWorkingInterval = IsAnyItemOutSideWorkingInterval(allDates, workingDays, timeConfiguration);
            // Working hours apply only on an hourly scale, and a single item outside the working
            // interval turns them off for the whole range.
            return (scaleIntervalType == ScaleInterval.Hours) && !isAnyItemOutSideWorkingInterval;
        }

        public static bool IsAnyItemOutSideWorkingInterval(List<DateTime> allDates, WorkingDays workingDays,
            TimeConfiguration timeConfiguration)
        {
            // Validity of the whole date list is left to WorkingHoursIntervalChecker, with a
            // validator built from the working days and time configuration; this method only
            // negates its result.
            var intervalChecker = new WorkingHoursIntervalChecker(new WorkMomentValidator(workingDays, timeConfiguration), allDates);

            return (!intervalChecker.IsValid());
        }

        public static bool IsScaleElementHideNeeded(double textWidth, double segmentWidth)
        {
            // Equal widths count as fitting, so the label stays; only a strictly narrower segment
            // hides it.
            return (segmentWidth < textWidth);
        }

        /// <summary>
        /// Applies the multi-tier selection rule whatever UseMultipleTiers is set to, and returns
        /// the chosen tier's position rather than its layer, so for a single-tier document it can
        /// differ from GetPrimaryScaleLayer.
        /// </summary>
        public static TierVerticalPosition GetPrimaryScaleVerticalPosition(this TimelineDocument doc)
        {
            var visibleScaleLayers = new Dictionary<TierVerticalPosition, ScaleLayer>();
            if (doc.Style.TimebandStyle.TopTierScaleStyle.IsVisible)
            {
                visibleScaleLayers.Add(TierVerticalPosition.Top, doc.ScaleV2.TimebandScales.TopScaleLayer);
            }
            if (doc.Style.TimebandStyle.MiddleTierScaleStyle.IsVisible)
            {
                visibleScaleLayers.Add(TierVerticalPosition.Middle, doc.ScaleV2.TimebandScales.MiddleScaleLayer);
            }
            if (doc.Style.TimebandStyle.BottomTierScaleStyle.IsVisible)
            {
                visibleScaleLayers.Add(TierVerticalPosition.Bottom, doc.ScaleV2.TimebandScales.BottomScaleLayer);
            }
            // Top is the default when no visible tier has a positive numeric description.
            KeyValuePair<TierVerticalPosition, ScaleLayer> primaryScaleLayer = new KeyValuePair<TierVerticalPosition, ScaleLayer>(TierVerticalPosition.Top, doc.ScaleV2.TimebandScales.TopScaleLayer);
            int primaryScaleStepMultiplier = 0;
            foreach (var scaleLayer in visibleScaleLayers)
            {
                int intervalStepMultiplier;
                var intervalAsStr = scaleLayer.Value.Type.GetDescription();
                // Descriptions that are not numbers parse as 0 and never win; on a tie the strict
                // greater-than keeps the tier enumerated first.
                Int32.TryParse(intervalAsStr, out intervalStepMultiplier);
                if (intervalStepMultiplier > primaryScaleStepMultiplier)
                {
                    primaryScaleStepMultiplier = intervalStepMultiplier;
                    primaryScaleLayer = scaleLayer;
                }
            }
            return primaryScaleLayer.Key;
        }

        }
}
