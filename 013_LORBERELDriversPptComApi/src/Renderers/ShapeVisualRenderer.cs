/*
 * Pushes a ShapeVisual's state onto a PowerPoint shape taken from a ShapesCache, one property
 * group at a time: size, position, flip, rotation and adjustments, visibility, fill, border, 3D
 * effect and shadow. Most steps compare cached values in ShapeData with the visual and write to
 * the COM shape only when they differ, so rendering an unchanged visual again writes little.
 * Connector and line visuals are passed on to LineVisualRenderer, and a line visual only when it
 * is visible.
 */
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core.Visuals;
using System;
using System.Drawing;
using LORBEREL.Drivers.PptComApi.Renderers.ShapeGradientUtils;
using Shape = NetOffice.PowerPointApi.Shape;

namespace LORBEREL.Drivers.PptComApi.Renderers
{
    /// <summary>
    /// Holds no state; every member is static and works only on the visual and ShapeData passed in.
    /// </summary>
    public class ShapeVisualRenderer
    {
        /// <summary>
        /// Updates the PowerPoint shape to reflect the value of this visual.
        /// </summary>
        /// <param name="shapeVisual">The visual to render.</param>
        public static void Render(ShapeVisual shapeVisual, ShapesCache shapesCache, ThemeColors themeColors)
        {
            var shapeData = shapesCache.GetShape(shapeVisual.Name, shapeVisual.ShapeType);
            var shape = shapeData.Shape;

            #region Size and Position
            UpdateSize(shapeVisual, shapeData);
            UpdatePosition(shapeVisual, shapeData);
            #endregion

            // Flips are toggles, so FlipShape reads the live flip flags of the shape before
            // deciding whether to toggle.
            FlipShape(shape, shapeVisual.Transform, shapeVisual.ShapeType);
            RenderingAdjustments.UpdateShapeRotation(shape, shapeVisual.ShapeType);
            RenderingAdjustments.SetAdjustments(shape, shapeVisual.ShapeType);

            // Visibility goes through shapeData.Update like size does: a reader for the cached
            // value, a setter for the shape, and the visual's visibility converted to MsoTriState.
            shapeData.Update(
                (b => b.Visible),
                (s, v) => s.Visible = v,
                PptUtils.ToMsoTriState(shapeVisual.Visibility));
            UpdateFillColor(shapeVisual, themeColors, shapeData, shape);
            UpdateBorder(shapeVisual, shapeData, themeColors);
            UpdateThreeDEffect(shapeVisual, shapeData);
            // Runs on every render, so any shadow the cache reports as visible is hidden whatever
            // the visual says.
            SetShadowHiddenIfVisible(shapeData);
        }

        private static void SetShadowHiddenIfVisible(ShapeData shapeData)
        {
            // The cached flag spares a COM write; it is cleared after hiding, so later calls
            // return here.
            if (!shapeData.ShadowVisible)
            {
                return;
            }

            shapeData.CachedShadow.Visible = false.ToMsoTriState();
            shapeData.ShadowVisible = false;
        }

        /// <summary>
        /// Brings the flip flags to the requested transform. None clears both flips, while
        /// FlipHorizontal and FlipVertical only make sure their own axis is flipped and leave the
        /// other axis as it is. Triangles take their own path.
        /// </summary>
        public static void FlipShape(Shape shape, LayoutTransformTypes transform, VisualShapeType shapeType)
        {
            if (shapeType == VisualShapeType.StTriangle)
            {
                FlipShapeTriangle(shape, transform);
                return;
            }

            var flipHor = shape.HorizontalFlip;
            var flipVert = shape.VerticalFlip;

            switch (transform)
            {
                case LayoutTransformTypes.None:
                    if (flipHor == MsoTriState.msoTrue)
                    {
                        shape.Flip(MsoFlipCmd.msoFlipHorizontal);
                    }
                    if (flipVert == MsoTriState.msoTrue)
                    {
                        shape.Flip(MsoFlipCmd.msoFlipVertical);
                    }
                    break;
                case LayoutTransformTypes.FlipHorizontal:
                    if (flipHor != MsoTriState.msoTrue)
                    {
                        shape.Flip(MsoFlipCmd.msoFlipHorizontal);
                    }
                    break;
                case LayoutTransformTypes.FlipVertical:
                    if (flipVert != MsoTriState.msoTrue)
                    {
                        shape.Flip(MsoFlipCmd.msoFlipVertical);
                    }
                    break;
            }
        }

