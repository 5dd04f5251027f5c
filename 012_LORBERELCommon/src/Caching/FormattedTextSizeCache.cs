/*
 * Memoizes measured text sizes keyed by text, font name, point size, bold and italic flags and
 * available width, leaving storage and eviction to Cache.
 */
namespace LORBEREL.Common.Caching
{
    public class FormattedTextSizeCache : Cache<(string text, string fontName, int fontSizePt, bool isBold, bool isItalic, double availableWidth), Size>
    {
        public (bool entryExists, Size size) TryGet(string text, string fontName, int fontSizePt, bool isBold, bool isItalic, double availableWidth)
        {
            var key = this.BuildKey(text, fontName, fontSizePt, isBold, isItalic, availableWidth);
            // On a miss the returned size is default(Size).
            Size res = default(Size);
            var isCached = this.TryGet(key, ref res);
            return (isCached, res);
        }

        public void AddOrUpdate(string text, Size size, string fontName, int fontSizePt, bool isBold, bool isItalic, double availableWidth)
        {
            var key = this.BuildKey(text, fontName, fontSizePt, isBold, isItalic, availableWidth);
            this.AddOrUpdate(key, size);
        }

        /// <summary>
        /// Because availableWidth is part of the key, the same text measured at widths 200 and 300
        /// is stored twice.
        /// </summary>
        private (string text, string fontName, int fontSizePt, bool isBold, bool isItalic, double availableWidth) BuildKey(string text, string fontName, int fontSizePt, bool isBold, bool isItalic, double availableWidth)
        {
            return (text, fontName, fontSizePt, isBold, isItalic, availableWidth);
        }
    }
}
