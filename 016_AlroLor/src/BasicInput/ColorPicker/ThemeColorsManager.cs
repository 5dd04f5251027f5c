/*
 * Builds the colour picker's theme colour rows: the preset's ten colours (dark and light text,
 * accents one to eight), and under them five rows of shades of each: 80%, 60% and 40% lighter,
 * 25% and 50% darker (in HSL lightness), row by row so a ten-column list shows one shade row
 * per line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using AlroLor.BasicInput.ColorSelector;
using Brabetro.Extensions.Wpf;

namespace AlroLor.BasicInput.ColorPicker
{
    public class ThemeColorsManager
    {
        private static readonly double[] ShadeFactors = { 0.8, 0.6, 0.4, -0.25, -0.5 };

        public List<Color> GenerateThemeColors(ColorPreset colorPreset)
        {
            return new List<Color>
            {
                colorPreset.TextDarkColor, colorPreset.TextLightColor,
                colorPreset.AccentOneColor, colorPreset.AccentTwoColor, colorPreset.AccentThreeColor, colorPreset.AccentFourColor,
                colorPreset.AccentFiveColor, colorPreset.AccentSixColor, colorPreset.AccentSevenColor, colorPreset.AccentEightColor
            };
        }

        public List<Color> GenerateShades(List<Color> themeColors)
        {
            return ShadeFactors.SelectMany(factor => themeColors.Select(color => Shade(color, factor))).ToList();
        }

        private static Color Shade(Color color, double factor)
        {
            var hsl = color.ToHslColor();
            hsl.Lightness = factor > 0 ? hsl.Lightness + (1 - hsl.Lightness) * factor : hsl.Lightness * (1 + factor);
            return hsl.ConvertHslToRgb();
        }
    }
}
