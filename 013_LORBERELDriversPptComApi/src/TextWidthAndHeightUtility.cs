/*
 * Narrows a text shape's character spacing until PowerPoint's measured text bounds fit a
 * TextVisual's target size, then sets the shape height to the target. AdjustWidthToFitHeight first
 * checks a static cache keyed by shape name, text, target width, target height and current
 * spacing. If the cached size matches the shape's current size, it does nothing. Otherwise
 * DoSpacingAndHeightAdjustments resets spacing, autosizes the shape, searches spacing in coarse
 * and then fine steps, and caches the resulting size and spacing.
 */
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using LORBEREL.Common;
using LORBEREL.Common.Caching;
using LORBEREL.Core.Visuals;

namespace LORBEREL.Drivers.PptComApi
{
    public class TextWidthAndHeightUtility
    {
        /// <summary>
        /// The cache is static and shared by all calls, capped at 10000 entries by its eviction
        /// policy.
        /// </summary>
        private static AdjustedTextWidthAndHeightCache _cache = new AdjustedTextWidthAndHeightCache
        {
            EvictionPolicy = new AdjustedTextWidthAndHeightCache.EvictionPolicyData { MaxItems = 10000 }
        };

        public static void AdjustWidthToFitHeight(Shape shape, TextFrame2 textFrame2, TextRange2 textRange2, Font2 font, TextVisual visual)
        {
            var initialShapeWidth = shape.Width;
            var initialShapeHeight = shape.Height;

            // Skipping needs both a cache hit and the shape's current width and height equal to
            // the cached ones, so a shape resized elsewhere is recomputed.
            if (_cache.TryGet(shape.Name, visual.Text, visual.Size.Width, visual.Size.Height, font.Spacing) is (true, var value) && (value.Width.SafeEquals(initialShapeWidth) && value.Height.SafeEquals(initialShapeHeight)))
            {
                return;
            }

            DoSpacingAndHeightAdjustments(shape, textFrame2, textRange2, font, visual);
        }

        private static void DoSpacingAndHeightAdjustments(Shape shape, TextFrame2 textFrame2, TextRange2 textRange2, Font2 font,
            TextVisual textVisual)
        {
            font.Spacing = 0; //previously we apply autofit to text (below: AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText)
            //what text autofit does is setting font spacing to negative, so we should set spacing back to 0
            //otherwise we get wrong bounds of text
            textFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;

            // This is the width at spacing 0; later steps are compared against it to see whether a
            // spacing change actually moved the measured width.
            var textWidth = textRange2.BoundWidth;

            //this can only happen if the height is being compressed
            //getting narrower, we can keep trying to adjust or sometimes nudge up and not go too narrow at all
            var bestSpacingSoFar = font.Spacing;
            var coarseSpacing = bestSpacingSoFar;


            if (IsShapeSizeIncompatible(textRange2, textVisual))
            {
                const float coarseTextSpacingAdjustmentStep = 0.1f;

                // Spacing drops by 0.1 at a time while the text does not fit and spacing stays
                // above -2, so the loop runs about 20 times at most.
                while (IsShapeSizeIncompatible(textRange2, textVisual) && bestSpacingSoFar > -2)
                {
                    bestSpacingSoFar -= coarseTextSpacingAdjustmentStep;
                    font.Spacing = bestSpacingSoFar;
                    var newTextWidth = textRange2.BoundWidth;

                    // coarseSpacing follows only steps that changed the measured width; steps with
                    // no measurable effect are tried but never adopted.
                    if (!textWidth.SafeEquals(newTextWidth, 3))
                    {
                        coarseSpacing = bestSpacingSoFar;
                        textWidth = newTextWidth;
                    }
                }

                // The fine pass runs only if the coarse search ended with a fit at negative
                // spacing.
                if (!IsShapeSizeIncompatible(textRange2, textVisual) && coarseSpacing < 0)
                {
                    //since this is negative space we want to set back to where it fits
                    var fineSpacing = coarseSpacing + coarseTextSpacingAdjustmentStep;
                    font.Spacing = fineSpacing;
                    bestSpacingSoFar = fineSpacing;
                    textWidth = textRange2.BoundWidth;

                    const float fineSpacingAdjustment = 0.02f;
                    int fineSpacingAdjustments = 6;
                    while (IsShapeSizeIncompatible(textRange2, textVisual) && fineSpacingAdjustments > 0)
                    {
                        bestSpacingSoFar -= fineSpacingAdjustment;
                        fineSpacingAdjustments--;
                        font.Spacing = bestSpacingSoFar;
                        var newTextWidth = textRange2.BoundWidth;

                        if (!textWidth.SafeEquals(newTextWidth, 3))
                        {
                            coarseSpacing = bestSpacingSoFar;
                            textWidth = newTextWidth;
                        }
                    }
                }
            }

            // The final spacing is the last one that changed the width, not necessarily the last
            // one tried; if nothing fit, it stays at that value.
            font.Spacing = coarseSpacing;
            var convertedShapeHeight = (float) textVisual.Size.Height;
            // Autosize changed the height, so it is forced back to the target height from the
            // visual.
            shape.Height = convertedShapeHeight;

            _cache.AddOrUpdate(
                shape.Name, textVisual.Text, new Size(shape.Width, shape.Height), textVisual.Size.Width, textVisual.Size.Height, font.Spacing);

        }


        /// <summary>
        /// Text is too wide if its bound width exceeds the target by more than 2. It is too tall if
        /// its bound height exceeds the target by more than half the font size; for example, at
        /// FontSize 12 and height 20, it is too tall once BoundHeight is over 26.
        /// </summary>
        private static bool IsShapeSizeIncompatible(TextRange2 textRange2, TextVisual textVisual)
        {
            return textRange2.BoundWidth - 2 > textVisual.Size.Width || textRange2.BoundHeight - textVisual.Size.Height > textVisual.FontSize / 2d;
        }
    }
}