        /// <summary>
        /// Counts the toggles needed and applies one vertical flip when the count is odd;
        /// horizontal flips are ignored. Traced cases: unflipped with None gives 1 and is flipped;
        /// already flipped with None gives 2 and stays flipped; unflipped with FlipVertical gives 2
        /// and stays unflipped; flipped with FlipVertical gives 3 and ends unflipped.
        /// </summary>
        private static void FlipShapeTriangle(Shape shape, LayoutTransformTypes transform)
        {
            var flipVert = shape.VerticalFlip;
            var flipCount = 0;

            if (flipVert == MsoTriState.msoTrue)
            {
                flipVert = MsoTriState.msoFalse;
                flipCount += 1;
            }

            // This unconditional toggle makes a vertically flipped triangle the end state for
            // None, and an unflipped one for FlipVertical.
            flipCount += 1;

            if (transform is LayoutTransformTypes.FlipVertical && flipVert != MsoTriState.msoTrue)
            {
                flipCount += 1;
            }

            if (flipCount % 2 == 1)
            {
                shape.Flip(MsoFlipCmd.msoFlipVertical);
            }
        }

        /// <summary>
        /// Update 3D Effect
        /// </summary>
        /// <param name="shapeVisual">shapeVisual</param>
        /// <param name="shapeData">shapeData</param>
        private static void UpdateThreeDEffect(ShapeVisual shapeVisual, ShapeData shapeData)
        {
            // With no 3D effect, 3D and reflection are cleared only when a top bevel is present.
            if (shapeVisual.ThreeDEffect == ThreeDEffects.None)
            {
                // 3D is not activated and BevelTopType is not None
                if (!(shapeData.ThreeD.BevelTopType == MsoBevelType.msoBevelNone))
                {
                    ThreeDUtils.Set3DVisibilityHidden(shapeData);
                    ThreeDUtils.SetReflectionNone(shapeData);
                }

                // Runs on every render without a 3D effect, whether or not a bevel was found.
                ShapeGradientUtils.GradientStopsUtils.SetSolidBackgroundToTimeband(shapeData.Shape, shapeVisual.ShapeType);
                return;
            }

            // Settings are chosen by shape type alone, not by which ThreeDEffect value is set.
            var threeDSettings = ThreeDUtils.GetThreeDSettings(shapeVisual.ShapeType);
            ThreeDUtils.ApplyThreeDSettings(shapeData, threeDSettings);
        }

