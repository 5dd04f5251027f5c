using System;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// A document colour (alpha, red, green, blue), serializable, compared by value.
    /// Transparency is the percentage that the alpha leaves out (0 opaque, 100 invisible).
    /// </summary>
    [Serializable]
    public class Color : IEquatable<Color>
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        [IgnoreDataMember]
        public int Transparency => (int)Math.Round((255 - A) * 100 / 255.0);

        /// <summary>The alpha that leaves <paramref name="transparency"/> percent out (0 gives 255, 100 gives 0).</summary>
        public static byte GetAlphaByTransparencyValue(float transparency)
        {
            var clamped = Math.Max(0f, Math.Min(100f, transparency));
            return (byte)Math.Round(255 * (100 - clamped) / 100);
        }

        public static Color FromArgb(int alpha, System.Drawing.Color color)
        {
            return new Color { A = (byte)alpha, R = color.R, G = color.G, B = color.B };
        }

        /// <summary>The colour as an OLE colour (red in the low byte, then green, then blue), alpha left out.</summary>
        public int RgbToInt()
        {
            return R | (G << 8) | (B << 16);
        }

        public bool Equals(Color other)
        {
            return !ReferenceEquals(other, null) && A == other.A && R == other.R && G == other.G && B == other.B;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Color);
        }

        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public override string ToString()
        {
            return $"#{A:X2}{R:X2}{G:X2}{B:X2}";
        }

        public static bool operator ==(Color left, Color right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(Color left, Color right)
        {
            return !(left == right);
        }

        public static implicit operator Color(System.Drawing.Color color)
        {
            return new Color { A = color.A, R = color.R, G = color.G, B = color.B };
        }

        public static implicit operator System.Drawing.Color(Color color)
        {
            return ReferenceEquals(color, null) ? System.Drawing.Color.Empty : System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static implicit operator Color(SolidColorBrush brush)
        {
            return brush?.Color;
        }

        public static implicit operator SolidColorBrush(Color color)
        {
            return ReferenceEquals(color, null) ? null : new SolidColorBrush(color);
        }

        // the WPF conversions stay last: Mono looks a conversion up by comparing the signatures of the ones declared
        // before it, and reading a WPF type there fails where WPF is missing
        public static implicit operator Color(System.Windows.Media.Color color)
        {
            return new Color { A = color.A, R = color.R, G = color.G, B = color.B };
        }

        public static explicit operator System.Windows.Media.Color(Color color)
        {
            return ReferenceEquals(color, null) ? default(System.Windows.Media.Color) : System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
