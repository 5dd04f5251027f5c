/*
 * Applies a dependency visual's line color, end arrowhead, weight and dash style to a cached
 * PowerPoint freeform shape. Render gets the ShapeData from ShapesCache, then runs the color,
 * arrowhead and line-style updates in that order. Each update compares the value wanted against
 * the state held in ShapeData or its CachedLine. It writes to the COM line format only for
 * properties that differ, so a shape that is already up to date costs reads only. Failures while
 * setting arrowheads are logged and swallowed, so the rest of the render still runs.
 */
using System;
using System.Drawing;
using log4net;
using NetOffice.PowerPointApi;
using NetOffice.OfficeApi.Enums;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core.Visuals.Dependencies;
using MelneRia;
using Color = LORBEREL.Common.Dom.Color;

namespace LORBEREL.Drivers.PptComApi.Renderers
{
    public class FreeFormVisualRenderer
    {
        /// <summary>
        /// Shared by all calls; the only use here is logging exceptions thrown while writing
        /// arrowhead properties.
        /// </summary>
        public static ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        internal static void Render(DependencyVisual dependencyVisual, ShapesCache shapesCache, ThemeColors themeColors)
        {
            // The ShapeData returned carries the cached border values that the three updates
            // compare against before they touch COM.
            var shapeData = shapesCache.GetFreeForm(dependencyVisual, true);

            UpdateLineColor(shapeData, dependencyVisual.ForegroundColor, themeColors);
            UpdateEndArrow(shapeData, dependencyVisual);
            UpdateLineStyle(shapeData, dependencyVisual);
        }

        private static void UpdateLineStyle(ShapeData shapeData, DependencyVisual dependencyVisual)
        {
            // LineWeight is written to Weight as is, with no pixel-to-point conversion, so it must
            // already be in points.
            var weight = dependencyVisual.LineWeight;

            var shouldUpdateWeight = !shapeData.BorderWeightInPoints.Equals(weight);
            // The dash style is compared in PowerPoint terms, after mapping the DOM LineType
            // through AsPPTLineType.
            var shouldUpdateStyle = shapeData.BorderDashStyle != dependencyVisual.LineType.AsPPTLineType();

            if (shouldUpdateStyle || shouldUpdateWeight)
            {
                // Weight and dash style are each written only if they changed, so a visual that
                // only changes weight leaves the dash style alone.
                var formatLine = shapeData.CachedLine;

                if (shouldUpdateWeight)
                {
                    formatLine.Weight = weight;
                }

                if (shouldUpdateStyle)
                {
                    formatLine.DashStyle = dependencyVisual.LineType.AsPPTLineType();

                    // For RoundedDot the value written last is msoLineDash, which replaces the
                    // mapped style set just above.
                    if (dependencyVisual.LineType == LineType.RoundedDot)
                    {
                        formatLine.DashStyle = MsoLineDashStyle.msoLineDash;
                    }
                }
            }
        }

        private static void UpdateLineColor(ShapeData shapeData, Color color, ThemeColors themeColors)
        {
            // Nothing is written when the cached border color already equals the DOM color,
            // transparency included in whatever the comparison covers.
            if (shapeData.BorderColor != color)
            {
                var newColor = (System.Drawing.Color) color;
                // A color that matches a slide theme slot is set as a theme reference on both fore
                // and back color; any other color is written as a literal RGB.
                var themeColorIndex = themeColors.GetThemeColorIndex(newColor);
                var formatLine = shapeData.CachedLine;

                if (themeColorIndex != MsoThemeColorIndex.msoNotThemeColor)
                {
                    formatLine.ForeColor.Use(fc => fc.ObjectThemeColor = themeColorIndex);
                    formatLine.BackColor.Use(bc => bc.ObjectThemeColor = themeColorIndex);
                }
                else
                {
                    // ToOle gives the BGR-ordered integer that the Office RGB property expects;
                    // for example pure red (255,0,0) becomes 255.
                    var rgbValue = ColorTranslator.ToOle(newColor);
                    formatLine.ForeColor.Use(fc => fc.RGB = rgbValue);
                    formatLine.BackColor.Use(bc => bc.RGB = rgbValue);
                }

                // Transparency is treated as a percentage; a value of 40 becomes 0.4 in
                // PowerPoint's 0-to-1 range.
                formatLine.Transparency = (float) color.Transparency / 100f;
            }
        }

        private static void UpdateEndArrow(ShapeData shapeData, DependencyVisual dependencyVisual)
        {
            var formatLine = shapeData.CachedLine;

            // If none of the three arrowhead comparisons differs, the method returns before
            // entering the try block.
            var shouldUpdateLength = formatLine.EndArrowheadLength != dependencyVisual.EndDecorationLength.ToPptMsoArrowheadLength();
            var shouldUpdateWidth = formatLine.EndArrowheadWidth != dependencyVisual.EndDecorationWidth.ToPptMsoArrowheadWidth();
            var shouldUpdateStyle = formatLine.EndArrowheadStyle != dependencyVisual.EndDecorationKind.ToPptMsoArrowheadStyle();

            if (!shouldUpdateStyle && !shouldUpdateLength && !shouldUpdateWidth)
            {
                return;
            }

            try
            {
                if (shouldUpdateStyle)
                {
                    formatLine.EndArrowheadStyle = dependencyVisual.EndDecorationKind.ToPptMsoArrowheadStyle();
                }

                //return if style is none
                if (dependencyVisual.EndDecorationKind == DependencyLineEndDecorationKind.None)
                {
                    // With no arrowhead drawn, length and width are left as they are, because
                    // writing them has no visible effect.
                    return;
                }

                if (shouldUpdateLength)
                {
                    formatLine.EndArrowheadLength = dependencyVisual.EndDecorationLength.ToPptMsoArrowheadLength();
                }

                if (shouldUpdateWidth)
                {
                    formatLine.EndArrowheadWidth = dependencyVisual.EndDecorationWidth.ToPptMsoArrowheadWidth();
                }
                    
            }
            catch (Exception ex)
            {
                // The exception could come from any of the three setters; properties written
                // before the failure stay applied.
                Logger.Error(ex);
                //we do not want to break on unavailable arrow styles.
            }
        }
    }
}
