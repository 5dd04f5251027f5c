/*
 * Builds DateTimeRange values for a day's working hours and for hour-long slots, and splits a span
 * into consecutive one-hour intervals, each paired with a true flag.
 */
using System;
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
	public class DateTimeRangeHelper
	{
		public static TimeConfiguration CreateDefaultWorkingHours()
		{
			// The default covers the whole day, from 00:00:00 to 23:59:59.
			return new TimeConfiguration
			{
				WorkDayStart = new TimeSpan(00, 00, 00), WorkDayEnd = new TimeSpan(23, 59, 59),
			};
		}

		public static DateTimeRange GetWorkingHoursForSpecificDate(DateTime start, TimeConfiguration workingHour)
		{
			// Only the date part of start is used; its time of day is dropped before the
			// working-hour offsets are added.
			return new DateTimeRange {Start = start.Date.Add(workingHour.WorkDayStart), End = start.Date.Add(workingHour.WorkDayEnd)};
		}

		public static DateTimeRange CreateOneHourTimeInterval(DateTime starTime)
		{
			// Ends one second before the next hour, so consecutive intervals never share an
			// instant.
			return new DateTimeRange {Start = starTime, End = starTime.AddHours(1).AddSeconds(-1)};
		}

		public static List<KeyValuePair<DateTimeRange, bool>> CreateListOfOneHourIntervals(DateTime startDate, DateTime endDate)
		{
			var timeIntervalList = new List<KeyValuePair<DateTimeRange, bool>>();

			// This early return also keeps the last-element access below from indexing an empty
			// list.
			if (startDate >= endDate)
				return timeIntervalList;

			while (startDate < endDate)
			{
				DateTimeRange dateTimeRange = CreateOneHourTimeInterval(startDate);
				timeIntervalList.Add(new KeyValuePair<DateTimeRange, bool>(dateTimeRange, true));
				startDate = startDate.AddHours(1);
			}

			// Example: 08:00 to 10:30 gives 08:00–08:59:59, 09:00–09:59:59 and 10:00–10:59:59. The
			// last end then moves to 11:00:00, which can lie past endDate. The change reaches the
			// list entry because DateTimeRange is a class.
			timeIntervalList[timeIntervalList.Count - 1].Key.End = timeIntervalList[timeIntervalList.Count - 1].Key.End.AddSeconds(1);
			return timeIntervalList;
		}
	}
}
