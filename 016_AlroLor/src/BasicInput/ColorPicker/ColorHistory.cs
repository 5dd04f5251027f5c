/*
 * The colour picker's two colour histories: colours recently used and custom colours the user
 * added. Each keeps its colours newest first, without repeats, at most MaxColors, and copies
 * them as "#AARRGGBB" texts into the theme editor wizard settings, which persist them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Brabetro.Configuration.Settings;
using Brabetro.Extensions.Wpf;

namespace AlroLor.BasicInput.ColorPicker
{
    public static class UsedRecentColors
    {
        private static List<Color> _colors = new List<Color>();

        public static List<Color> GetUsedRecentColorList() => _colors.ToList();

        public static void SetUsedRecentColorList(List<string> hexColors) => _colors = ColorHistory.Parse(hexColors);

        public static void AddColor(Color color, ThemeEditorWizardSettingsAggregator settings)
        {
            ColorHistory.Add(_colors, color);
            if (settings != null)
            {
                settings.ColorPickerUsedRecentColors = ColorHistory.ToHex(_colors);
            }
        }
    }

    public static class RecentCustomColors
    {
        private static List<Color> _colors = new List<Color>();

        public static List<Color> GetRecentCustomColorList() => _colors.ToList();

        public static void SetRecentCustomColorList(List<string> hexColors) => _colors = ColorHistory.Parse(hexColors);

        public static void AddCustomColor(Color color, ThemeEditorWizardSettingsAggregator settings)
        {
            ColorHistory.Add(_colors, color);
            if (settings != null)
            {
                settings.ColorPickerRecentCustomColors = ColorHistory.ToHex(_colors);
            }
        }
    }

    internal static class ColorHistory
    {
        public const int MaxColors = 10;

        public static void Add(List<Color> colors, Color color)
        {
            colors.Remove(color);
            colors.Insert(0, color);
            if (colors.Count > MaxColors)
            {
                colors.RemoveRange(MaxColors, colors.Count - MaxColors);
            }
        }

        public static List<Color> Parse(List<string> hexColors)
        {
            var colors = new List<Color>();
            foreach (var hex in hexColors)
            {
                try
                {
                    colors.Add(hex.ConvertHexToColor());
                }
                catch (System.FormatException)
                {
                }
            }

            return colors.Distinct().Take(MaxColors).ToList();
        }

        public static List<string> ToHex(List<Color> colors) => colors.Select(c => c.ConvertColorToHex()).ToList();
    }
}
