/*
 * Splits a time band into one-hour intervals that fall inside working hours on working days,
 * pairing each with true. The constructor records the band and works out, for each weekday name,
 * whether it is a working day. GetOneHourLengthIntervals then steps hour by hour from the band
 * start and keeps the qualifying starts. It numbers the first interval of each day and moves
 * interval ends forward by one second at the end of a working day and at the end of the list.
 */
using System;
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters
{
	/// <summary>
	/// Generator of time intervals by working days  of 1 hour lenght
	/// </summary>
	public class WorkHoursIntervalsGenerator
	{
		private readonly DateTime _timeBandEnd;
		private readonly DateTime _timeBandStart;

		private readonly TimeConfiguration _workingHours;
		private readonly WorkingDays _workingDays;
		/// <summary>
		/// Keyed by DayOfWeek.ToString(), e.g. "Monday", and filled with all seven days, so lookups
		/// by weekday name always find an entry.
		/// </summary>
		private Dictionary<string, bool> _workingDaysDictionary = new Dictionary<string, bool>();

		/// <summary>
		/// _workingDays must be set before InitializeWorkingDaysDictionary runs, because the
		/// dictionary is built from it; _workingHours is needed only when intervals are generated.
		/// </summary>
		public WorkHoursIntervalsGenerator(IRange<DateTime> timebandDateTimeRange, TimeConfiguration workingHours, WorkingDays workingDays)
		{
			_timeBandStart = timebandDateTimeRange.Start;
			_timeBandEnd = timebandDateTimeRange.End;
			_workingDays = workingDays;
			InitializeWorkingDaysDictionary();
			_workingHours = workingHours;
		}

		private void InitializeWorkingDaysDictionary()
		{
			// Seven consecutive dates starting from a Monday cover each DayOfWeek exactly once.
			var currentDate = new DateTime(2017, 01, 02); //Monday

			_workingDaysDictionary = new Dictionary<string, bool>();

			for (int i = 0; i < 7; i++)
			{
				_workingDaysDictionary.Add(currentDate.DayOfWeek.ToString(), WorkingDaysManager.DayIsWorkingDay(_workingDays, currentDate));
				currentDate = currentDate.AddDays(1);
			}
		}

		/// <summary>
		/// Generates interval list, that will be representation
		/// </summary>
		public List<KeyValuePair<DateTimeRange, bool>> GetOneHourLengthIntervals()
		{
			List<KeyValuePair<DateTimeRange, bool>> allIntervals = new List<KeyValuePair<DateTimeRange, bool>>();

			var currentStartDate = _timeBandStart;
			int counter = 1;
			// i only bounds the loop, while currentStartDate advances by one hour alongside it. A
			// band from 08:00 to 12:00 therefore tries the starts 8, 9, 10 and 11.
			for (DateTime i = currentStartDate; i < _timeBandEnd; i = i.AddHours(1))
			{
				// A start qualifies if its weekday is a working day and its time lies in
				// [WorkDayStart, WorkDayEnd), or if it is the band start sitting exactly on
				// WorkDayEnd.
				if (IntervalsStartTimeIsInWorkingDay(currentStartDate) && IntervalsStartTimeIsValid(currentStartDate, _workingHours))
				{
					var timeRange = DateTimeRangeHelper.CreateOneHourTimeInterval(currentStartDate);
					// Only the band start and starts at WorkDayStart get an index, and the counter
					// advances only then. A band from Monday 10:00 that spans two working days
					// numbers Monday 10:00 as 1 and Tuesday's first interval as 2.
					timeRange.DayText = GetDayText(_timeBandStart, currentStartDate, counter);
					if (timeRange.DayText.DayIndex != -1)
					{
						counter++;
					}

					// An end one second before WorkDayEnd marks the day's last hour. Adding a
					// second makes it end exactly at WorkDayEnd, e.g. 16:59:59 becomes 17:00:00
					// when the day ends at 17:00.
					if (IntervalIsLastInWorkingHours(timeRange.End, _workingHours))
					{
						timeRange = AddOneSecondToTimeRangeEnd(timeRange);
					}
					allIntervals.Add(new KeyValuePair<DateTimeRange, bool>(timeRange, true));
				}

				currentStartDate = currentStartDate.AddHours(1);
			}

			// The last kept interval also gets an extra second unless it already ends at
			// WorkDayEnd's hour and minute.
			AddOneSecondToLastIntervalIfIsnotEndOfWorkingDay(allIntervals);

			return allIntervals;
		}

		/// <summary>
		/// Returns a numbered DayTextFormat for the band start or for a start at WorkDayStart.
		/// Otherwise it returns index -1, which tells the caller to leave the counter unchanged.
		/// </summary>
		private DayTextFormat GetDayText(DateTime timeBandStart, DateTime start, int indexDay)
		{
			if (timeBandStart.Equals(start))
			{
				return new DayTextFormat(true, indexDay);
			}

			if (_workingHours.WorkDayStart.Equals(start.TimeOfDay))
			{
				return new DayTextFormat(true, indexDay);
			}
			return new DayTextFormat(false, -1);
		}

		private bool IntervalIsLastInWorkingHours(DateTime intervalEnd, TimeConfiguration workTime)
		{
			TimeSpan oneSecondTimeSpan = new TimeSpan(0, 0, 0, 1);

			// The comparison uses ticks of the time of day only, so the date part plays no role.
			return intervalEnd.TimeOfDay.Add(oneSecondTimeSpan).Ticks.Equals(
					workTime.WorkDayEnd.Ticks);
		}

		private void AddOneSecondToLastIntervalIfIsnotEndOfWorkingDay(List<KeyValuePair<DateTimeRange, bool>> allIntervals)
		{
			int countOfIntervals = allIntervals.Count;
			if (countOfIntervals == 0)
			{
				return;
			}

			var lastTimeRange = allIntervals[countOfIntervals - 1].Key;

			// Only the hour and minute are compared, so an end already moved to 17:00:00 matches a
			// 17:00 WorkDayEnd and is not extended again.
			if (lastTimeRange.End.Hour == _workingHours.WorkDayEnd.Hours
				 && lastTimeRange.End.Minute == _workingHours.WorkDayEnd.Minutes)
			{
				return;
			}

			lastTimeRange = AddOneSecondToTimeRangeEnd(lastTimeRange);
			allIntervals[countOfIntervals - 1].Key.End = lastTimeRange.End;
		}

		/// <summary>
		/// Changes the given range in place and returns it. DateTimeRange must be a class, since
		/// assigning through KeyValuePair.Key would not compile otherwise, so any list entry
		/// holding that range sees the new end.
		/// </summary>
		private DateTimeRange AddOneSecondToTimeRangeEnd(DateTimeRange timeRange)
		{
			timeRange.End = timeRange.End.AddSeconds(1);
			return timeRange;
		}

		private bool IntervalsStartTimeIsInWorkingDay(DateTime start)
		{
			// The dictionary holds all seven weekday names, so this lookup has an entry for every
			// date.
			return _workingDaysDictionary[start.DayOfWeek.ToString()];
		}

		private bool IntervalsStartTimeIsValid(DateTime start, TimeConfiguration workTime)
		{
			// A band may begin exactly at WorkDayEnd; for example, a band starting at 17:00 with a
			// 17:00 day end still yields its first interval.
			if (start == _timeBandStart && start.TimeOfDay == workTime.WorkDayEnd)
			{
				return true;
			}

			if (start.TimeOfDay >= workTime.WorkDayStart
				&& start.TimeOfDay < workTime.WorkDayEnd)
			{
				return true;
			}

			return false;
		}
	}
}
