/*
 * Pushes a TextVisual's text, font, paragraph layout, colors, hyperlink, size, rotation and
 * position onto a cached PowerPoint text box. Render fetches the shape and its cached COM text
 * objects from ShapesCache, then calls the Update helpers in turn. Most helpers compare the visual
 * with the settings recorded in ShapeData and touch the COM objects only when they differ. After
 * resizing, Render derives change flags that decide whether the text box is refit and which values
 * the position updates compare against. Hidden visuals only get their visibility set and skip
 * fitting and positioning.
 */
using System;
using DataObjects;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core.Visuals;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;

namespace LORBEREL.Drivers.PptComApi.Renderers
{
    internal class TextVisualRenderer
    {
        public static void Render(
            TextVisual textVisual, ShapesCache shapesCache, ThemeColors themeColors, string themeBodyFont)
        {
            var shapeData = shapesCache.GetTextBox(textVisual.Name, textVisual.Font.FontName);
            var shape = shapeData.Shape;

            var shapeAutoSize = RenderingUtils.GetShapeAutoSize(textVisual);

            // Vertical visuals are turned to 270 degrees here, and the position helpers later
            // offset the box to match that turn.
            UpdateTextRotation(textVisual, shape);

            var shapeTextFrame2 = shapeData.CachedTextFrame2;
            var shapeDataTextRange = shapeData.CachedTextRange;
            var shapeDataFont = shapeData.CachedFont;
            UpdateFont(textVisual, shapeData, shapeDataFont, themeBodyFont);
            UpdateWordWrap(textVisual, shapeData, shapeTextFrame2);

            UpdateTextParagraph(
                shapeData.TextFrame,
                shapeTextFrame2,
                shapeDataTextRange,
                textVisual.HorizontalContentAlignment);

            UpdateText(textVisual, shapeData, shapeDataTextRange);
            UpdateHyperlink(textVisual, shapeData);

            UpdateTextColor(shapeData, textVisual.ForegroundColor, themeColors, shapeDataFont);
            UpdateTextBackgroundColor(shapeData, textVisual, themeColors);

            var visualShapeWidth = textVisual.Size.Width;
            var visualShapeHeight = textVisual.Size.Height;

            // The sizes are passed by ref because horizontal text rounds both values up here, and
            // the rounded numbers feed the size comparison below.
            UpdateSize(shapeData, ref visualShapeWidth, ref visualShapeHeight, textVisual.IsVertical);

            // A hidden visual only has its visibility written; fitting, auto-size and positioning
            // are skipped.
            if (textVisual.Visibility != Visibility.Visible)
            {
                shapeData.Update(s => s.Visible,
                    (s, v) => s.Visible = v,
                    PptUtils.ToMsoTriState(textVisual.Visibility));
                return;
            }

            // The comparison uses the possibly rounded values, so a horizontal width of 120.3 is
            // compared as 121.
            var sizeHasChanged = !visualShapeWidth.Equals(shapeData.Size.Width) ||
                                 !visualShapeHeight.Equals(shapeData.Size.Height);

            var wordWrapHasChanged = textVisual.WrapText != shapeData.TextFrame.WordWrap;
            var fontHasChanged = !shapeData.TextFrame.TextRange.Font.Equals(textVisual.Font);
            var textHasChanged = textVisual.Text != shapeData.TextFrame.TextRange.Text;
            // Any of these four changes triggers a refit. The left position uses only the font and
            // size flags, while the top position uses this combined flag.
            var textFormatChanged = sizeHasChanged || fontHasChanged || textHasChanged || wordWrapHasChanged;

            if (textFormatChanged)
            {
                TextWidthAndHeightUtility.AdjustWidthToFitHeight(
                    shape, shapeTextFrame2, shapeDataTextRange, shapeDataFont, textVisual);
            }

            // AutoSize is applied after the fitting step, and only when it differs from the
            // frame's current value.
            if (shapeTextFrame2.AutoSize != shapeAutoSize)
            {
                shapeTextFrame2.AutoSize = shapeAutoSize;
            }

            UpdateLeftPosition(textVisual, fontHasChanged, sizeHasChanged, shapeData);
            UpdateTopPosition(textVisual, textFormatChanged, shapeData);

            // Visibility is written last, after the shape has its final size and position.
            shapeData.Update(s => s.Visible,
                (s, v) => s.Visible = v,
                PptUtils.ToMsoTriState(textVisual.Visibility));
        }

