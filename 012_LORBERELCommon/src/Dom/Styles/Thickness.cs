/*
 * Mutable value-equality holder for four double offsets, used for margins and padding. Equality
 * compares all four sides exactly, and the operators treat two nulls as equal.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class Thickness : IEquatable<Thickness>
    {
        public Thickness()
        {
        }

        /// <summary>
        /// Copies the four sides one by one. A null argument throws NullReferenceException.
        /// </summary>
        public Thickness(Thickness thickness)
        {
            Left = thickness.Left;
            Top = thickness.Top;
            Right = thickness.Right;
            Bottom = thickness.Bottom;
        }

        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Top { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }

        public bool Equals(Thickness other)
        {
            if (other is null)
            {
                return false;
            }

            // Exact double comparison, so sides that differ only by rounding are unequal, and a
            // side holding NaN makes a Thickness unequal even to itself.
            return Top == other.Top && Left == other.Left && Right == other.Right && Bottom == other.Bottom;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return obj is Thickness b ? Equals(b) : false;
        }

        public override int GetHashCode()
        {
            // Folds each side's hash in with the multiplier 397. Because the sides are settable, a
            // Thickness used as a hash key must not be changed while stored.
            return ((Top.GetHashCode() * 397 ^ Left.GetHashCode()) * 397 ^ Right.GetHashCode()) * 397 ^ Bottom.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal, so Equals is only ever called on a
        /// non-null left operand.
        /// </summary>
        public static bool operator ==(Thickness left, Thickness right)
        {
            var aIsNull = left is null;
            var bIsNull = right is null;
            if (aIsNull && bIsNull)
            {
                return true;
            }

            if (aIsNull || bIsNull)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(Thickness x, Thickness y)
        {
            return !(x == y);
        }
    }
}
