/*
 * Sorts the length of a start-to-end span into a scale interval type and picks that type's default
 * format. The span is fixed at construction, and each query recalculates the type from it using
 * the day thresholds in Limits.
 */
using System;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Formatters.Scale;

namespace LORBEREL.Common.Dom
{
    public class TimescaleInterval
    {
        private readonly bool _isImported;
        private readonly TimeConfiguration _timeConfiguration;
        private readonly TimeSpan _diff;

        public TimescaleInterval(
            DateTime start,
            DateTime end,
            bool isImported,
            TimeConfiguration timeConfiguration)
        {
            _isImported = isImported;
            _timeConfiguration = timeConfiguration;

            // Equal or reversed dates throw, so the stored difference is always positive.
            if (!(start < end))
            {
                throw new ArgumentException("Timescale start date is not before timescale end date.", "startIsBeforeEnd");
            }

            _diff = end.Subtract(start);
        }

        public ScaleInterval GetIntervalType()
        {
            ScaleInterval intervalType = CalculateIntervalTypeInternal();

            // Imported timelines never get an hourly scale: a span of up to two days becomes Days
            // instead.
            if (_isImported)
            {
                if (intervalType == ScaleInterval.Hours)
                {
                    intervalType = ScaleInterval.Days;
                }
            }

            return intervalType;
        }

        private ScaleInterval CalculateIntervalTypeInternal()
        {
            var limits = new Limits();
            // Each threshold is inclusive and checked in ascending order. Example: a 10-day span
            // exceeds 2 days but not 12, so it is Days; a 40-day span exceeds 35 but not 1094, so
            // it is Months.
            if (_diff <= TimeSpan.FromDays(limits.I_MAX_DAYS_FOR_INTERVAL_TYPE_HOURS))
            {
                return ScaleInterval.Hours;
            }

            if (_diff <= TimeSpan.FromDays(limits.I_MAX_DAYS_FOR_INTERVAL_TYPE_DAYS))
            {
                return ScaleInterval.Days;
            }

            if (_diff <= TimeSpan.FromDays(limits.I_MAX_DAYS_FOR_INTERVAL_TYPE_WEEKS))
            {
                return ScaleInterval.Weeks;
            }

            if (_diff <= TimeSpan.FromDays(limits.I_MAX_DAYS_FOR_INTERVAL_TYPE_MONTHS))
            {
                return ScaleInterval.Months;
            }

            return ScaleInterval.Years;
        }

        public String GetFirstAvailableScaleFormat()
        {
            // This uses the import-adjusted type, so a short imported span gets the day format
            // rather than an hour format.
            switch (GetIntervalType())
            {
                case ScaleInterval.Hours:
                    return ScaleFormats.HourFormats.GetDefaultFormat(_timeConfiguration);
                case ScaleInterval.Days:
                    return ScaleFormats.DayFormats.DefaultFormat;
                case ScaleInterval.Weeks:
                    return ScaleFormats.WeekFormats.DefaultFormat;
                case ScaleInterval.Months:
                    return ScaleFormats.MonthFormats.DefaultFormat;
                // Years, and any other type, fall back to the month default format.
                default:
                    return ScaleFormats.MonthFormats.DefaultFormat;
            }
        }
    }
}
