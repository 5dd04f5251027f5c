/*
 * Memoizes a Size for each combination of shape name, text, width, height and font spacing,
 * leaving storage and eviction to the generic Cache. Both public methods build the same five-part
 * tuple key. A lookup hits only when every part matches exactly, so widths 120.0 and 120.0001 are
 * separate entries.
 */
namespace LORBEREL.Common.Caching
{
    public class AdjustedTextWidthAndHeightCache : Cache<(string shapeName, string text, double visualTextWidth, double visualTextHeight, float fontSpacing), Size>
    {
        public (bool entryExists, Size adjustedSize) TryGet(string shapeName, string text, double visualTextWidth, double visualTextHeight, float fontSpacing)
        {
            var key = this.BuildKey(shapeName, text, visualTextWidth, visualTextHeight, fontSpacing);
            // On a miss the returned size is default(Size).
            Size res = default(Size);
            var isCached = this.TryGet(key, ref res);
            return (isCached, res);
        }

        /// <summary>
        /// The size comes before the width and height here, which is a different parameter order
        /// from TryGet.
        /// </summary>
        public void AddOrUpdate(string shapeName, string text, Size adjustedSize, double visualShapeWidth, double visualShapeHeight, float fontSpacing)
        {
            var key = this.BuildKey(shapeName, text, visualShapeWidth, visualShapeHeight, fontSpacing);
            this.AddOrUpdate(key, adjustedSize);
        }

        private (string shapeName, string text, double visualTextWidth, double visualTextHeight, float fontSpacing) BuildKey(string shapeName, string text, double shapeWidth, double shapeHeight, float fontSpacing)
        {
            return (shapeName, text, shapeWidth, shapeHeight, fontSpacing);
        }
    }
}
