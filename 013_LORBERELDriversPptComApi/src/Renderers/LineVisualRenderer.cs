using System.Drawing;
using NetOffice.PowerPointApi;
using NetOffice.OfficeApi.Enums;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core.Visuals;
using MelneRia;
using Color = LORBEREL.Common.Dom.Color;

namespace LORBEREL.Drivers.PptComApi.Renderers
{
    public class LineVisualRenderer
    {
        internal static void Render(ConnectorVisual lineVisual, Segment visibleSegment, ShapesCache shapesCache, ThemeColors themeColors)
        {
            var shapeData = shapesCache.GetLine(visibleSegment);
            var isLineVisible = IsLineVisible(lineVisual);
            shapeData.Update(b => b.Visible, (s, v) => s.Visible = v, isLineVisible.ToMsoTriState());

            if (!isLineVisible)
            {
                return;
            }

            UpdateLinePosition(shapeData, visibleSegment);
            UpdateLineColor(shapeData, lineVisual.ForegroundColor, themeColors);
            UpdateLineStyle(shapeData, lineVisual, visibleSegment);
            UpdateLineRotation(shapeData);

        }

        private static bool IsLineVisible(ConnectorVisual lineVisual)
        {
            //we are converting to AnyZoomLevel when parsing xml
            //so we can check this, we are guaranteed not to have a visibility of EveryZoomLevel by this point

            var isLineShowing = lineVisual.Visibility == Visibility.AnyZoomLevel;

            //checking thickness as well, some templates use "Hidden" for thickness, if so we hide the line
            var isThicknessHidden = lineVisual.LineWeight.SafeEquals(ConnectorThickness.Hidden.ConnectorThicknessToValue());

            return isLineShowing && !isThicknessHidden;
        }

        private static void UpdateLineRotation(ShapeData shapeData)
        {
            var shape = shapeData.Shape;
            var rotation = shape.Rotation;
            RenderingAdjustments.UpdateRotation(shape, rotation, 0);
        }

        private static void UpdateLinePosition(ShapeData shapeData, Segment segment)
        {
            var newTop = segment.Top;
            var newLeft = segment.Left;
            var newHeight = segment.Height;
            var newWidth = segment.Width;

            var updateTop = !shapeData.Position.Y.SafeEquals(newTop);
            var updateLeft = !shapeData.Position.X.SafeEquals(newLeft);
            var updateHeight = !shapeData.Size.Height.SafeEquals(newHeight);
            var updateWidth = !shapeData.Size.Width.SafeEquals(newWidth);

            //performance: we don't set the position if it doesn't need to be updated
            //this speeds up the recalc event by roughly 30ms after the first update
            if (updateTop || updateLeft || updateWidth || updateHeight)
            {
                //performance: only update values that have changed
                //a lot of lines change their position while they rarely change their size, so we gain performance by doing this
                //this speeds up the recalc event by 250ms after the first update
                var shape = shapeData.Shape;

                if (updateTop)
                {
                    shape.Top = (float) newTop;
                }

                if (updateLeft)
                {
                    shape.Left = (float) newLeft;
                }

                if (updateHeight)
                {
                    shape.Height = (float) newHeight;
                }

                if (updateWidth)
                {
                    shape.Width = (float) newWidth;
                }
            }
        }

        private static void UpdateLineStyle(ShapeData shapeData, ConnectorVisual lineVisual, Segment segment)
        {
            var weight = lineVisual.LineWeight.TransformPixelsToPoints();

            var shouldUpdateWeight = !shapeData.BorderWeightInPoints.Equals(weight);
            var shouldUpdateStyle = shapeData.BorderDashStyle != lineVisual.LineType.AsPPTLineType();

            if (shouldUpdateStyle || shouldUpdateWeight)
            {
                var formatLine = shapeData.CachedLine;

                if (shouldUpdateWeight)
                {
                    formatLine.Weight = weight;
                }

                if (shouldUpdateStyle)
                {
                    formatLine.DashStyle = lineVisual.LineType.AsPPTLineType();

                    if (segment.LineType == LineType.RoundedDot)
                    {
                        formatLine.DashStyle = MsoLineDashStyle.msoLineDash;
                    }
                }
            }
        }

        private static void UpdateLineColor(ShapeData shapeData, Color color, ThemeColors themeColors)
        {
            if (shapeData.BorderColor != color)
            {
                var newColor = (System.Drawing.Color) color;
                var themeColorIndex = themeColors.GetThemeColorIndex(newColor);
                var formatLine = shapeData.CachedLine;

                if (themeColorIndex != MsoThemeColorIndex.msoNotThemeColor)
                {
                    formatLine.ForeColor.Use(fc => fc.ObjectThemeColor = themeColorIndex);
                    formatLine.BackColor.Use(bc => bc.ObjectThemeColor = themeColorIndex);
                }
                else
                {
                    var rgbValue = ColorTranslator.ToOle(newColor);
                    formatLine.ForeColor.Use(fc => fc.RGB = rgbValue);
                    formatLine.BackColor.Use(bc => bc.RGB = rgbValue);
                }

                formatLine.Transparency = (float) color.Transparency / 100f;
            }
        }

        internal static void Render(LineVisual lineVisual, ShapesCache shapesCache, ThemeColors themeColors)
        {
            var shapeData = shapesCache.GetLine(lineVisual);
            shapeData.Update(b => b.Visible, (s, v) => s.Visible = v, lineVisual.Visibility.ToMsoTriState()); //setting new visibility (if necessary)

            UpdateLinePosition(shapeData, lineVisual);
            UpdateLineColor(shapeData, lineVisual.ForegroundColor, themeColors);
            UpdateLineStyle(shapeData, lineVisual, lineVisual);
            UpdateLineRotation(shapeData);
        }
    }
}
