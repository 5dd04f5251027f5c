/*
 * An immutable gradient stop whose color, position, transparence and index are set once by the
 * constructor and are exposed read-only.
 */
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class GradientStopPoint
    {
        public Color Color { get;  }

        public float Position { get; }

        public float Transparence { get; }

        public int Index { get; }

        public GradientStopPoint(Color color, float position, float transparence, int index)
        {
            Color = color;
            Position = position;
            Transparence = transparence;
            Index = index;
        }

        /// <summary>
        /// Index must match exactly and colors must match by their RgbToInt value. Position and
        /// transparence are compared with SafeEquals, passing 4 as its precision argument.
        /// </summary>
        public bool Equals(GradientStopPoint obj)
        {
            return Index == obj.Index && Position.SafeEquals(obj.Position, 4) && Color.RgbToInt() == obj.Color.RgbToInt() && Transparence.SafeEquals(obj.Transparence, 4);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((GradientStopPoint) obj);
        }

        /// <summary>
        /// The hash uses only the color's RgbToInt value and Index. Equals compares both exactly,
        /// so equal stops always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (Color.RgbToInt().GetHashCode() * 397) ^ Index.GetHashCode();
        }
    }
}
