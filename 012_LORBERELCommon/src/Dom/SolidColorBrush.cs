using System;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    /// <summary>A brush of one colour, serializable, compared by its colour.</summary>
    [Serializable]
    public class SolidColorBrush : Brush, IEquatable<SolidColorBrush>
    {
        public SolidColorBrush()
        {
        }

        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public bool Equals(SolidColorBrush other)
        {
            return !ReferenceEquals(other, null) && Color == other.Color;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SolidColorBrush);
        }

        public override int GetHashCode()
        {
            return Color?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Color?.ToString() ?? string.Empty;
        }

        public static bool operator ==(SolidColorBrush left, SolidColorBrush right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(SolidColorBrush left, SolidColorBrush right)
        {
            return !(left == right);
        }
    }
}
