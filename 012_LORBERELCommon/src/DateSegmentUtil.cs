/*
 * Maps a date to its percentage position along a time range, either a range fixed at construction
 * or a start and end passed to each call.
 */
using System;

namespace LORBEREL.Common
{
	public class DateSegmentUtil
	{
		private readonly IRange<System.DateTime> _dateRange;
		private readonly System.TimeSpan _fullTimespanRange;

		public DateTimeRange DateRange => (DateTimeRange)_dateRange;

		public DateSegmentUtil(IRange<System.DateTime> dateRange)
		{
			_dateRange = dateRange;
			// The span is computed once here, so a later change to the range's End is not seen,
			// while Start is re-read on every call.
			_fullTimespanRange = _dateRange.End.Subtract(_dateRange.Start);
		}

		public double DateToSegmentPositionPercent(System.DateTime date)
		{
			System.TimeSpan datespan = date.Subtract(_dateRange.Start);
			// Example: for a range from Jan 1 to Jan 11, Jan 6 gives 50. Dates outside the range
			// give values below 0 or above 100, and a zero-length range gives infinity or NaN
			// because the division is done in double.
			return datespan.Ticks * 100.0 / _fullTimespanRange.Ticks;
		}

		public static double DateToSegmentPositionPercent(DateTime currentDate, DateTime segmentStart, DateTime segmentEnd)
		{
			TimeSpan fullTimespanRange = segmentEnd.Subtract(segmentStart);
			var dateToSegmentPositionPercent = currentDate.Subtract(segmentStart).Ticks * 100.0 / fullTimespanRange.Ticks;
			return dateToSegmentPositionPercent;
		}
	}
}
