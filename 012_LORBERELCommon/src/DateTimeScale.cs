/*
 * Divides a DateTimeRange into consecutive segments of one calendar or clock interval each, and
 * steps back one interval from a segment start. GetSegments records how many segments it produced
 * in SegmentCount, so that property reads 0 until GetSegments has run.
 */
using System;
using System.Collections.Generic;

namespace LORBEREL.Common
{
	public class DateTimeScale : IScale<DateTime>
	{
		private readonly DateTimeRange _range;
		private readonly ScaleInterval _intervalType;

		public ScaleInterval IntervalType { get { return _intervalType; }}

		public DateTimeScale(DateTimeRange range, ScaleInterval intervalType)
		{
			_range = range;
			_intervalType = intervalType;
		}

		public IRange<DateTime> Range { get { return _range; } }

		public DateTime GetPreviousStart(IRange<DateTime> segmentRange)
		{
			var start = segmentRange.Start;
			// No earlier segment exists at the range start, so the start is returned unchanged.
			if (start == Range.Start)
			{
				return start;
			}

			// DaysWithCaptions has no case here, so it reaches the default and throws.
			switch (_intervalType)
			{
				case ScaleInterval.Days:
					return start.AddDays(-1);
				case ScaleInterval.Weeks:
				case ScaleInterval.IsoWeeks:
					return start.AddDays(-7);              
				case ScaleInterval.Months:
					// AddMonths clamps to the last day of the month, so Mar 31 minus one month
					// gives Feb 28 or 29.
					return start.AddMonths(-1);
				case ScaleInterval.Quarters:
					return start.AddMonths(-3);            
				case ScaleInterval.Years:
					return start.AddYears(-1);
				case ScaleInterval.Hours:
					return start.AddHours(-1);
				case ScaleInterval.Minutes:
					return start.AddMinutes(-1);
				default:
					throw new ArgumentOutOfRangeException("segmentRange");
			}
		}

		/// <summary>
		/// Splits the range into consecutive segments of one interval each, from the range's start; a segment ends one
		/// second before the next starts and the last one ends with the range.
		/// </summary>
		public List<IRange<DateTime>> GetSegments()
		{
			var segments = new List<IRange<DateTime>>();
			var start = Range.Start;
			// Example, Days over Jan 1 00:00 to Jan 3 12:00: Jan 1 00:00–23:59:59, then Jan 2
			// 00:00–23:59:59, then Jan 3 00:00–12:00, clipped to End. If Start is after End, the
			// list is empty and SegmentCount becomes 0.
			while (start <= Range.End)
			{
				var next = GetNextStart(start);
				var end = next.AddSeconds(-1);
				segments.Add(new DateTimeRange { Start = start, End = end < Range.End ? end : Range.End });
				// Each step starts from the previous next start, so a month clamp carries forward:
				// from Jan 31 2024, segments start Feb 29 and then Mar 29, not Mar 31.
				start = next;
			}

			SegmentCount = segments.Count;
			return segments;
		}

		private DateTime GetNextStart(DateTime start)
		{
			switch (_intervalType)
			{
				case ScaleInterval.Days:
				case ScaleInterval.DaysWithCaptions:
					return start.AddDays(1);
				case ScaleInterval.Weeks:
				case ScaleInterval.IsoWeeks:
					return start.AddDays(7);
				case ScaleInterval.Months:
					return start.AddMonths(1);
				case ScaleInterval.Quarters:
					return start.AddMonths(3);
				case ScaleInterval.Years:
					return start.AddYears(1);
				case ScaleInterval.Hours:
					return start.AddHours(1);
				case ScaleInterval.Minutes:
					return start.AddMinutes(1);
				default:
					throw new ArgumentOutOfRangeException("_intervalType");
			}
		}

		public int SegmentCount { get; private set; }
	}
}
