/*
 * Contract for computing automatic time-scale start and end dates from a list of element dates and
 * a scale interval.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Common
{
    public interface IScaleIntervalDateRange
    {
        DateTime GetAutomaticTimeScaleStartDate(List<DateTime> timelineElementsDateTimes, ScaleInterval intervalType);
        DateTime GetAutomaticTimeScaleEndDate(List<DateTime> timelineElementsDateTimes, ScaleInterval intervalType);
    }
}