        private static void UpdateSize(ShapeData shapeData, ref double visualShapeWidth, ref double visualShapeHeight, bool isVertical)
        {
            // Vertical visuals get their exact size. Horizontal ones are rounded up to whole
            // numbers and written through UpdateIfDelta.
            if (isVertical)
            {
                shapeData.Update(b => b.Size.Width, (s, v) => s.Width = (float)v, visualShapeWidth);
                shapeData.Update(b => b.Size.Height, (s, v) => s.Height = (float)v, visualShapeHeight);
                return;
            }

            visualShapeHeight = Math.Ceiling(visualShapeHeight);
            visualShapeWidth = Math.Ceiling(visualShapeWidth);
            shapeData.UpdateIfDelta(b => b.Size.Width, (s, v) => s.Width = (float)v, visualShapeWidth);
            shapeData.UpdateIfDelta(b => b.Size.Height, (s, v) => s.Height = (float)v, visualShapeHeight);
        }
        
        private static void UpdateTopPosition(TextVisual textVisual, bool textFormatChanged, ShapeData shapeData)
        {
            var top = textVisual.Position.Y;

            if (textVisual.IsVertical)
            {
                // Vertical text is rotated 270 degrees about its center, so the unrotated top is
                // shifted to make the rotated bounds start at Position.Y. For width 100 and height
                // 20, diff is 10 - 50 = -40, so top becomes Y + 40.
                var diff = (textVisual.Size.Height / 2) - (textVisual.Size.Width / 2);
                top -= (double)diff;
            }

            // After a format change, the selector reads the live Shape.Top; otherwise it reads the
            // cached Position.Y.
            if (textFormatChanged)
            {
                shapeData.Update(b => b.Shape.Top, (s, v) => s.Top = (float)v, top);
            }
            else
            {
                shapeData.Update(b => b.Position.Y, (s, v) => s.Top = (float)v, top);
            }
        }

        private static void UpdateLeftPosition(
            TextVisual textVisual, bool fontHasChanged, bool sizeHasChanged, ShapeData shapeData)
        {
            var left = textVisual.Position.X;

            if (textVisual.IsVertical)
            {
                // This mirrors the top offset: for width 100 and height 20, diff is 50 - 10 = 40,
                // so left becomes X - 40 and the rotated bounds start at Position.X.
                var diff = (textVisual.Size.Width / 2) - (textVisual.Size.Height / 2);
                left -= (double)diff;
            }

            // Only font and size changes switch the selector to the live Shape.Left; text or
            // word-wrap changes keep the cached Position.X.
            if (!fontHasChanged && !sizeHasChanged)
            {
                shapeData.Update(b => b.Position.X, (s, v) => s.Left = (float)v, left);
            }
            else
            {
                shapeData.Update(b => b.Shape.Left, (s, v) => s.Left = (float)v, left);
            }
        }

        private static void UpdateTextRotation(TextVisual textVisual, Shape shape)
        {
            // The current rotation is read once and handed over with the target, which is 270
            // degrees for vertical visuals and 0 otherwise.
            var shapeRotation = shape.Rotation;
            
            if (textVisual.IsVertical)
            {
                RenderingAdjustments.UpdateRotation(
                    shape, shapeRotation, ShapeRotationValues.Rotation270Degrees);
                return;
            }

            RenderingAdjustments.UpdateRotation(shape, shapeRotation, 0);
        }

        private static void UpdateHyperlink(TextVisual textVisual, ShapeData shapeData)
        {
            // Nothing is written when the visual has no hyperlink. A null Address or SubAddress on
            // the visual leaves that part of the shape's hyperlink as it is; otherwise each part
            // is written only when it differs from the recorded one.
            if (textVisual.Hyperlink != null)
            {
                var shouldUpdateHyperlinkAddress = textVisual.Hyperlink.Address != null &&
                                                   !shapeData.Hyperlink.Address.Equals(textVisual.Hyperlink.Address);

                var shouldUpdateHyperlinkSubAddress = textVisual.Hyperlink.SubAddress != null &&
                                                      !shapeData.Hyperlink.SubAddress.Equals(
                                                          textVisual.Hyperlink.SubAddress);

                if (shouldUpdateHyperlinkSubAddress || shouldUpdateHyperlinkAddress)
                {
                    // The hyperlink sits on the click action of the text range, so it is reached
                    // through TextFrame, TextRange and ActionSettings.
                    shapeData.Shape.TextFrame.Use(textFrame =>
                    {
                        textFrame.TextRange.Use(textRange =>
                        {
                            textRange.ActionSettings[PpMouseActivation.ppMouseClick].Use(actionSetting =>
                            {
                                actionSetting.Hyperlink.Use(hyperlink =>
                                {
                                    if (shouldUpdateHyperlinkAddress)
                                    {
                                        hyperlink.Address = textVisual.Hyperlink.Address;
                                    }

                                    if (shouldUpdateHyperlinkSubAddress)
                                    {
                                        hyperlink.SubAddress = textVisual.Hyperlink.SubAddress;
                                    }
                                });
                            });
                        });
                    });
                }
            }
        }

