/*
 * Extension and static helpers for DateTime: picking the earlier or later date, day and month
 * boundaries, setting a time of day, null-tolerant conversion, and week numbering. Week numbers
 * come from two paths. GetIso8601WeekOfYear relies on the invariant calendar. GetWeekNumber counts
 * weeks itself from a chosen first weekday and first-week rule, using
 * GetDateRequiredToBeInFirstWeek, FirstDateOfWeek, LastDateOfWeek and DateIsInFirstWeekOfNextYear.
 * GetNumberOfWeeksInYear and GetYearFromWeekNoAndDate handle week numbers at year boundaries.
 */
using System;
using System.Globalization;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common
{
	public static class DateTimeUtils
	{
		public static DateTime Min(this DateTime left, DateTime right)
		{
			// On a tie the left value is returned, and Max does the same.
			return left <= right ? left : right;
		}

		public static DateTime Max(this DateTime left, DateTime right)
		{
			return left >= right ? left : right;
		}

		public static DateTime FirstDayOfMonth(this DateTime date)
		{
			// Time of day is dropped, and the result's Kind is Unspecified, as with the other
			// helpers here that build a DateTime from its parts.
			return new DateTime(date.Year, date.Month, 1);
		}

		public static DateTime DayStart(this DateTime date)
		{
			return date.Date;
		}

		/// <summary>
		/// Always midnight, which is TimeSpan.Zero.
		/// </summary>
		public static TimeSpan DayStart()
		{
			return DateTime.Today.DayStart().TimeOfDay;
		}

		/// <summary>
		/// Goes through DayEnd2, so this is 23:59:00, not the 23:59:59.999 of the DayEnd extension.
		/// </summary>
		public static TimeSpan DayEnd()
		{
			return DateTime.Today.DayEnd2().TimeOfDay;
		}

		public static DateTime DayEnd(this DateTime date)
		{
			return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
		}

		public static DateTime DayEnd2(this DateTime date)
		{
			// Stops at 23:59:00, one minute before midnight, unlike DayEnd.
			return new DateTime(date.Year, date.Month, date.Day, 23, 59, 0, 0);
		}

		public static DateTime LastUserSelectableWorkHour(this DateTime date)
		{
			return new DateTime(date.Year, date.Month, date.Day, 23, 30, 0);
		}

		public static DateTime LastDayOfMonth(this DateTime date)
		{
			return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
		}

		public static DateTime LastMinuteOfHour(this DateTime date)
		{
			// Keeps the hour, sets minutes and seconds to 59, and drops milliseconds.
			return new DateTime(date.Year, date.Month, date.Day, date.Hour, 59,59);
		}

		private static readonly Calendar Cal = CultureInfo.InvariantCulture.Calendar;

		public static int GetIso8601WeekOfYear(this DateTime time)
		{
			// Seriously cheat.  If its Monday, Tuesday or Wednesday, then it'll 
			// be the same week# as whatever Thursday, Friday or Saturday are,
			// and we always get those right
			DayOfWeek day = Cal.GetDayOfWeek(time);
			// Example: Monday Dec 30 2024 becomes Thursday Jan 2 2025, which the calendar places
			// in week 1; without the shift it would report week 53.
			if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
			{
				time = time.AddDays(3);
			}

			// Return the week of our adjusted day
			return Cal.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}

		public static DateTime AddWeeksToDate(DateTime date, int weekNumber)
		{
			// Calendar.AddWeeks adds seven days per week, and a negative count goes back.
			return Cal.AddWeeks(date, weekNumber);
		}

		public static DateTime SetTimeOfDay(this DateTime date, TimeSpan time)
		{
			// Only the Hours, Minutes, Seconds and Milliseconds components of time are used, so
			// whole days are dropped: 1.02:00 sets 02:00. The result's Kind is Unspecified.
			return new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
		}

		public static bool DatesAreMoreThanOneDayApart(DateTime? left, DateTime? right)
		{
			if (left == null || right == null)
			{
				return false;
			}

			// Order matters: the result is true only when right is more than 24 hours after left.
			// Exactly one day apart, or right earlier than left, gives false.
			var spanInDays = right.Value - left.Value;
			if (spanInDays.TotalDays > 1)
			{
				return true;
			}

			var leftDate = left.Value.Date;
			var rightDate = right.Value.Date;
			return ((rightDate - leftDate).TotalDays > 1);
		}

		public static int GetWeekNumber(this DateTime date, DayOfWeek firstDayOfWeek, FirstWeekOfYear firstWeekOfYear)
		{
			// Example with a Monday start and First4DayWeek, for Wed Jan 10 2024: the reference
			// day is Jan 4 2024, whose week starts Mon Jan 1, and the date's week ends Sun Jan 14,
			// so (13 + 1) / 7 gives week 2.
			var tempDateRequiredToBeInFirstWeek = GetDateRequiredToBeInFirstWeek(date, firstWeekOfYear);

			var weekEndOfDate = LastDateOfWeek(date, firstDayOfWeek);
			var weekStartOfDate = FirstDateOfWeek(tempDateRequiredToBeInFirstWeek, firstDayOfWeek);

			// A late-December date whose week holds next year's reference day counts as week 1 of
			// the next year, not as a count past the year's last week.
			return DateIsInFirstWeekOfNextYear(date, firstWeekOfYear, firstDayOfWeek)
				? 1
				: ((weekEndOfDate - weekStartOfDate).Days + 1)/7;
		}

		public static bool DateIsInFirstWeekOfNextYear(DateTime date, FirstWeekOfYear firstWeekOfYear, DayOfWeek firstDayOfWeek)
		{
			var tempDateRequiredToBeInFirstWeek = GetDateRequiredToBeInFirstWeek(date, firstWeekOfYear);
			// Moving the reference one year on gives next year's reference day. With First4DayWeek
			// and a Monday start, Jan 4 2025 sits in the week from Dec 30 2024 to Jan 5 2025.
			tempDateRequiredToBeInFirstWeek = tempDateRequiredToBeInFirstWeek.AddYears(1);

			return date >= FirstDateOfWeek(tempDateRequiredToBeInFirstWeek, firstDayOfWeek)
				&& date <= LastDateOfWeek(tempDateRequiredToBeInFirstWeek, firstDayOfWeek);
		}

		private static DateTime GetDateRequiredToBeInFirstWeek(DateTime date, FirstWeekOfYear firstWeekOfYear)
		{
			switch (firstWeekOfYear)
			{
				case FirstWeekOfYear.StartsOnJan1:
					return new DateTime(date.Year, 1, 1);
				case FirstWeekOfYear.First4DayWeek:
					// January dates before Jan 4 use the previous year's reference, so they are
					// numbered within the previous year. Example with a Monday start: Sat Jan 2
					// 2021 gives (371) / 7 = week 53.
					return date.Month == 1 && date < new DateTime(date.Year, 1, 4)
						? new DateTime(date.Year - 1, 1, 4)
						: new DateTime(date.Year, 1, 4);
				case FirstWeekOfYear.FirstFullWeek:
					return date.Month == 1 && date < new DateTime(date.Year, 1, 7)
						? new DateTime(date.Year - 1, 1, 7)
						: new DateTime(date.Year, 1, 7);
				default:
					throw new ArgumentOutOfRangeException("firstWeekOfYear", firstWeekOfYear, null);
			}
		}

		public static DateTime FirstDateOfWeek(this DateTime date, DayOfWeek firstDayOfWeek)
		{
			// DateTime.MinValue is returned as is, because stepping back from it would go below
			// the earliest date DateTime can hold.
			if (date == DateTime.MinValue)
			{
				return date;
			}

			// Number of days to go back to reach the first weekday, wrapped into the range 0 to 6:
			// a Sunday (0) with a Monday start (1) gives -1 + 7 = 6.
			var daysDiff = (int)date.DayOfWeek - (int)firstDayOfWeek;
			if (daysDiff < 0)
			{
				daysDiff += 7;
			}

			// The result is always midnight, so week spans in GetWeekNumber come out as whole
			// days.
			return date.AddDays(-daysDiff).Date;
		}

		public static DateTime LastDateOfWeek(this DateTime date, DayOfWeek firstDayOfWeek)
		{
			return FirstDateOfWeek(date, firstDayOfWeek).AddDays(6);
		}

		public static int GetNumberOfWeeksInYear(int year, DayOfWeek firstDayOfWeek, FirstWeekOfYear firstWeekOfYear)
		{
			var top = new DateTime(year, 12, 31);
			var numberOfWeeksInYear = top.GetWeekNumber(firstDayOfWeek, firstWeekOfYear);
			// Dec 31 can fall in week 1 of the next year; the week before it then holds the year's
			// last week number. Example for 2024 with a Monday start and First4DayWeek: Dec 31
			// gives 1, then Dec 24 gives 52.
			if (numberOfWeeksInYear == 1)
			{
				numberOfWeeksInYear = top.AddDays(-7).GetWeekNumber(firstDayOfWeek, firstWeekOfYear);
			}
			return numberOfWeeksInYear;
		}

		public static int GetYearFromWeekNoAndDate(DateTime dateTime, int weekNo)
		{
			// Fixes the year at year edges: Dec 30 2024 in week 1 belongs to 2025, and Jan 1 2021
			// in week 53 belongs to 2020.
			if (dateTime.Month == 12 && weekNo == 1)
			{
				return dateTime.Year + 1;
			}
			if (dateTime.Month == 1)
			{
				if (weekNo == 51 || weekNo == 52 || weekNo == 53)
				{
					return dateTime.Year - 1;
				}
			}
			return dateTime.Year;
		}

		public static DateTime? TryConvert(this object dateVal)
		{
			try
			{
				if (dateVal == null)
					return null;

				// A DateTimeOffset yields only the midnight of its own clock date, with no
				// conversion to UTC.
				if (dateVal is DateTimeOffset r)
					return r.Date;
				// Other values go through Convert.ToDateTime, so strings are parsed with the
				// current culture. Any failure, such as an unparseable string or an integer,
				// returns null instead of throwing.
				return Convert.ToDateTime(dateVal);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
