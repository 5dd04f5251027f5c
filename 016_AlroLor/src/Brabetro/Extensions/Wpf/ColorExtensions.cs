/*
 * Conversions between WPF colours, hex text and HSL used by the colour picker.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Media;

namespace Brabetro.Extensions.Wpf
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Parses "#RRGGBB" (opaque) or "#AARRGGBB"; the "#" may be left out. Other text throws
        /// FormatException.
        /// </summary>
        public static Color ConvertHexToColor(this string hex)
        {
            var digits = (hex ?? string.Empty).Trim().TrimStart('#');
            if ((digits.Length != 6 && digits.Length != 8) ||
                !uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                throw new FormatException($"'{hex}' is not a #RRGGBB or #AARRGGBB colour.");
            }

            var alpha = digits.Length == 8 ? (byte)(value >> 24) : (byte)255;
            return Color.FromArgb(alpha, (byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }

        /// <summary>"#AARRGGBB".</summary>
        public static string ConvertColorToHex(this Color color)
        {
            return $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        /// <summary>"#RRGGBB".</summary>
        public static string ConvertColorToHexWithoutTransparency(this Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        public static HslColor ToHslColor(this Color color)
        {
            return HslColor.FromRgb(color.R, color.G, color.B, color.A);
        }

        public static Color ConvertHslToRgb(this HslColor hslColor)
        {
            hslColor.ToRgb(out var red, out var green, out var blue);
            return Color.FromArgb(hslColor.Alpha, red, green, blue);
        }

        /// <summary>
        /// The name of the first of the Colors properties with this colour (for example "Red"),
        /// or its "#RRGGBB" text when none has it.
        /// </summary>
        public static string GetColorNameFromKnownColors(this Color color)
        {
            var known = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(p => (Color)p.GetValue(null, null) == color);
            return known?.Name ?? color.ConvertColorToHexWithoutTransparency();
        }
    }
}
