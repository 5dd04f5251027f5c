/*
 * Moves a DateTime forward or backward by a number of working minutes, using WorkMomentValidator
 * to decide which dates and moments count as working time. A positive amount goes to AddDuration
 * and a negative one goes to SubtractDuration. Each of them first snaps the start to a valid
 * moment, then consumes whole weeks, then whole working days, then single minutes. The two public
 * snapping methods let callers align a date on their own; both step one minute at a time until the
 * validator accepts the moment.
 */
using LORBEREL.Common.Dom;
using LORBEREL.Common.WorkingHourChecker;
using System;

namespace LORBEREL.Common
{
	public static class BusinessTimeOperationsExtensions
	{
		/// <summary>
		/// Zero returns the date unchanged, without snapping it to working time.
		/// </summary>
		public static DateTime AddBusinessMinutes(this DateTime date, double durationInBusinessMinutes, WorkingDays workingDays, TimeConfiguration timeConfiguration)
		{
			if (durationInBusinessMinutes == 0)
			{
				return date;
			}
			if (durationInBusinessMinutes > 0)
			{
				return AddDuration(date, durationInBusinessMinutes, workingDays, timeConfiguration);
			}
			return SubtractDuration(date, durationInBusinessMinutes, workingDays, timeConfiguration);

		}

		private static DateTime SubtractDuration(DateTime date, double durationInBusinessMinutes, WorkingDays workingDays, TimeConfiguration timeConfiguration)
		{
			using (new DataObjects.DurationLogger("SubtractDuration"))
			{
				// The amount is made positive so the same counting loops as AddDuration can run
				// with every step reversed.
				durationInBusinessMinutes *= -1;

				// A day ending at 23:59 gets one extra minute so its last minute counts:
				// 00:00–23:59 gives 1440 minutes rather than 1439, while 09:00–17:00 gives 480.
				double workDayDuration = timeConfiguration.WorkDayEnd == new TimeSpan(23, 59, 0) ? (timeConfiguration.WorkDayEnd - timeConfiguration.WorkDayStart).TotalMinutes + 1 : (timeConfiguration.WorkDayEnd - timeConfiguration.WorkDayStart).TotalMinutes;
				double weekWorkingDurationMinutes = workDayDuration * workingDays.GetWeekWorkingDaysNumber();
				WorkMomentValidator validator = new WorkMomentValidator(workingDays, timeConfiguration);

				date = date.AdjustDateToPreviousValidWorkingDateTimeIfNeeded(validator);
				// With 480-minute days and GetWeekWorkingDaysNumber returning 5, a week is 2400
				// minutes. For 3000 minutes, one week (seven calendar days) comes off, leaving
				// 600. The day loop then takes one 480-minute day, and the last 120 minutes are
				// stepped one at a time.
				while (durationInBusinessMinutes >= weekWorkingDurationMinutes)
				{
					durationInBusinessMinutes -= weekWorkingDurationMinutes;
					date = date.AddDays(-7);
				}

				while (durationInBusinessMinutes >= workDayDuration)
				{
					durationInBusinessMinutes -= workDayDuration;
					date = date.AddDays(-1);
					date = SkipPreviousNonWorkingDaysIfNeeded(date, validator);
				}

				while (durationInBusinessMinutes >= 1)
				{
					durationInBusinessMinutes--;
					date = date.AddMinutes(-1);

					// When a one-minute step leaves the working-hour interval, the date is snapped
					// back to the previous valid moment and then one more minute is taken off
					// beyond it.
					bool skippedNonWorkingMoments = !validator.IsInsideWorkingHourInterval(date);

					date = date.AdjustDateToPreviousValidWorkingDateTimeIfNeeded(validator);

					if (skippedNonWorkingMoments)
					{
						date = date.AddMinutes(-1);
					}
				}
			}

			return date;
		}

		public static DateTime AdjustDateToPreviousValidWorkingDateTimeIfNeeded(this DateTime date, WorkMomentValidator validator)
		{
			while (!validator.IsValid(date))
			{
				date = date.AddMinutes(-1);
			};

			return date;
		}

		private static DateTime SkipPreviousNonWorkingDaysIfNeeded(DateTime date, WorkMomentValidator validator)
		{
			while (!validator.IsWorkingDate(date))
			{
				date = date.AddDays(-1);
			}

			return date;
		}

		private static DateTime AddDuration(DateTime date, double durationInBusinessMinutes, WorkingDays workingDays, TimeConfiguration timeConfiguration)
		{
			using (new DataObjects.DurationLogger("AddDuration"))
			{
				double workDayDuration = timeConfiguration.WorkDayEnd == new TimeSpan(23, 59, 0) ? (timeConfiguration.WorkDayEnd - timeConfiguration.WorkDayStart).TotalMinutes + 1 : (timeConfiguration.WorkDayEnd - timeConfiguration.WorkDayStart).TotalMinutes;
				double weekWorkingDurationMinutes = workDayDuration * workingDays.GetWeekWorkingDaysNumber();
				WorkMomentValidator validator = new WorkMomentValidator(workingDays, timeConfiguration);

				date = date.AdjustDateToNextValidWorkingDateTimeIfNeeded(validator);
				while (durationInBusinessMinutes >= weekWorkingDurationMinutes)
				{
					durationInBusinessMinutes -= weekWorkingDurationMinutes;
					date = date.AddDays(7);
				}

				while (durationInBusinessMinutes >= workDayDuration)
				{
					durationInBusinessMinutes -= workDayDuration;
					date = date.AddDays(1);
					// After each whole day the date is pushed past non-working dates, so only
					// working dates absorb a day's minutes.
					date = SkipNextNonWorkingDaysIfNeeded(date, validator);
				}

				while (durationInBusinessMinutes >= 1)
				{
					durationInBusinessMinutes--;
					date = date.AddMinutes(1);

					bool skippedNonWorkingMoments = !validator.IsInsideWorkingHourInterval(date);

					date = date.AdjustDateToNextValidWorkingDateTimeIfNeeded(validator);

					if (skippedNonWorkingMoments)
					{
						date = date.AddMinutes(1);
					}
				}
			}

			return date;
		}

		private static DateTime SkipNextNonWorkingDaysIfNeeded(DateTime date, WorkMomentValidator validator)
		{
			while (!validator.IsWorkingDate(date))
			{
				date = date.AddDays(1);
			}

			return date;
		}

		public static DateTime AdjustDateToNextValidWorkingDateTimeIfNeeded(this DateTime date, WorkMomentValidator validator)
		{
			while (!validator.IsValid(date))
			{
				date = date.AddMinutes(1);
			}

			return date;
		}
	}
}
