using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Size = LORBEREL.Common.Size;

namespace BrabetroDom
{
    /// <summary>
    /// Measures text with WPF the way PowerPoint lays it out: sizes in points, wrapped at the width available.
    /// </summary>
    public static class MeasureHelper
    {
        private const double PixelsPerPoint = 96d / 72d;

        public static FontStyle GetFontStyle(bool isItalic)
        {
            return isItalic ? FontStyles.Italic : FontStyles.Normal;
        }

        public static FontWeight GetFontWeight(bool isBold)
        {
            return isBold ? FontWeights.Bold : FontWeights.Normal;
        }

        public static Size MeasureTextSizeForPowerpoint(string text, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight,
            FontStretch fontStretch, int fontSize, Size availableSize)
        {
            var formattedText = new FormattedText(
                text ?? string.Empty,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
                fontSize * PixelsPerPoint,
                Brushes.Black,
                1.0);

            if (!double.IsNaN(availableSize.Width) && !double.IsInfinity(availableSize.Width) && availableSize.Width > 0)
            {
                formattedText.MaxTextWidth = availableSize.Width * PixelsPerPoint;
            }

            return new Size(formattedText.WidthIncludingTrailingWhitespace / PixelsPerPoint, formattedText.Height / PixelsPerPoint);
        }
    }
}
