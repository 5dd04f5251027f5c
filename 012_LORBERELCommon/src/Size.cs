/*
 * Holds a width and a height as doubles, where NaN in either dimension marks an empty size.
 */
using System;

namespace LORBEREL.Common
{
    public struct Size
    {
        /// <summary>
        /// Both values are NaN. Because double.Equals treats NaN as equal to NaN, Empty == Empty is
        /// true.
        /// </summary>
        public static readonly Size Empty = new Size(double.NaN, double.NaN);
        public double Width;

        public double Height;

        public bool Equals(Size other)
        {
            return Width.Equals(other.Width) && Height.Equals(other.Height);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            return obj is Size && Equals((Size) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines both hashes with the 397 multiplier; unchecked lets the multiplication
                // wrap instead of throwing under checked arithmetic.
                return (Width.GetHashCode() * 397) ^ Height.GetHashCode();
            }
        }

        public static bool operator ==(Size left, Size right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Size left, Size right)
        {
            return !left.Equals(right);
        }


        public Size(double width, double height)
        {
            this.Width = width;
            this.Height = height;
        }

        public Size(Size source)
        {
            Width = source.Width;
            Height = source.Height;
        }

        public bool IsEmpty()
        {
            // Either NaN is enough, so (5, NaN) counts as empty even though it is not equal to
            // Empty.
            return double.IsNaN(Width) || double.IsNaN(Height);
        }

    }
}