        private static void UpdateBorder(ShapeVisual shapeVisual, ShapeData shapeData, ThemeColors themeColors)
        {
            // A border counts as visible only with a non-null style and a weight above zero.
            var shapeVisualIsBorderVisible = shapeVisual.BorderStyle != null && shapeVisual.BorderStyle.LineWeight > 0;
            var isBorderVisibleChanged = shapeData.IsBorderVisible != shapeVisualIsBorderVisible;
            // Any cached line style other than single line counts as a change and is reset to
            // single below.
            var isBorderStyleChanged = shapeData.BorderStyle != MsoLineStyle.msoLineSingle;
            // A missing style falls back to a solid dash.
            var visualBorderStyle = shapeVisual.BorderStyle?.LineType ?? LineType.Solid;
            MsoLineDashStyle shapeVisualBorderDashStyle = Extensions.AsPPTLineType(visualBorderStyle);
            bool isBorderDashStyleChanged = shapeData.BorderDashStyle != shapeVisualBorderDashStyle;

            // Only a SolidColorBrush yields a color; other brushes leave it null, which makes
            // hasForeColorChanged false.
            LORBEREL.Common.Dom.Color foreColor = (shapeVisual.BorderStyle?.LineColor as SolidColorBrush)?.Color;
            var hasForeColorChanged = foreColor != null && shapeData.BorderColor != foreColor;

            // With no style the weight is 1 pixel converted to points, so it is still compared
            // against the cache.
            float borderWeightInPoints = shapeVisual.BorderStyle == null
                ? MelneRia.Utils.TransformPixelsToPoints(1)
                : MelneRia.Utils.TransformPixelsToPoints(shapeVisual.BorderStyle.LineWeight);
            // Compared with SafeEquals rather than exact equality.
            var hasBorderWeightChanged =
                !shapeData.BorderWeightInPoints.SafeEquals(borderWeightInPoints, 4);

            var difference =
                isBorderVisibleChanged ||
                isBorderStyleChanged ||
                isBorderDashStyleChanged ||
                hasBorderWeightChanged ||
                hasForeColorChanged;
            if (!difference)
            {
                return;
            }

            var borderEditor = shapeData.CachedLine;

            // Visibility is written first; when the border is now hidden, the remaining properties
            // are left untouched.
            if (isBorderVisibleChanged)
            {
                borderEditor.Visible = shapeVisualIsBorderVisible.ToMsoTriState();
            }

            if (!shapeVisualIsBorderVisible)
            {
                return;
            }

            if (isBorderStyleChanged) borderEditor.Style = MsoLineStyle.msoLineSingle;
            if (isBorderDashStyleChanged) borderEditor.DashStyle = shapeVisualBorderDashStyle;
            if (hasBorderWeightChanged) borderEditor.Weight = borderWeightInPoints;

            // Color is written when it changed, or when the border has just become visible,
            // because the line may still hold an old color.
            if (!hasForeColorChanged && !isBorderVisibleChanged)
            {
                return;
            }

            System.Drawing.Color foreColorValue = (System.Drawing.Color)foreColor;
            // A color that matches a theme entry is stored as a theme reference, so it follows
            // theme changes; otherwise it is stored as a fixed RGB value.
            var themeColorIndex = themeColors.GetThemeColorIndex(foreColorValue);
            if (themeColorIndex != MsoThemeColorIndex.msoNotThemeColor)
            {
                // ForeColor and BackColor always get the same value.
                borderEditor.ForeColor.Use(fc => fc.ObjectThemeColor = themeColorIndex);

                borderEditor.BackColor.Use(bc => bc.ObjectThemeColor = themeColorIndex);
            }
            else
            {
                // ToOle gives the OLE color integer that the COM RGB property expects.
                var rgb = ColorTranslator.ToOle(foreColorValue);
                borderEditor.ForeColor.Use(fc => fc.RGB = rgb);

                borderEditor.BackColor.Use(bc => bc.RGB = rgb);
            }
        }

        /// <summary>
        /// Makes the fill visible when the cache says it is hidden, then handles solid and gradient
        /// brushes. For any other brush type only the visibility step runs.
        /// </summary>
        private static void UpdateFillColor(
            ShapeVisual shapeVisual,
            ThemeColors themeColors,
            ShapeData shapeData,
            Shape shape)
        {
            // Basic  fill settings
            var newFillColor = shapeData.CachedFill;
            if (!shapeData.BackgroundSettings.IsFillVisible)
            {
                newFillColor.Visible = MsoTriState.msoTrue;
            }

            // Solid color
            if (shapeVisual.Background is SolidColorBrush)
            {
                // Switches to solid fill only when the cached type differs, then leaves the color
                // write to RenderingUtils.
                if (shapeData.BackgroundSettings.FillType != FillType.Solid)
                {
                    newFillColor.Solid();
                }

                RenderingUtils.UpdateShapeSolidColorBackground(shapeVisual, themeColors, shapeData, newFillColor);

                return;
            }

            // Gradient color
            if (shapeVisual.Background is GradientColorBrush)
            {
                var gradientColorUnit = (GradientColorBrush)shapeVisual.Background;

                // A shape without a gradient gets stops inserted straight away; a shape with one
                // is compared first and rewritten only when the stops differ.
                if (!GradientStopsUtils.ShapeHasGradient(shape))
                {
                    GradientStopsUtils.InsertGradientStops(shape, newFillColor, gradientColorUnit);
                    return;
                }

                var gradientComparer = GradientStopsUtils.CreateGradientComparer(newFillColor, gradientColorUnit);

                if (gradientComparer.AreEqual())
                {
                    return;
                }

                GradientStopsUtils.InsertGradientStops(shape, newFillColor, gradientColorUnit);
            }
        }

