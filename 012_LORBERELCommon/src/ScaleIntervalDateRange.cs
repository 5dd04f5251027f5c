/*
 * Computes the start and end bounds of a timeline's time scale by rounding dates outward to whole
 * units of the scale interval set at construction. The interval, a reference date, the
 * working-hours configuration and the fiscal year are all fixed in the constructor. The automatic
 * methods take the earliest or latest element date, with a default built from the reference date,
 * and pass it to GetStartDateAccordingToScaleForADate or GetEndDateAccordingToScaleForADate. Those
 * switch on the stored interval and delegate hour rounding to ScaleIntervalHoursCalculator.
 * Quarters and years go to the fiscal year when it is in use, and every day-based result is
 * widened to the day's start or end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LORBEREL.Common.Dom;
using Brabetro.Extensions.Linq;

namespace LORBEREL.Common
{
    public class ScaleIntervalDateRange : IScaleIntervalDateRange
    {
        private readonly ScaleInterval _scaleIntervalType;
        private readonly DateTime _reference;
        private readonly TimeConfiguration _workingHours;
        private readonly FiscalYear _fiscalYear;

        /// <summary>
        /// Uses today's date as the reference for the default bounds.
        /// </summary>
        public ScaleIntervalDateRange(ScaleInterval scaleIntervalType, TimeConfiguration workingHours, FiscalYear fiscalYear)
            : this(scaleIntervalType, DateTime.Today, workingHours, fiscalYear)
        {
        }

        public ScaleIntervalDateRange(ScaleInterval scaleIntervalType, DateTime reference, TimeConfiguration workingHours, FiscalYear fiscalYear)
        {
            _scaleIntervalType = scaleIntervalType;
            _reference = reference;
            _workingHours = workingHours;
            _fiscalYear = fiscalYear;

        }

        /// <summary>
        /// The intervalType argument only picks the default passed to MinOrDefault. The rounding
        /// afterwards follows the interval stored at construction, so the two can differ.
        /// </summary>
        public DateTime GetAutomaticTimeScaleStartDate(List<DateTime> timelineElementsDateTimes, ScaleInterval intervalType)
        {
            DateTime startDate ;
            switch (intervalType)
            {
                case ScaleInterval.Minutes:
                case ScaleInterval.Hours:
                    startDate = timelineElementsDateTimes.MinOrDefault(_reference.DayStart());
                    break;
                default:
                    startDate = timelineElementsDateTimes.MinOrDefault(_reference.FirstDayOfMonth());
                    break;
            }
            return GetStartDateAccordingToScaleForADate(startDate);
        }

        public DateTime GetAutomaticTimeScaleEndDate(List<DateTime> timelineElementsDateTimes, ScaleInterval intervalType)
        {
            DateTime endDate;
            // Minutes and Hours default to the start and the end of the reference day
            // respectively; other intervals default to the last day of the reference month.
            switch (intervalType)
            {
                case ScaleInterval.Minutes:
                    endDate = timelineElementsDateTimes.MaxOrDefault(_reference.DayStart());
                    break;
                case ScaleInterval.Hours:
                    endDate = timelineElementsDateTimes.MaxOrDefault(_reference.DayEnd());
                    break;
                default:
                    endDate = timelineElementsDateTimes.MaxOrDefault(_reference.LastDayOfMonth());
                    break;
            }
            return GetEndDateAccordingToScaleForADate(endDate);
        }
        public DateTime GetStartDateAccordingToScaleForADate(DateTime date)
        {
            DateTime startDate;

            switch (_scaleIntervalType)
            {
                case ScaleInterval.Days:
                    startDate = date.Date;
                    break;
                
                case ScaleInterval.Weeks:
                    // This reads the current thread culture, so the same date can start its week
                    // on different weekdays depending on the culture it runs under.
                    var firstDateOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    startDate = date.FirstDateOfWeek(firstDateOfWeek);
                    break;
                
                case ScaleInterval.IsoWeeks:
                    startDate = GetFirstDayOfIsoWeekWith(date);
                    break;
                
                case ScaleInterval.Months:
                    startDate = date.FirstDayOfMonth();
                    break;
                
                case ScaleInterval.Quarters:
                    startDate = _fiscalYear.InUse ? _fiscalYear.GetQuarterFirstDay(date) : GetQuarterFirstDay(date) ;
                    break;
                
                case ScaleInterval.Years:
                    startDate = _fiscalYear.InUse ? _fiscalYear.GetYearFirstDay(date) : new DateTime(date.Year, 1, 1);
                    break;
                
                case ScaleInterval.Hours:
                    startDate = ScaleIntervalHoursCalculator.GetStartDateAccordingToScaleForHoursAndMinutes(date, _workingHours);
                    break;
                
                case ScaleInterval.Minutes:
                    // This truncates to the hour, not the minute: 10:37:12 starts at 10:00:00, and
                    // the end counterpart gives 10:59:59.
                    startDate = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    break;
                
                default:
                    throw new ArgumentOutOfRangeException("_scaleIntervalType");
            }

            // Hours and Minutes keep their time of day. All other intervals are moved to the start
            // of the day, so a Weeks or IsoWeeks result never carries the input's time.
            if (_scaleIntervalType != ScaleInterval.Hours && _scaleIntervalType != ScaleInterval.Minutes)
            {
                startDate = startDate.DayStart();
            }

            return startDate;
        }

       
        public DateTime GetEndDateAccordingToScaleForADate(DateTime date)
        {
            DateTime endDate;

            switch (_scaleIntervalType)
            {
                case ScaleInterval.Days:
                    endDate = date.Date;
                    break;

                case ScaleInterval.Weeks:
                    var firstDateOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    endDate = date.LastDateOfWeek(firstDateOfWeek);
                    break;

                case ScaleInterval.IsoWeeks :
                    endDate = GetLastDayOfIsoWeekWith(date);
                    break;

                case ScaleInterval.Months:
                    endDate = date.LastDayOfMonth();
                    break;

                case ScaleInterval.Quarters:
                    endDate = _fiscalYear.InUse ? _fiscalYear.GetQuarterLastDay(date) : GetQuarterLastDay(date);
                    break;

                case ScaleInterval.Years:
                    endDate = _fiscalYear.InUse ? _fiscalYear.GetYearLastDay(date) : new DateTime(date.Year, 12, 31);
                    break;

                case ScaleInterval.Hours:
                    endDate = ScaleIntervalHoursCalculator.GetEndDateAccordingToScaleForHours(date);
                    break;
                case ScaleInterval.Minutes:
                    endDate = new DateTime(date.Year, date.Month, date.Day, date.Hour, 59, 59);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("_scaleIntervalType");
            }

            // This mirrors the start rule: day-based intervals are stretched to the end of their
            // last day with DayEnd.
            if (_scaleIntervalType != ScaleInterval.Hours && _scaleIntervalType != ScaleInterval.Minutes)
            {
                endDate = endDate.DayEnd();
            }

            return endDate;
        }

        DateTime GetQuarterFirstDay(DateTime myDate)
        {
            // The quarter number comes from the month: May gives 5 / 3 = 1.67, rounded up to 2, so
            // the quarter starts in month 3 * 2 - 2 = 4, on April 1.
            var quarterNumber = (int)Math.Ceiling((myDate.Month / 3d));
            return new DateTime(myDate.Year, (3 * quarterNumber) - 2, 1);
        }

        DateTime GetQuarterLastDay(DateTime myDate)
        {
            var quarterNumber = (int)Math.Ceiling((myDate.Month / 3d));
            // Uses the same quarter number. Its last month is 3 * quarter, and DaysInMonth
            // supplies the final day, so May gives June 30.
            var quarterLastMonth = 3 * quarterNumber;
            return new DateTime(myDate.Year,
                                quarterLastMonth,
                                DateTime.DaysInMonth(myDate.Year, (int) quarterLastMonth));
        }
        private DateTime GetFirstDayOfIsoWeekWith(DateTime date)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, while this week starts on Monday, so
            // Sunday belongs to the week that began six days earlier. Other days step back to
            // Monday: Wednesday (3) moves by 1 - 3 = -2 days.
            var daysFromStartDay = (int)date.DayOfWeek; 
            if ((int)date.DayOfWeek == 0) // Dissimilarity with the rest of the days of the week
            {
                return date.AddDays(-6);
            }
            return date.AddDays(1 - daysFromStartDay);
        }

        private DateTime GetLastDayOfIsoWeekWith(DateTime date)
        {
            var daysFromStartDay = (int) date.DayOfWeek; 
            // Sunday already ends the week. Other days move forward by 7 - day, so Wednesday (3)
            // moves 4 days to Sunday. The time of day is kept here and later widened by DayEnd.
            return daysFromStartDay == 0 ? date : date.AddDays(7 - daysFromStartDay);
        }
    }
}
