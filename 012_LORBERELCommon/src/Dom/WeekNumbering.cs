/*
 * Mutable value type pairing a week-number format with a visibility flag, plus a remembered
 * visibility that equality and hashing both ignore; GetCommonValue reduces two sequences of these
 * to one shared value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public struct WeekNumbering
    {
        public WeekNumberingFormat Format;
        public bool IsVisible;
        public bool LastKnownVisibilityState;

        public bool Equals(WeekNumbering other)
        {
            // LastKnownVisibilityState is left out, so values that differ only in it are equal and
            // hash alike.
            return Equals(Format, other.Format) && IsVisible.Equals(other.IsVisible);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is WeekNumbering && Equals((WeekNumbering)obj);
        }

        public override int GetHashCode()
        {
            return (Format.GetHashCode() * 397) ^ IsVisible.GetHashCode();
        }

        public static bool operator ==(WeekNumbering left, WeekNumbering right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(WeekNumbering left, WeekNumbering right)
        {
            return !left.Equals(right);
        }

        public static WeekNumbering GetDefaultWeekNumberingFormat()
        {
            return new WeekNumbering()
            {
                Format = WeekNumberingFormat.WNFormat1,
                IsVisible = false,
                LastKnownVisibilityState = false
            };
        }

        public static WeekNumbering GetCommonValue(IEnumerable<WeekNumbering> mainSequence, IEnumerable<WeekNumbering> fallbackSequence)
        {
            // Distinct uses the overridden Equals and GetHashCode, so entries that differ only in
            // LastKnownVisibilityState collapse into one.
            var distinct = mainSequence.Distinct();
            if (distinct.Count() == 1)
            {
                return distinct.First();
            }

            var fallbackDistinct = fallbackSequence.Distinct();
            // Example: a main sequence holding two formats and a fallback holding one gives the
            // fallback value. If neither is single, main's first distinct entry wins, and an empty
            // main then makes First throw InvalidOperationException.
            return fallbackDistinct.Count() == 1 ? fallbackDistinct.First() : distinct.First();
        }
    }
}