        private static void UpdateTextColor(ShapeData shapeData, Color color, ThemeColors themeColors,
            NetOffice.OfficeApi.Font2 font)
        {
            // The color is mapped to a theme color index, and the write is skipped only when both
            // the recorded theme index and the recorded color already match.
            var themeColorIndex = themeColors.GetThemeColorIndex((System.Drawing.Color)color);
            var differentThemeColorIndex = !shapeData.TextFrame.TextRange.ThemeColor.Equals(themeColorIndex);
            var differentColor = !shapeData.TextFrame.TextRange.TextColor.Equals(color);
            if (!differentColor && !differentThemeColorIndex)
            {
                return;
            }

            font.Fill.Use(fill =>
            {
                fill.ForeColor.Use(foreColor =>
                {
                    // A color with no theme match is written as an OLE RGB value; a matching one
                    // is written as its theme color index.
                    if (themeColorIndex == MsoThemeColorIndex.msoNotThemeColor)
                    {
                        foreColor.RGB = System.Drawing.ColorTranslator.ToOle((System.Drawing.Color)color);
                        return;
                    }

                    foreColor.ObjectThemeColor = themeColorIndex;
                });
            });
        }

        private static void UpdateTextBackgroundColor(
            ShapeData shapeData, TextVisual textVisual, ThemeColors themeColors)
        {
            // When both the recorded and the requested fill are None, there is nothing to change.
            if (shapeData.BackgroundSettings.FillType == FillType.None
                && textVisual.BackgroundFill == FillType.None)
            {
                return;
            }

            // Requesting no background hides the cached fill instead of deleting it.
            if (textVisual.BackgroundFill == FillType.None)
            {
                shapeData.CachedFill.Visible = MsoTriState.msoFalse;
                return;
            }

            var foreColor = RenderingUtils.TransformLORBERELColorToDrawingColor(
                (Color)(SolidColorBrush)textVisual.Background);
            var foreColorThemeIndex = themeColors.GetThemeColorIndex(foreColor);
            // A Solid request always goes through to UpdateShapeSolidColorBackground. Other fill
            // types go through only when the color or its theme index differs from the recorded
            // settings.
            var fillIsAddedLater = textVisual.BackgroundFill == FillType.Solid;
            var settingsChanged = !shapeData.BackgroundSettings.Color.Equals((Color)foreColor);
            var settingsThemeChanged = !shapeData.BackgroundSettings.ThemeColor.Equals(foreColorThemeIndex);
            if (!fillIsAddedLater && !settingsChanged && !settingsThemeChanged)
            {
                return;
            }

            var shapeFill = shapeData.CachedFill;
            RenderingUtils.UpdateShapeSolidColorBackground(textVisual, themeColors, shapeData, shapeFill);
        }

