/*
 * Contract for deriving an interval start date, the next interval's start, and interval counts.
 */
using System;

namespace LORBEREL.Common
{
    public interface ICalendaristicOperation
    {
        DateTime GetActualStartDate(DateTime date);
        DateTime CalcNextIntervalStartDate(DateTime actualDate, int unitsInInterval);
        int GetIntervalCount(DateTimeRange dateTimeRange);
    }
}
