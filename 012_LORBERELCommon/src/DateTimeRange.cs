/*
 * A settable start–end pair of dates, with an inclusive containment test, a fractional day count,
 * and value equality on its two ends.
 */
using System;
using System.Diagnostics;

namespace LORBEREL.Common
{
	[DebuggerDisplay("{Start}----{End}")]
	public class DateTimeRange : IRange<System.DateTime>
	{
		public DateTime Start { get; set; }

		public DateTime End { get; set; }

		public DayTextFormat DayText { get; set; }

		public bool IsInRange(DateTime value)
		{
			// Both ends are inclusive.
			return value >= Start && value <= End;
		}

		public double DaysInRange()
		{
			return End.Subtract(Start).TotalDays;
		}

		protected bool Equals(DateTimeRange other)
		{
			// Equality and hashing use only Start and End and ignore DayText. Both are settable,
			// so a range must not be changed while it is a dictionary key or set member.
			return Start.Equals(other.Start) && End.Equals(other.End);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type match is required, so an instance of a derived class never equals a
			// base instance.
			if (obj.GetType() != this.GetType()) return false;
			return Equals((DateTimeRange)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return (Start.GetHashCode() * 397) ^ End.GetHashCode();
			}
		}
	}
}
