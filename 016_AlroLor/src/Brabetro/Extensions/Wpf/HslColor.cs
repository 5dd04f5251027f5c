/*
 * A colour as hue (degrees, 0 to 360), saturation and lightness (0 to 1) plus alpha. FromRgb and
 * ToRgb do the conversion maths; the WPF Color extensions (ToHslColor, ConvertHslToRgb) call
 * them. FromRgb rounds the hue to whole degrees and saturation and lightness to two decimals,
 * the form the colour picker shows; ToRgb clamps out-of-range values first.
 */
using System;

namespace Brabetro.Extensions.Wpf
{
    public class HslColor
    {
        public HslColor(double hue, double saturation, double lightness, byte alpha = 255)
        {
            Hue = hue;
            Saturation = saturation;
            Lightness = lightness;
            Alpha = alpha;
        }

        public double Hue { get; set; }
        public double Saturation { get; set; }
        public double Lightness { get; set; }
        public byte Alpha { get; set; }

        public static HslColor FromRgb(byte red, byte green, byte blue, byte alpha = 255)
        {
            double r = red / 255d, g = green / 255d, b = blue / 255d;
            var max = Math.Max(r, Math.Max(g, b));
            var min = Math.Min(r, Math.Min(g, b));
            var delta = max - min;
            var lightness = (max + min) / 2;
            double hue = 0, saturation = 0;

            if (delta > 0)
            {
                saturation = delta / (1 - Math.Abs(2 * lightness - 1));
                if (max == r)
                {
                    hue = 60 * (((g - b) / delta) % 6);
                }
                else if (max == g)
                {
                    hue = 60 * ((b - r) / delta + 2);
                }
                else
                {
                    hue = 60 * ((r - g) / delta + 4);
                }

                if (hue < 0)
                {
                    hue += 360;
                }
            }

            return new HslColor(Math.Round(hue) % 360, Math.Round(Math.Min(1, saturation), 2), Math.Round(lightness, 2), alpha);
        }

        public void ToRgb(out byte red, out byte green, out byte blue)
        {
            var hue = ((Hue % 360) + 360) % 360;
            var saturation = Math.Max(0, Math.Min(1, Saturation));
            var lightness = Math.Max(0, Math.Min(1, Lightness));

            var chroma = (1 - Math.Abs(2 * lightness - 1)) * saturation;
            var x = chroma * (1 - Math.Abs((hue / 60) % 2 - 1));
            var m = lightness - chroma / 2;
            double r, g, b;

            switch ((int)(hue / 60))
            {
                case 0: r = chroma; g = x; b = 0; break;
                case 1: r = x; g = chroma; b = 0; break;
                case 2: r = 0; g = chroma; b = x; break;
                case 3: r = 0; g = x; b = chroma; break;
                case 4: r = x; g = 0; b = chroma; break;
                default: r = chroma; g = 0; b = x; break;
            }

            red = ToByte(r + m);
            green = ToByte(g + m);
            blue = ToByte(b + m);
        }

        private static byte ToByte(double value)
        {
            return (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
        }
    }
}
