/*
 * Value object holding two flags for whether the date part and the time part are shown; two
 * instances are equal exactly when both flags match, and the Equals overloads, hash code and the
 * == and != operators all follow that one rule.
 */
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class DatePartsVisibilityState : IEquatable<DatePartsVisibilityState>
    {
        public bool DatePartIsVisible { get; set; }
        public bool TimePartIsVisible { get; set; }

        public bool Equals(DatePartsVisibilityState other)
        {
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // This goes through the overloaded == operator, which tests both sides with
            // ReferenceEquals, so the null check does not recurse back into Equals.
            if(other == null)
            {
                return false;
            }

            return DatePartIsVisible == other.DatePartIsVisible
                   && TimePartIsVisible == other.TimePartIsVisible;
        }

        public override bool Equals(object otherRaw)
        {
            var other = otherRaw as DatePartsVisibilityState;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // bool hashes to 1 or 0, so the four flag combinations give 0, 1, 17 and 18 and
                // never collide.
                return DatePartIsVisible.GetHashCode()*17 + TimePartIsVisible.GetHashCode();
            }
        }

        public static bool operator ==(DatePartsVisibilityState left, DatePartsVisibilityState right)
        {
            bool oneArgNull = ReferenceEquals(left, null);
            bool otherArgNull = ReferenceEquals(right, null);

            if (oneArgNull && otherArgNull)
            {
                return true;
            }

            if (oneArgNull || otherArgNull)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(DatePartsVisibilityState left, DatePartsVisibilityState right)
        {
            return !(left == right);
        }
    }
}
