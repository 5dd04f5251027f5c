/*
 * Measures how much space text will take in PowerPoint and caches the results, so repeated layouts
 * of the same text skip measuring. MeasureTextSize first looks up the text, font family, size,
 * bold and italic flags, and available width. On a miss it measures through the helper with WPF
 * font types and stores the result. The cache is static and shared by all callers, and it starts
 * with a 10,000-item limit that ConfigureCache can change.
 */
using System.Windows;
using System.Windows.Media;
using Measurement = BrabetroDom.MeasureHelper;
using Size = LORBEREL.Common.Size;
using LORBEREL.Core.Visuals;
using LORBEREL.Common;
using LORBEREL.Common.Caching;

namespace LORBEREL.Drivers.PptComApi
{
    public static class TextUtility
    {
        static TextUtility()
        {
            var cache = new FormattedTextSizeCache();
            // The key includes the available width but not the height, so two calls that differ
            // only in height share one cached size.
            cache.EvictionPolicy = new Cache<(string text, string fontFamily, int fontSize, bool isBold, bool isItalic, double maxWidth), Size>.EvictionPolicyData
            {
                MaxItems = 10000
            };

            _cache = cache;
        }

        private static FormattedTextSizeCache _cache;

        public static Size MeasureTextSize(TextVisual visual, Size availableSize) 
        {
            // TryGet returns a pair, and the pattern matches only when its first element is true,
            // binding the stored size.
            if (_cache.TryGet(visual.Text, visual.FontFamily, visual.FontSize, 
                visual.IsBold, visual.IsItalic, availableSize.Width) is (true, var cachedSize))
                return cachedSize;

            var textSize = MeasureTextSizeCore(visual, availableSize);
            _cache.AddOrUpdate(visual.Text, textSize, visual.FontFamily, visual.FontSize,
                visual.IsBold, visual.IsItalic, availableSize.Width);

            return textSize;
        }

        private static Size MeasureTextSizeCore(TextVisual visual, Size availableSize) 
        {
            var fontStyle = Measurement.GetFontStyle(visual.IsItalic);
            var fontWeight = Measurement.GetFontWeight(visual.IsBold);
            // A new FontFamily is built from the family name on each miss, and measuring always
            // uses medium stretch regardless of the visual.
            var fontFamily = new FontFamily(visual.FontFamily);
            return Measurement.MeasureTextSizeForPowerpoint(visual.Text, fontFamily, fontStyle, fontWeight, FontStretches.Medium, 
                visual.FontSize, availableSize);
        }

        public static void ConfigureCache(int maxItems)
        {
            // Changes the limit on the shared policy object in place, which affects every later
            // caller.
            _cache.EvictionPolicy.MaxItems = maxItems;
        }
    }
}