        /// <summary>
        /// Width is rounded up with Math.Ceiling, height only in the swapped case. For a 10.2 by
        /// 40.7 visual, a normal shape gets Width 11 and Height 40.7, while StVerticalBending or
        /// ArrowSquare gets Width 41 and Height 11.
        /// </summary>
        private static void UpdateSize(ShapeVisual shapeVisual, ShapeData shapeData)
        {
            if (shapeVisual.ShapeType == VisualShapeType.StVerticalBending || shapeVisual.ShapeType == VisualShapeType.ArrowSquare)
            {
                // we need to swap the height and the with for this to work, probably related to a bug in powerpoint automation
                shapeData.Update(
                    (b => b.Size.Width),
                    (s, v) => s.Width = (float)v,
                    Math.Ceiling(shapeVisual.Size.Height));
                shapeData.Update(
                    (b => b.Size.Height),
                    (s, v) => s.Height = (float)v,
                    Math.Ceiling(shapeVisual.Size.Width));
                return;
            }

            shapeData.Update(
                (b => b.Size.Width),
                (s, v) => s.Width = (float)v,
                Math.Ceiling(shapeVisual.Size.Width));
            shapeData.Update(
                (b => b.Size.Height),
                (s, v) => s.Height = (float)v,
                shapeVisual.Size.Height);
        }

        /// <summary>
        /// Left and Top come from the visual's position, shifted for the swapped types so the
        /// center stays where the unswapped box would have put it.
        /// </summary>
        private static void UpdatePosition(ShapeVisual shapeVisual, ShapeData shapeData)
        {
            var positionX = shapeVisual.Position.X;
            var positionY = shapeVisual.Position.Y;

            if (shapeVisual.ShapeType == VisualShapeType.StVerticalBending || shapeVisual.ShapeType == VisualShapeType.ArrowSquare)
            {
                // compensate for the rotation since we also need to "flip" the height and width and we must have an anchor point
                double horizontalChange = (shapeVisual.Size.Width / 2) - (shapeVisual.Size.Height / 2);
                // Example: width 100 and height 40 at (0,0) give changes of 30 and -30, so Left is
                // 30 and Top is -30. The swapped 40 by 100 box then centers on (50,20), as the
                // original would. Raw sizes are used here, not the rounded ones.
                double verticalChange = (shapeVisual.Size.Height / 2) - (shapeVisual.Size.Width / 2);
                positionX += horizontalChange;
                positionY += verticalChange;
            }
            // Exact comparison against the cached position; the COM property is written only when
            // it differs.
            if (shapeData.Position.X != positionX)
            {
                shapeData.Shape.Left = (float)positionX;
            }
            if (shapeData.Position.Y != positionY)
            {
                shapeData.Shape.Top = (float)positionY;
            }
        }

        /// <summary>
        /// Updates the line shapes to reflect the visible segments of this connector.
        /// </summary>
        /// <param name="connectorVisual">The connector visual to render.</param>
        internal static void Render(ConnectorVisual connectorVisual, ShapesCache shapesCache, ThemeColors themeColor)
        {
            // Each visible segment is rendered as its own line shape; hidden segments are never
            // passed to LineVisualRenderer.
            foreach (var visibleSegment in connectorVisual.VisibleSegments)
            {
                LineVisualRenderer.Render(connectorVisual, visibleSegment, shapesCache, themeColor);
            }
        }

        /// <summary>
        /// Updates the line shape to reflect the value of this visual.
        /// </summary>
        /// <param name="lineVisual">The line visual to render.</param>
        internal static void Render(LineVisual lineVisual, ShapesCache shapesCache, ThemeColors themeColors)
        {
            // A line visual that is not visible is skipped entirely, so nothing here hides a shape
            // already drawn for it.
            if (lineVisual.Visibility != Visibility.Visible)
            {
                return;
            }
            LineVisualRenderer.Render(lineVisual, shapesCache, themeColors);
        }
    }
}
