using System;
using System.Drawing;

namespace OfficeTIMELINE
{
    /// <summary>Colour arithmetic in the HSL space.</summary>
    public class ColorConversion
    {
        /// <summary>
        /// Multiplies the colour's lightness by <paramref name="factor"/> (below 1 darkens, above 1 lightens),
        /// keeping hue and saturation.
        /// </summary>
        public Color LightenColor(byte red, byte green, byte blue, float factor)
        {
            double r = red / 255.0, g = green / 255.0, b = blue / 255.0;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            double hue = 0, saturation = 0, lightness = (max + min) / 2;
            var delta = max - min;
            if (delta > 0)
            {
                saturation = lightness > 0.5 ? delta / (2 - max - min) : delta / (max + min);
                if (max == r) hue = (g - b) / delta + (g < b ? 6 : 0);
                else if (max == g) hue = (b - r) / delta + 2;
                else hue = (r - g) / delta + 4;
                hue /= 6;
            }

            lightness = Math.Max(0, Math.Min(1, lightness * factor));
            if (saturation == 0)
            {
                var grey = ToByte(lightness);
                return Color.FromArgb(grey, grey, grey);
            }

            var q = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;
            var p = 2 * lightness - q;
            return Color.FromArgb(ToByte(HueToRgb(p, q, hue + 1.0 / 3)), ToByte(HueToRgb(p, q, hue)), ToByte(HueToRgb(p, q, hue - 1.0 / 3)));
        }

        private static double HueToRgb(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1.0 / 6) return p + (q - p) * 6 * t;
            if (t < 0.5) return q;
            if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
            return p;
        }

        private static int ToByte(double value) => (int)Math.Round(value * 255);
    }
}