        private static void UpdateFont(TextVisual textVisual, ShapeData shapeData, NetOffice.OfficeApi.Font2 cachedFont,
            string themeBodyFont)
        {
            // When the recorded range has several runs, every font property is rewritten, so mixed
            // formatting in the box becomes uniform. Otherwise each property is written only if it
            // differs.
            var performFontUpdate = shapeData.TextFrame.TextRange.HasMultipleRuns;

            var cachedFontSettings = shapeData.TextFrame.TextRange.Font;
            var hasFamilyNameUpdate = performFontUpdate || cachedFontSettings.FontName != textVisual.FontFamily;
            var hasSizeUpdate = performFontUpdate || cachedFontSettings.FontSize != textVisual.FontSize;
            var hasStyleBoldUpdate = performFontUpdate || cachedFontSettings.IsBold != textVisual.IsBold;
            var hasStyleItalicUpdate = performFontUpdate || cachedFontSettings.IsItalic != textVisual.IsItalic;
            var hasStyleUnderlineUpdate =
                performFontUpdate || cachedFontSettings.IsUnderlined != textVisual.IsUnderlined;

            var anyUpdate = hasFamilyNameUpdate ||
                            hasSizeUpdate ||
                            hasStyleBoldUpdate ||
                            hasStyleItalicUpdate ||
                            hasStyleUnderlineUpdate;

            if (anyUpdate == false)
            {
                return;
            }

            if (hasFamilyNameUpdate)
            {
                cachedFont.Name = textVisual.FontFamily;
            }

            if (hasSizeUpdate)
            {
                cachedFont.Size = (float)textVisual.FontSize;
            }

            if (hasStyleBoldUpdate)
            {
                cachedFont.Bold = textVisual.IsBold.ToMsoTriState();
            }

            if (hasStyleItalicUpdate)
            {
                cachedFont.Italic = textVisual.IsItalic.ToMsoTriState();
            }

            if (hasStyleUnderlineUpdate)
            {
                cachedFont.UnderlineStyle = textVisual.IsUnderlined.ToUnderlineStyle();
            }
        }

        private static void UpdateWordWrap(TextVisual visual, ShapeData shapeData, TextFrame2 textFrame2)
        {
            // Wrapping is on only when the visual asks for it and its AutoSizeText is not
            // TextResizesInsideShape; a WrapText of false always gives no wrap.
            var shouldWordWrap = false;
            if (visual.WrapText)
            {
                shouldWordWrap = visual.AutoSizeText != TextAutoSize.TextResizesInsideShape;
            }

            if (shouldWordWrap == shapeData.TextFrame.WordWrap)
            {
                return;
            }

            textFrame2.WordWrap = shouldWordWrap.ToMsoTriState();
        }
        
        private static void UpdateText(TextVisual visual, ShapeData shapeData, NetOffice.OfficeApi.TextRange2 textRange2)
        {
            // Null text is treated as an empty string, so a null visual text empties a box that
            // holds text.
            var text = visual.Text ?? string.Empty;
            if (text == shapeData.TextFrame.TextRange.Text)
            {
                return;
            }

            textRange2.Text = text;
        }

        private static void UpdateTextParagraph(
            TextFrameSettings shapeDataTextFrame,
            TextFrame2 textFrame,
            NetOffice.OfficeApi.TextRange2 cachedTextRange,
            HorizontalAlignment horizontalAlignment)
        {
            // Each paragraph setting is normalized to no bullets, no horizontal anchor, a middle
            // vertical anchor, the visual's alignment, and zero indents and spacing. Each one is
            // written only when the recorded value differs.
            cachedTextRange.ParagraphFormat.Use(paragraphFormat =>
            {
                var paragraphSettings = shapeDataTextFrame.TextRange.ParagraphFormat;
                if (paragraphSettings.BulletType != MsoBulletType.msoBulletNone)
                {
                    paragraphFormat.Bullet.Use(bullet => bullet.Type = MsoBulletType.msoBulletNone);
                }

                if (shapeDataTextFrame.HorizontalAnchor != MsoHorizontalAnchor.msoAnchorNone)
                {
                    textFrame.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
                }

                if (shapeDataTextFrame.VerticalAnchor != MsoVerticalAnchor.msoAnchorMiddle)
                {
                    textFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                }

                // The recorded alignment is kept as a HorizontalAlignment and is converted to the
                // PowerPoint paragraph alignment only for the write.
                if (paragraphSettings.Alignment != horizontalAlignment)
                {
                    paragraphFormat.Alignment = PptUtils.ToMsoParagraphAlignment(horizontalAlignment);
                }

                if (!paragraphSettings.FirstLineIndent.Equals(0f))
                {
                    paragraphFormat.FirstLineIndent = 0;
                }

                if (!paragraphSettings.LeftIndent.Equals(0f))
                {
                    paragraphFormat.LeftIndent = 0;
                }

                if (!paragraphSettings.SpaceBefore.Equals(0f))
                {
                    paragraphFormat.SpaceBefore = 0;
                }

                if (!paragraphSettings.SpaceAfter.Equals(0f))
                {
                    paragraphFormat.SpaceAfter = 0;
                }
            });
        }
    }
} 
