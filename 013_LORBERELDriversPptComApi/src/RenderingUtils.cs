/*
 * Static helpers that build PowerPoint shapes from LORBEREL visuals (text, autoshapes, lines,
 * connectors) through the NetOffice COM wrappers, and then style them. A Create method adds the
 * shape to the slide's Shapes collection, names it and tags it with MarkAsBrabetroShape. A
 * matching Adjust method then applies visibility, size, fill, border, 3D effect, text and
 * position. Step order matters in several places: flagpole positions are computed from the size
 * already set, and 3D timeband effects replace a fill set just before them. Colors become theme
 * references when PptThemeUtils finds a matching theme color, and RGB otherwise. The enum-mapping
 * extension methods throw a plain Exception for values they do not list.
 */
using System;
using System.Linq;
using System.Reflection;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core;
using LORBEREL.Core.Visuals;
using MelneRia;
using Color = LORBEREL.Common.Dom.Color;
using ConnectorThickness = LORBEREL.Common.Dom.ConnectorThickness;
using FillFormat = NetOffice.PowerPointApi.FillFormat;
using Point = LORBEREL.Core.Point;
using Shape = NetOffice.PowerPointApi.Shape;
using TextFrame2 = NetOffice.PowerPointApi.TextFrame2;
using VisualShapeType = LORBEREL.Common.VisualShapeType;

namespace LORBEREL.Drivers.PptComApi
{
    public static class RenderingUtils
    {
        /// <summary>
        /// Adds a horizontal textbox at the visual's position and size. The width is rounded up
        /// with Math.Ceiling, so 100.2 becomes 101 and the text is not squeezed by a fractional
        /// loss; the height is passed unrounded.
        /// </summary>
        public static Shape CreateTextBox(Slide slide, TextVisual textVisual)
        {
            var textBox = slide.Shapes.AddTextbox(
                MsoTextOrientation.msoTextOrientationHorizontal,
                (float) textVisual.Position.X,
                (float) textVisual.Position.Y,
                (float) Math.Ceiling(textVisual.Size.Width),
                (float) textVisual.Size.Height);

            textBox.Name = textVisual.Name;
            // The box starts with all four legacy TextFrame margins at zero.
            // AdjustTextBoxProperties later sets the TextFrame2 margins from the visual's Padding.
            textBox.TextFrame.Use(tf =>
            {
                tf.MarginBottom = 0;
                tf.MarginLeft = 0;
                tf.MarginRight = 0;
                tf.MarginTop = 0;
            });
            textBox.MarkAsBrabetroShape();
            return textBox;
        }

        /// <summary>
        /// ToPptShapeByLorberelShapeType throws for unmapped types before AddShape runs, so an
        /// unsupported type leaves nothing on the slide.
        /// </summary>
        public static Shape CreatePptShape(Slide slide, ShapeVisual shapeVisual)
        {
            var msoAutoShapeType = ToPptShapeByLorberelShapeType(shapeVisual.ShapeType);

            var shape = slide.Shapes.AddShape(
                msoAutoShapeType,
                (float) shapeVisual.Position.X,
                (float) shapeVisual.Position.Y,
                (float) shapeVisual.Size.Width,
                (float) shapeVisual.Size.Height);

            // Flagpoles are drawn rotated by 270 or 90 degrees. This is why SetPptShapeSize swaps
            // width and height for them and AdjustPptShapePosition offsets their Top and Left.
            if (shapeVisual.ShapeType == VisualShapeType.RightFlagpole)
            {
                shape.Rotation = 270f;
            }
            if (shapeVisual.ShapeType == VisualShapeType.LeftFlagpole)
            {
                shape.Rotation = 90f;
            }
            // A RightFlag is flipped vertically here and then goes through FlipShape. With a
            // FlipVertical transform it is flipped a second time and ends up in its unflipped
            // orientation.
            if (shapeVisual.ShapeType == VisualShapeType.RightFlag)
            {
                shape.Flip(MsoFlipCmd.msoFlipVertical);
            }

            FlipShape(shape, shapeVisual.Transform);

            shape.Name = shapeVisual.Name;
            shape.MarkAsBrabetroShape();

            // Shape-type specific adjustment handles are applied last, after rotation, flip and
            // naming.
            RenderingAdjustments.SetAdjustments(shape, shapeVisual.ShapeType);
            return shape;
        }

        /// <summary>
        /// Applies padding, font, text color, the optional solid background and the text layout,
        /// then position and visibility. Position comes after SetTextProperties, which resizes the
        /// shape while fitting the text. When BackgroundFill is not Solid, the fill keeps whatever
        /// the textbox already had.
        /// </summary>
        public static void AdjustTextBoxProperties(Slide slide, Shape shape, TextVisual textVisual)
        {
            SetShapePadding(shape, textVisual);
            SetShapeFont(shape, textVisual);
            SetShapeTextColor(slide, shape, textVisual.ForegroundColor);
            if (textVisual.BackgroundFill == FillType.Solid)
            {
                SetShapeBackgroundColor(slide, shape, textVisual.Background);
            }
            SetTextProperties(shape, textVisual);
            AdjustPptTextPosition(shape, textVisual.Position);
            shape.Visible = PptUtils.ToMsoTriState(textVisual.Visibility);
        }

        /// <summary>
        /// Writes Top and Left directly, with no rotation correction. AdjustPptLineProperties
        /// reuses it for LineVisual positions.
        /// </summary>
        public static void AdjustPptTextPosition(Shape shape, Point position)
        {
            shape.Top = (float) position.Y;
            shape.Left = (float) position.X;
        }

        /// <summary>
        /// Only the two flagpole types need rotation-aware placement. Every other type takes the
        /// position as the unrotated top-left corner.
        /// </summary>
        public static void AdjustPptShapePosition(Shape shape, Point position, VisualShapeType shapeType)
        {
            switch (shapeType)
            {
                case VisualShapeType.RightFlagpole:
                    AdjustPptShapePositionForRightFlags(shape, position);
                    break;
                case VisualShapeType.LeftFlagpole:
                    AdjustPptShapePositionForLeftFlags(shape, position);
                    break;
                default:
                    shape.Top = (float) position.Y;
                    shape.Left = (float) position.X;
                    break;
            }
        }

        /// <summary>
        /// PowerPoint keeps Top and Left on the unrotated frame, and a 90 or 270 degree turn keeps
        /// the center while swapping the visible width and height. Shifting Top by (Width−Height)/2
        /// and Left by (Height−Width)/2 puts the visible corner at the position. Example: Width 40,
        /// Height 10 gives Top=Y+15 and Left=X−15, so the center is (X+5, Y+20) and the rotated
        /// 10×40 box starts exactly at (X, Y).
        /// </summary>
        public static void AdjustPptShapePositionForRightFlags(Shape shape, Point position)
        {
            var w = shape.Width / 2 - shape.Height / 2;
            var h = shape.Height / 2 - shape.Width / 2;
            shape.Top = (float) position.Y + w;
            shape.Left = (float) position.X + h;
        }

        /// <summary>
        /// Same centering computation as the right-flag version. It applies equally to a 90 degree
        /// turn, because the visible box is swapped the same way.
        /// </summary>
        public static void AdjustPptShapePositionForLeftFlags(Shape shape, Point position)
        {
            var w = shape.Width / 2 - shape.Height / 2;
            var h = shape.Height / 2 - shape.Width / 2;
            shape.Top = (float) position.Y + w;
            shape.Left = (float) position.X + h;
        }


        /// <summary>
        /// needTranslate swaps the dimensions for rotated flagpoles and rounds both up; a size of
        /// 40.3×10 becomes Width 11, Height 41. Without it only the width is rounded up and the
        /// height is kept exact.
        /// </summary>
        public static void SetPptShapeSize(Shape shape, Size size, bool needTranslate = false)
        {
            if (needTranslate)
            {
                shape.Width = (float) Math.Ceiling(size.Height);
                shape.Height = (float) Math.Ceiling(size.Width);
            }
            else
            {
                shape.Width = (float) Math.Ceiling(size.Width);
                shape.Height = (float) size.Height;
            }
        }

        /// <summary>
        /// A hidden shape only gets Visible=false and returns early, so its size, fill, border and
        /// position stay as they were.
        /// </summary>
        public static void AdjustPptShapeProperties(Slide slide, Shape shape, ShapeVisual shapeVisual)
        {
            if (shapeVisual.Visibility != Common.Visibility.Show)
            {
                shape.Visible = MsoTriState.msoFalse;
                return;
            }
            shape.Visible = MsoTriState.msoTrue;
            // The size must be set before AdjustPptShapePosition, because the flagpole offsets
            // read the shape's current Width and Height.
            SetPptShapeSize(shape, shapeVisual.Size, IsFlagShapeType(shapeVisual));
            // This turns the outline off. SetShapeBorder further down switches it back on when a
            // border with nonzero weight is given.
            SetShapeGeneralSettings(shape, shapeVisual);
            SetShapeBackgroundColor(slide, shape, shapeVisual.Background);
            // The 3D effect runs after the background fill because timeband types replace that
            // fill with a gradient. The cast requires Background to be a SolidColorBrush, and
            // Set3DEffect throws for shape types it does not list.
            if (shapeVisual.ThreeDEffect == ThreeDEffects.ThreeD)
            {
                Set3DEffect(shape, shapeVisual, shapeVisual.ShapeType, (Color) (SolidColorBrush) shapeVisual.Background);
            }
            if (shapeVisual.BorderStyle != null)
            {
                SetShapeBorder(slide, shape, shapeVisual.BorderStyle);
            }
            AdjustPptShapePosition(shape, shapeVisual.Position, shapeVisual.ShapeType);
        }

        private static bool IsFlagShapeType(ShapeVisual shapeVisual)
        {
            return shapeVisual.ShapeType == VisualShapeType.RightFlagpole || shapeVisual.ShapeType == VisualShapeType.LeftFlagpole;
        }

        /// <summary>
        /// A visible line is only moved to lineVisual.Position; its size and style are not touched
        /// here.
        /// </summary>
        public static void AdjustPptLineProperties(Slide slide, Shape shape, LineVisual lineVisual)
        {
            if (lineVisual.Visibility != Common.Visibility.Show)
            {
                shape.Visible = MsoTriState.msoFalse;
                return;
            }
            AdjustPptTextPosition(shape, lineVisual.Position);
        }

        /// <summary>
        /// Draws the segment from Point1 to Point2 and names the shape after the segment.
        /// </summary>
        public static Shape CreateLine(Slide slide, Segment segment)
        {
            var shape = CreateLine(slide, segment.Point1, segment.Point2);
            shape.Name = segment.Name;
            return shape;
        }

        /// <summary>
        /// Draws from StartPoint to EndPoint and names the shape after the LineVisual.
        /// </summary>
        public static Shape CreateLine(Slide slide, LineVisual line)
        {
            var shape = CreateLine(slide, line.StartPoint, line.EndPoint);
            shape.Name = line.Name;
            return shape;
        }
        
        /// <summary>
        /// Draws a line between the two points with no arrowheads, a visible stroke and no shadow.
        /// Callers style it further with AdjustPptLineProperties.
        /// </summary>
        public static Shape CreateLine(Slide slide, Point startPoint, Point endPoint)
        {
            var newLine = slide.Shapes.AddLine((float) startPoint.X,(float)  startPoint.Y ,(float)  endPoint.X, (float) endPoint.Y);
            newLine.MarkAsBrabetroShape();
            newLine.Line.Use(_=>
            {
                _.BeginArrowheadStyle = MsoArrowheadStyle.msoArrowheadNone;
                _.EndArrowheadStyle = MsoArrowheadStyle.msoArrowheadNone;
                _.Visible = MsoTriState.msoTrue;
            });
            newLine.Shadow.Use(_=> _.Visible = MsoTriState.msoFalse);

            return newLine;
        }

        /// <summary>
        /// The connector is hidden when its LineWeight equals the numeric value of
        /// ConnectorThickness.NoLine. The early return reads that result back from shape.Visible.
        /// </summary>
        public static void AdjustPptLineProperties(Slide slide,Shape shape, ConnectorVisual connectorVisual, Segment segment)
        {
            shape.Visible = connectorVisual.LineWeight != ExtensionMethods.ConnectorThicknessToValue(ConnectorThickness.NoLine) ? MsoTriState.msoTrue : MsoTriState.msoFalse;

            if (shape.Visible == MsoTriState.msoFalse)
                return;

            AdjustPptLinePosition(slide,shape,segment);
         
            // The cast requires the connector's Background to be a SolidColorBrush.
            SetShapeLineColor(slide, shape, (Color) (SolidColorBrush) connectorVisual.Background);
            shape.Line.Use(_ =>
            {
                _.Weight = Utils.TransformPixelsToPoints(connectorVisual.LineWeight);
                // Vertical segments always get the system dash. Every other segment uses the
                // connector's own line type.
                _.DashStyle = segment.LineType == LineType.Vertical
                    ? MsoLineDashStyle.msoLineSysDash
                    : connectorVisual.LineType.AsPPTLineType();
            });
            // Sending the line to the back keeps connector segments behind the shapes they join.
            shape.ZOrder(MsoZOrderCmd.msoSendToBack);
        }

        /// <summary>
        /// Top and Left come from the smaller coordinates of the two points. Height and width are
        /// only written when the span exceeds 1. Example: (10,50) to (110,50) gives Top 50, Left 10
        /// and Width 100, and the near-zero height is left as it was.
        /// </summary>
        public static void AdjustPptLinePosition(Slide slide, Shape shape, Segment segment)
        {
            shape.Top = (float) Math.Min(segment.Point1.Y, segment.Point2.Y);
            shape.Left = (float) Math.Min(segment.Point1.X, segment.Point2.X);

            var height = (float) Math.Abs(segment.Point2.Y - segment.Point1.Y);

            if (height > 1)
            {
                shape.Height = height;
            }

            var width = (float) Math.Abs(segment.Point2.X - segment.Point1.X);

            if (width > 1)
            {
                shape.Width = width;
            }
        }

        /// <summary>
        /// Creates an elbow connector at the fixed coordinates (20,20) to (100,40); nothing in this
        /// method moves or attaches it.
        /// </summary>
        public static Shape CreateElbowConnector(Slide slide)
        {
            var shape = slide.Shapes.AddConnector(MsoConnectorType.msoConnectorElbow, 20, 20, 100, 40);
            shape.MarkAsBrabetroShape();
            return shape;
        }

        /// <summary>
        /// Creates a straight connector at the fixed coordinates (100,50) to (150,150); nothing in
        /// this method moves or attaches it.
        /// </summary>
        public static Shape CreateStraightConnector(Slide slide)
        {
            var shape = slide.Shapes.AddConnector(MsoConnectorType.msoConnectorStraight, 100, 50, 150, 150);
            shape.MarkAsBrabetroShape();
            return shape;
        }

        /// <summary>
        /// Unlike the other connector helpers, the curve takes its end points from the caller.
        /// </summary>
        public static Shape CreateCurveConnector(Slide slide, float x1, float y1, float x2, float y2)
        {
            var shape = slide.Shapes.AddConnector(MsoConnectorType.msoConnectorCurve, x1, y1, x2, y2);
            shape.MarkAsBrabetroShape();
            return shape;
        }

        /// <summary>
        /// Copies the visual's four Padding values into the TextFrame2 margins, converting each to
        /// float. It accepts any Visual, not only text.
        /// </summary>
        public static void SetShapePadding(Shape shape, Visual textVisual)
        {
            shape.TextFrame2.MarginBottom = (float) textVisual.Padding.Bottom;
            shape.TextFrame2.MarginLeft = (float) textVisual.Padding.Left;
            shape.TextFrame2.MarginRight = (float) textVisual.Padding.Right;
            shape.TextFrame2.MarginTop = (float) textVisual.Padding.Top;
        }

        /// <summary>
        /// Text is laid out under msoAutoSizeShapeToFitText so the spacing search can measure it.
        /// The mode chosen by GetShapeAutoSize is only applied at the end of the lambda.
        /// </summary>
        public static void SetTextProperties(Shape shape, TextVisual textVisual)
        {
            var autoSize = GetShapeAutoSize(textVisual);
            shape.TextFrame2.Use(textFrame2 =>
            {
                textFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
                // WrapText=false always disables wrapping. WrapText=true wraps unless the final
                // mode is msoAutoSizeTextToFitShape, in which case wrapping stays off.
                textFrame2.WordWrap = textVisual.WrapText
                    ? autoSize == MsoAutoSize.msoAutoSizeTextToFitShape ? MsoTriState.msoFalse : MsoTriState.msoTrue
                    : MsoTriState.msoFalse;
                textFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
                textFrame2.TextRange.Use(textRange =>
                {
                    // Bullets, indents and paragraph spacing are cleared so the measured text
                    // bounds contain only the text itself.
                    textRange.ParagraphFormat.Use(paragraphFormat =>
                    {
                        paragraphFormat.Bullet.Use(bullet => bullet.Type = MsoBulletType.msoBulletNone);
                        paragraphFormat.Alignment = PptUtils.ToMsoParagraphAlignment(textVisual.HorizontalContentAlignment);
                        paragraphFormat.FirstLineIndent = 0;
                        paragraphFormat.LeftIndent = 0;
                        paragraphFormat.SpaceBefore = 0;
                        paragraphFormat.SpaceAfter = 0;
                    });
                    // The text is assigned after the paragraph format has been set on the range.
                    textRange.Text = textVisual.Text;
                });
                if (textVisual.Hyperlink != null)
                {
                    // The hyperlink is attached through the legacy TextFrame's click
                    // ActionSettings, and covers the whole text range.
                    shape.TextFrame.Use(textFrame =>
                    {
                        textFrame.TextRange.Use(
                            tr => tr.ActionSettings[PpMouseActivation.ppMouseClick].Use(
                                actionSetting => actionSetting.Hyperlink.Use(hyperlink =>
                                {
                                    hyperlink.Address = textVisual.Hyperlink.Address;
                                    hyperlink.SubAddress = textVisual.Hyperlink.SubAddress;
                                })));
                    });
                }
                shape.TextFrame.Use(tf => tf.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle);
                // Resets the frame to the visual's size, since shape-to-fit autosizing may already
                // have changed it after the text was assigned.
                SetPptShapeSize(shape, textVisual.Size);
                // The spacing search only runs for visible text and when the final mode is not
                // text-to-fit-shape.
                if (textVisual.Visibility == Common.Visibility.Show && autoSize != MsoAutoSize.msoAutoSizeTextToFitShape)
                {
                    textFrame2.TextRange.Use(adjustTextRange =>
                    adjustTextRange.Font.Use(adjustFont =>
                        AdjustWidthToFitHeight(shape, textFrame2, adjustTextRange, adjustFont, textVisual)));
                }
                // The final autosize mode is set only after all measuring is done, so it does not
                // affect the bounds read during the search.
                textFrame2.AutoSize = autoSize;
            });
        }


        /// <summary>
        /// WordWrapPlusAdjustSpacingToFitShape maps to msoAutoSizeShapeToFitText, and
        /// WordWrapPlusAdjustWidthToFitText maps to msoAutoSizeTextToFitShape.
        /// WordWrapPlusAdjustShapeToFitText and any other value map to msoAutoSizeNone.
        /// </summary>
        public static MsoAutoSize GetShapeAutoSize(TextVisual textVisual)
        {
            switch (textVisual.AutoSizeText)
            {
                case TextAutoSize.WordWrapPlusAdjustSpacingToFitShape:
                    return MsoAutoSize.msoAutoSizeShapeToFitText;
                case TextAutoSize.WordWrapPlusAdjustWidthToFitText:
                    return MsoAutoSize.msoAutoSizeTextToFitShape;
                case TextAutoSize.WordWrapPlusAdjustShapeToFitText:
                default:
                    return MsoAutoSize.msoAutoSizeNone;
            }
        }

        /// <summary>
        /// Looks for the largest character spacing at or below 0 that makes the text fit the
        /// visual's box. When the text already fits, the spacing stays 0. Otherwise a coarse pass
        /// subtracts 0.1 at a time until the text fits or the spacing passes −2. A fine pass then
        /// restarts one coarse step higher and subtracts 0.02 at most 6 times.
        /// </summary>
        internal static void AdjustWidthToFitHeight(Shape shape, TextFrame2 textFrame2, TextRange2 textRange2, Font2 font, TextVisual textVisual)
        {
            // To don't put the text hadcoded, the content is placed on the shape
            // then try to figure out how much spacing it needs in order to fit the shape height (LORBEREL Visual Height).
            var spacingStep = 0.1f;
            // Six fine steps of 0.02 cover 0.12, slightly more than one coarse step. Example: a
            // fit found at −0.3 restarts the fine pass at −0.2, and it can reach −0.32.
            var onePercentInPptSpacing = 0.02f;

            // Restart the tools
            font.Spacing = 0;
            // Spacing 0 and shape-to-fit autosizing give a clean baseline, so BoundWidth and
            // BoundHeight reflect the text at normal spacing.
            textFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;

            // Get the size of the text and check if it is overlapping height or width.
            var lastBoundWidth = textRange2.BoundWidth;
            var currentSpacing = font.Spacing;
            var lastValidSpacing =  currentSpacing;
          

            if (IsShapeSizeIncompatible(textRange2, textVisual))
            {
                // Go smaller
                while (IsShapeSizeIncompatible(textRange2, textVisual) && currentSpacing > -2)
                {
                    currentSpacing -= spacingStep;
                    font.Spacing = currentSpacing;

                    // lastValidSpacing only moves when BoundWidth actually changed, checked with
                    // SafeEquals at precision 3. Spacing steps that leave the rendered width
                    // unchanged are therefore not kept.
                    if (!lastBoundWidth.SafeEquals(textRange2.BoundWidth, 3))
                    {
                        lastValidSpacing = currentSpacing;
                        lastBoundWidth = textRange2.BoundWidth;
                    }
                }

                // The fine pass only runs when the coarse pass ended with a fit and some
                // width-changing spacing below zero was found. If −2 is reached without a fit, the
                // last width-changing value is applied as it is.
                if (!IsShapeSizeIncompatible(textRange2, textVisual) && lastValidSpacing < 0)
                {
                    // Back one step, then go smaller in finer steps until the text fits or the width stops changing
                    var spacingValue = lastValidSpacing + spacingStep;
                    font.Spacing = spacingValue;
                    currentSpacing = spacingValue;
                    lastBoundWidth = textRange2.BoundWidth;

                    var iteration = 6;
                    while (IsShapeSizeIncompatible(textRange2, textVisual) && iteration > 0)
                    {
                        currentSpacing -= onePercentInPptSpacing;
                        iteration -= 1;
                        font.Spacing = currentSpacing;

                        if (!lastBoundWidth.SafeEquals(textRange2.BoundWidth, 3))
                        {
                            lastValidSpacing = currentSpacing;
                            lastBoundWidth = textRange2.BoundWidth;
                        }
                    }
                }
            }

            // Example: a coarse fit at −0.3 and a fine fit at −0.26 with a changed width end with
            // spacing −0.26. If no fine step changed the width, the coarse −0.3 is kept.
            font.Spacing = lastValidSpacing;
            // Restores the visual's height, which shape-to-fit autosizing may have changed while
            // measuring.
            shape.Height = (float) textVisual.Size.Height;
        }

        /// <summary>
        /// Text counts as overflowing when its width exceeds the visual's width by more than 2, or
        /// its height exceeds the visual's height by more than half the font size. Example: width
        /// 100 accepts a BoundWidth of 101.5 but not 103, and height 20 at font 12 accepts 25.9 but
        /// not 26.5.
        /// </summary>
        private static bool IsShapeSizeIncompatible(TextRange2 textRange2, TextVisual textVisual)
        {
            return textRange2.BoundWidth - 2 > textVisual.Size.Width || textRange2.BoundHeight - textVisual.Size.Height > textVisual.FontSize / 2d;
        }


        /// <summary>
        /// Resets every autoshape to a visible fill, no shadow and no outline. The border, 3D and
        /// shadow steps that follow in AdjustPptShapeProperties start from this state.
        /// </summary>
        public static void SetShapeGeneralSettings(Shape shape, Visual visual)
        {
            shape.Fill.Use(fill => fill.Visible = MsoTriState.msoTrue);
            shape.Shadow.Use(shadow => shadow.Visible = MsoTriState.msoFalse);
            shape.Line.Use(line => line.Visible = MsoTriState.msoFalse);
        }

        /// <summary>
        /// Sets font name, size, bold, italic and underline on the whole TextFrame2 text range from
        /// the visual's flags.
        /// </summary>
        public static void SetShapeFont(Shape shape, TextVisual textVisual)
        {
            shape.TextFrame2.Use(textFrame2 =>
                textFrame2.TextRange.Use(textRange =>
                    textRange.Font.Use(shapeFont =>
                    {
                        shapeFont.Name = textVisual.FontFamily;
                        shapeFont.Size = (float) textVisual.FontSize;
                        shapeFont.Bold = PptUtils.BoolToMsoTriState(textVisual.IsBold);
                        shapeFont.Italic = PptUtils.BoolToMsoTriState(textVisual.IsItalic);
                        shapeFont.UnderlineStyle = PptUtils.BoolToUnderline(textVisual.IsUnderlined);
                    })));
        }

        /// <summary>
        /// The slide theme is searched for the color's ARGB value. Both the drawing color and the
        /// theme index, which may be msoNotThemeColor, go to SetTextColor.
        /// </summary>
        public static void SetShapeTextColor(Slide slide, Shape shape, Color color)
        {
            var drawingColor = (System.Drawing.Color) color;
            var themeColorIndex = PptThemeUtils.GetObjectThemeColorIndex(slide, drawingColor.ToArgb());
            shape.SetTextColor(drawingColor, themeColorIndex);
        }
        /// <summary>
        /// Makes the fill solid and uses a theme color reference when the slide theme has a
        /// matching color, otherwise the OLE RGB value. Transparency is stored as a percentage, so
        /// 25 becomes 0.25.
        /// </summary>
        public static void SetShapeBackgroundColor(Slide slide, Shape shape, Color color)
        {
            var drawingColor = (System.Drawing.Color)color;
            shape.Fill.Use(fill =>
            {
                fill.Solid();
                var themeColorIndex = PptThemeUtils.GetObjectThemeColorIndex(slide, drawingColor.ToArgb());
                fill.ForeColor.Use(foreColor => { if (themeColorIndex != MsoThemeColorIndex.msoNotThemeColor) { foreColor.ObjectThemeColor = themeColorIndex; } else { foreColor.RGB = System.Drawing.ColorTranslator.ToOle(drawingColor); } });
                fill.Transparency = color.Transparency / 100f;
            });
        }
        
        /// <summary>
        /// Only SolidColorBrush and GradientColorBrush are handled; any other brush leaves the fill
        /// untouched. The solid branch repeats the Color overload.
        /// </summary>
        public static void SetShapeBackgroundColor(Slide slide, Shape shape, Brush brush)
        {
            if (brush is SolidColorBrush solidBrush)
            {
                var color = (Color)solidBrush;
                var drawingColor = (System.Drawing.Color)color;

                shape.Fill.Use(fill =>
                {
                    fill.Solid();
                    var themeColorIndex = PptThemeUtils.GetObjectThemeColorIndex(slide, drawingColor.ToArgb());
                    fill.ForeColor.Use(foreColor => { if (themeColorIndex != MsoThemeColorIndex.msoNotThemeColor) { foreColor.ObjectThemeColor = themeColorIndex; } else { foreColor.RGB = System.Drawing.ColorTranslator.ToOle(drawingColor); } });
                    fill.Transparency = color.Transparency / 100f;
                });
            }
            else if (brush is GradientColorBrush gradient)
            {
                shape.Fill.Use(fill =>
                {
                    // GradientType is passed as the numeric variant of a horizontal two-color
                    // gradient.
                    fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, (int)gradient.GradientType);
                    fill.RotateWithObject = gradient.RotateWithShape ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    fill.Visible = MsoTriState.msoTrue;

                    fill.GradientStops.Use(gradientStops =>
                    {
                        // Only the first two brush stops are used, so the brush needs at least
                        // two. Stops [a,b] become [s0,a,b] and then [s0,s1,a,b]; deleting index 3
                        // twice leaves [s0,s1].
                        gradientStops.Insert(gradient.GradientStops[0].Color.RgbToInt(), gradient.GradientStops[0].Position, gradient.GradientStops[0].Color.Transparency / 100F, 1);
                        gradientStops.Insert(gradient.GradientStops[1].Color.RgbToInt(), gradient.GradientStops[1].Position, gradient.GradientStops[1].Color.Transparency / 100F, 2);
                        gradientStops.Delete(3);
                        gradientStops.Delete(3);
                    });
                });

                // Gradient-filled shapes lose their outline and are sent behind the other shapes
                // on the slide.
                shape.Line.Use(line => line.Visible = MsoTriState.msoFalse);
                shape.ZOrder(MsoZOrderCmd.msoSendToBack);
            }
        }

        /// <summary>
        /// Same theme-or-RGB choice as the fill helpers, applied to the outline's fore color and
        /// transparency.
        /// </summary>
        public static void SetShapeLineColor(Slide slide, Shape shape, Color color)
        {
            var drawingColor = (System.Drawing.Color) color;
            shape.Line.Use(line =>
            {
                var themeColorIndex = PptThemeUtils.GetObjectThemeColorIndex(slide, drawingColor.ToArgb());
                line.ForeColor.Use(foreColor => { if (themeColorIndex != MsoThemeColorIndex.msoNotThemeColor) { foreColor.ObjectThemeColor = themeColorIndex; } else { foreColor.RGB = System.Drawing.ColorTranslator.ToOle(drawingColor); } });
                line.Transparency = color.Transparency / 100f;
            });
        }

        /// <summary>
        /// A zero weight returns at once, so the outline stays as SetShapeGeneralSettings left it
        /// (hidden). Otherwise the line is made single, dashed per the line type, weighted in
        /// points converted from pixels, and made visible.
        /// </summary>
        public static void SetShapeBorder(Slide slide, Shape taskShape, LineStyle lineStyle)
        {
            if (lineStyle.LineWeight.Equals(0f))
                return;
            taskShape.Line.Use(lf =>
            {
                lf.Style = MsoLineStyle.msoLineSingle;
                lf.DashStyle = lineStyle.LineType.AsPPTLineType();
                lf.Weight = Utils.TransformPixelsToPoints(lineStyle.LineWeight);
                lf.Visible = MsoTriState.msoTrue;
            });

            // The color is applied after the line is made visible. The cast requires LineColor to
            // be a SolidColorBrush.
            SetShapeLineColor(slide, taskShape, (Color) (SolidColorBrush) lineStyle.LineColor);
        }

        /// <summary>
        /// Only FlipHorizontal and FlipVertical flip the shape; every other transform value leaves
        /// it unchanged.
        /// </summary>
        public static void FlipShape(Shape shape, LayoutTransformTypes transform)
        {
            switch (transform)
            {
                case LayoutTransformTypes.FlipHorizontal:
                    shape.Flip(MsoFlipCmd.msoFlipHorizontal);
                    break;
                case LayoutTransformTypes.FlipVertical:
                    shape.Flip(MsoFlipCmd.msoFlipVertical);
                    break;
            }
        }

        /// <summary>
        /// Groups shape types into timeband, task, milestone and elapsed-duration effects. Types
        /// not listed, such as UpTraveler or HalfTaskWithNetworkInfoRight, throw.
        /// </summary>
        public static void Set3DEffect(Shape shape, Visual visual, VisualShapeType shapeType, Color color)
        {
            switch (shapeType)
            {
                case VisualShapeType.Timeband:
                case VisualShapeType.ExceptionBand:
                case VisualShapeType.VerticalTimeband:
                case VisualShapeType.UpTimeband:
                case VisualShapeType.HorzExceptionBand:
                    Set3DEffectToTimeband(shape, shapeType, color);
                    break;
                case VisualShapeType.Line:
                case VisualShapeType.Task:
                case VisualShapeType.HalfTask:
                case VisualShapeType.Traveler:
                case VisualShapeType.UpphaseTask:
                case VisualShapeType.UpphaseTaskDown:
                case VisualShapeType.DoublePhaseTask:
                case VisualShapeType.DoublePhaseTaskInverted:
                case VisualShapeType.PreconnectorTask:
                case VisualShapeType.TaskWithNetworkInfoRight:
                case VisualShapeType.TaskWithNetworkInfoLeft:
                case VisualShapeType.TaskWithNetworkInfoUp:
                    Set3DeffectToTask(shape);
                    break;
                case VisualShapeType.VerticalMilestone:
                case VisualShapeType.UpphaseMilestone:
                case VisualShapeType.UpphaseMilestoneDown:
                case VisualShapeType.RightFlag:
                case VisualShapeType.RightFlagpole:
                case VisualShapeType.PhaseMilestone:
                case VisualShapeType.FlagRelative:
                case VisualShapeType.FlagSummary:
                case VisualShapeType.ArrowLink:
                case VisualShapeType.FlagPointer:
                case VisualShapeType.FlagTextUp:
                case VisualShapeType.FlagTextDown:
                case VisualShapeType.FlagTextCenter:
                case VisualShapeType.FlagTextUpRight:
                case VisualShapeType.FlagTextUpLeft:
                case VisualShapeType.FlagTextDownRight:
                case VisualShapeType.UpVerticalMilestone:
                case VisualShapeType.RoundMilestone:
                case VisualShapeType.LeftFlagpole:
                case VisualShapeType.VerticalArrowLink:
                    Set3DEffectToMilestone(shape);
                    break;
                case VisualShapeType.ElapsedDurationThick:
                case VisualShapeType.ElapsedDurationDataDateThick:
                case VisualShapeType.HollowElapsedDurationThick:
                case VisualShapeType.HollowElapsedDurationDataDateThick:
                case VisualShapeType.ElapsedDurationThin:
                    Set3DEffectToElapsedTime(shape, shapeType, color);
                    break;
                default:
                    throw new Exception("3DEffect shapeType");
            }
        }

        /// <summary>
        /// Circle bevel (inset 13, depth 1) under balanced lighting at 145 degrees, with no
        /// outline. The shadow sits directly under the shape: zero offset, blur 5, 100% size, 50%
        /// transparent.
        /// </summary>
        private static void Set3DeffectToTask(Shape shape)
        {
            shape.ThreeD.Use(threeD =>
            {
                threeD.BevelTopType = MsoBevelType.msoBevelCircle;
                threeD.PresetLighting = MsoLightRigType.msoLightRigBalanced;
                threeD.BevelTopInset = 13;
                threeD.BevelTopDepth = 1;
                threeD.LightAngle = 145;
            });
            shape.Line.Use(line => line.Visible = MsoTriState.msoFalse);
            shape.Shadow.Use(shadow =>
            {
                shadow.Visible = MsoTriState.msoTrue;
                shadow.Transparency = 0.5f;
                shadow.Blur = 5;
                shadow.Size = 100;
                shadow.OffsetX = 0;
                shadow.OffsetY = 0;
                shadow.Obscured = MsoTriState.msoTrue;
                shadow.RotateWithShape = MsoTriState.msoTrue;
            });
        }

        /// <summary>
        /// Shallower bevel (inset 6) with three-point light and warm matte material. The shadow
        /// ends at 0.5 transparency, the later of the two assignments.
        /// </summary>
        private static void Set3DEffectToMilestone(Shape shape)
        {
            shape.ThreeD.Use(threeD =>
            {
                threeD.BevelTopType = MsoBevelType.msoBevelCircle;
                threeD.PresetLighting = MsoLightRigType.msoLightRigThreePoint;
                threeD.PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte;
                threeD.BevelTopInset = 6;
                threeD.BevelTopDepth = 1;
            });
            shape.Shadow.Use(shadow =>
            {
                shadow.Visible = MsoTriState.msoTrue;
                shadow.Transparency = 0.6f;
                shadow.Blur = 5;
                shadow.Size = 100;
                shadow.OffsetX = 0;
                shadow.OffsetY = 0;
                shadow.RotateWithShape = MsoTriState.msoTrue;
                shadow.Transparency = 0.5f;
            });
        }

        /// <summary>
        /// ElapsedDurationThin gets the thin bevel; the four thick elapsed-duration types get the
        /// thick one.
        /// </summary>
        private static void Set3DEffectToElapsedTime(Shape shape, VisualShapeType shapeType, Color color)
        {
            if (shapeType == VisualShapeType.ElapsedDurationThin)
                Set3DEffectToEllapsedTimeThin(shape);
            else
                Set3DEffectToEllapsedTimeThick(shape);
        }


        /// <summary>
        /// Bevel plus a type-5 reflection and no shadow. The solid fill set earlier is then
        /// replaced by a gradient based on the given color.
        /// </summary>
        private static void Set3DEffectToTimeband(Shape shape, VisualShapeType shapeType, Color color)
        {
            shape.ThreeD.Use(threeD =>
            {
                threeD.BevelTopType = MsoBevelType.msoBevelCircle;
                threeD.PresetLighting = MsoLightRigType.msoLightRigThreePoint;
                threeD.PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte;
                threeD.BevelTopInset = 13;
                threeD.BevelTopDepth = 1.5f;
                threeD.LightAngle = 145;
            });
            shape.Reflection.Use(reflection => reflection.Type = MsoReflectionType.msoReflectionType5);
            shape.Shadow.Use(shadow => shadow.Visible = MsoTriState.msoFalse);

            var timebandColor = color;

            if (shapeType == VisualShapeType.Timeband ||
                shapeType == VisualShapeType.UpTimeband)
            {
                // For Timeband and UpTimeband, stops [a,b] become [color,a,b], and deleting index
                // 3 leaves [color,a]. The gradient keeps the first of the two original stops.
                shape.Fill.Use(fill =>
                {
                    fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                    fill.GradientStops.Use(gradientStops =>
                    {
                        gradientStops.Insert(System.Drawing.ColorTranslator.ToOle((System.Drawing.Color) timebandColor), 0, 0f, 1);
                        gradientStops.Delete(3);
                    });
                });
            }
            else
            {
                // Other timeband types blend from the color at position 0 to a darker shade at
                // position 1. GetDarkerColor is called with 0.5, and both original stops are
                // removed.
                shape.Fill.Use(fill =>
                {
                    fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                    fill.GradientStops.Use(gradientStops =>
                    {
                        gradientStops.Insert(System.Drawing.ColorTranslator.ToOle((System.Drawing.Color) timebandColor), 0, 0f, 1);
                        var darkerColor = PptUtils.GetDarkerColor((System.Drawing.Color) timebandColor, 0.5f);
                        gradientStops.Insert(System.Drawing.ColorTranslator.ToOle(darkerColor), 1, 0f, 2);
                        gradientStops.Delete(3);
                        gradientStops.Delete(3);
                    });
                });
            }
        }


        /// <summary>
        /// Deep, narrow bevel: inset 1, depth 11, light angle 0.
        /// </summary>
        private static void Set3DEffectToEllapsedTimeThick(Shape shape)
        {
            shape.ThreeD.Use(threeD =>
            {
                threeD.BevelTopType = MsoBevelType.msoBevelCircle;
                threeD.PresetLighting = MsoLightRigType.msoLightRigThreePoint;
                threeD.PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte;
                threeD.BevelTopInset = 1f;
                threeD.BevelTopDepth = 11f;
                threeD.LightAngle = 0f;
            });
        }
        /// <summary>
        /// Wide, very shallow bevel: inset 7, depth 0.3, light angle 0.
        /// </summary>
        private static void Set3DEffectToEllapsedTimeThin(Shape shape)
        {
            shape.ThreeD.Use(threeD =>
            {
                threeD.BevelTopType = MsoBevelType.msoBevelCircle;
                threeD.PresetLighting = MsoLightRigType.msoLightRigThreePoint;
                threeD.PresetMaterial = MsoPresetMaterial.msoMaterialWarmMatte;
                threeD.BevelTopInset = 7f;
                threeD.BevelTopDepth = 0.3f;
                threeD.LightAngle = 0f;
            });
        }


        /// <summary>
        /// Copies the alpha, red, green and blue channels one to one into a System.Drawing.Color.
        /// </summary>
        public static System.Drawing.Color TransformLORBERELColorToDrawingColor(LORBEREL.Common.Dom.Color lorberelColor)
        {
            return System.Drawing.Color.FromArgb(lorberelColor.A, lorberelColor.R, lorberelColor.G, lorberelColor.B);
        }


        /// <summary>
        /// Extension used by CreatePptShape. Several LORBEREL types share one PowerPoint autoshape,
        /// and any type not listed throws.
        /// </summary>
        public static MsoAutoShapeType ToPptShapeByLorberelShapeType(this VisualShapeType lorberelShapeType)
        {
            switch (lorberelShapeType)
            {
                case VisualShapeType.Timeband:
                case VisualShapeType.Task:
                case VisualShapeType.Line:
                case VisualShapeType.ElapsedDurationThick:
                case VisualShapeType.VerticalMilestone:
                case VisualShapeType.HalfTask:
                case VisualShapeType.HalfTaskWithNetworkInfoRight:
                    return MsoAutoShapeType.msoShapeRectangle;

                case VisualShapeType.Traveler:
                case VisualShapeType.UpTraveler:
                    return MsoAutoShapeType.msoShapeRound2SameRectangle;

                case VisualShapeType.UpphaseMilestoneDown:
                case VisualShapeType.DoublePhaseTaskInverted:
                case VisualShapeType.HorzExceptionBand:
                case VisualShapeType.ElapsedDurationThin:
                    return MsoAutoShapeType.msoShapeRound2DiagRectangle;

                case VisualShapeType.UpphaseTaskDown:
                case VisualShapeType.UpphaseMilestone:
                case VisualShapeType.VerticalTimeband:
                case VisualShapeType.HollowElapsedDurationThick:
                case VisualShapeType.DoublePhaseTask:
                case VisualShapeType.UpTimeband:
                case VisualShapeType.HollowElapsedDurationDataDateThick:
                    return MsoAutoShapeType.msoShapeRoundedRectangle;

                case VisualShapeType.UpphaseTask:
                case VisualShapeType.ExceptionBand:
                case VisualShapeType.ElapsedDurationDataDateThick:
                    return MsoAutoShapeType.msoShapeSnip2DiagRectangle;

                case VisualShapeType.RightFlagpole:
                case VisualShapeType.UpVerticalMilestone:
                case VisualShapeType.LeftFlagpole:
                    return MsoAutoShapeType.msoShapeFlowchartMerge;

                case VisualShapeType.ArrowLink:
                case VisualShapeType.PreconnectorTask:
                    return MsoAutoShapeType.msoShapeChevron;

                case VisualShapeType.RightFlag:
                    return MsoAutoShapeType.msoShapeIsoscelesTriangle;

                case VisualShapeType.PhaseMilestone:
                    return MsoAutoShapeType.msoShapeDiamond;

                case VisualShapeType.FlagPointer:
                    return MsoAutoShapeType.msoShapeTear;

                case VisualShapeType.FlagTextUpRight:
                    return MsoAutoShapeType.msoShape5pointStar;

                case VisualShapeType.FlagTextUpLeft:
                    return MsoAutoShapeType.msoShape8pointStar;

                case VisualShapeType.FlagTextUp:
                    return MsoAutoShapeType.msoShapeUpArrow;

                case VisualShapeType.FlagTextDown:
                    return MsoAutoShapeType.msoShapeDownArrow;

                case VisualShapeType.FlagTextCenter:
                    return MsoAutoShapeType.msoShapeCross;

                case VisualShapeType.FlagTextDownRight:
                    return MsoAutoShapeType.msoShapeHeart;

                case VisualShapeType.FlagSummary:
                    return MsoAutoShapeType.msoShapeParallelogram;

                case VisualShapeType.FlagRelative:
                    return MsoAutoShapeType.msoShapeFlowchartManualOperation;

                case VisualShapeType.TaskWithNetworkInfoLeft:
                    return MsoAutoShapeType.msoShapeRightArrow;

                case VisualShapeType.TaskWithNetworkInfoRight:
                    return MsoAutoShapeType.msoShapePentagon;

                case VisualShapeType.TaskWithNetworkInfoUp:
                    return MsoAutoShapeType.msoShapeLeftRightArrow;

                case VisualShapeType.RoundMilestone:
                    return MsoAutoShapeType.msoShapeOval;

                case VisualShapeType.VerticalArrowLink:
                    return MsoAutoShapeType.msoShapeWave;

                default:
                    throw new Exception("shape type");
            }
        }

        /// <summary>
        /// Changes only the italic flag on the whole text range and leaves the other font settings
        /// alone.
        /// </summary>
        public static void SetShapeFontItalic(Shape shape, bool isItalic)
        {
            shape.TextFrame2.Use(tf => tf.TextRange.Use(tr => tr.Font.Use(shapeFont =>
                shapeFont.Italic = PptUtils.BoolToMsoTriState(isItalic))));
        }

        /// <summary>
        /// Changes only the underline style on the whole text range and leaves the other font
        /// settings alone.
        /// </summary>
        public static void SetShapeFontUnderlined(Shape shape, bool isUnderlined)
        {
            shape.TextFrame2.Use(tf => tf.TextRange.Use(tr => tr.Font.Use(shapeFont =>
                shapeFont.UnderlineStyle = PptUtils.BoolToUnderline(isUnderlined))));

        }

        /// <summary>
        /// Rewrites the fill color and transparency only when the stored BackgroundSettings.Color
        /// differs from the visual's color. Background must be a SolidColorBrush, because a null
        /// result from the as-cast is dereferenced. The theme lookup here goes through ThemeColors
        /// instead of the slide.
        /// </summary>
        public static void UpdateShapeSolidColorBackground(Visual shapeVisual,
            ThemeColors themeColors,
            ShapeData shapeData,
            FillFormat shapeFill)
        {
            var solidColorBrush = shapeVisual.Background as SolidColorBrush;
            var backgroundColor = solidColorBrush.Color;

            if (shapeData.BackgroundSettings.Color != backgroundColor)
            {
                var themeColorIndex = themeColors.GetThemeColorIndex((System.Drawing.Color) backgroundColor);

                shapeFill.ForeColor.Use(foreColor =>
                {
                    if (themeColorIndex == MsoThemeColorIndex.msoNotThemeColor)
                    {
                        var ole = System.Drawing.ColorTranslator.ToOle((System.Drawing.Color) backgroundColor);
                        foreColor.RGB = ole;
                    }
                    else
                    {
                        foreColor.ObjectThemeColor = themeColorIndex;
                    }
                });
                shapeFill.Transparency = backgroundColor.Transparency / 100f;
            }
        }

        /// <summary>
        /// Maps the three LORBEREL arrowhead widths to their PowerPoint equivalents; any other
        /// value throws.
        /// </summary>
        public static MsoArrowheadWidth ToPptMsoArrowheadWidth(this DependencyLineEndDecorationWidth endDecorationWidth)
        {
            switch (endDecorationWidth)
            {
                case DependencyLineEndDecorationWidth.Narrow:
                    return MsoArrowheadWidth.msoArrowheadNarrow;
                case DependencyLineEndDecorationWidth.Medium:
                    return MsoArrowheadWidth.msoArrowheadWidthMedium;
                case DependencyLineEndDecorationWidth.Wide:
                    return MsoArrowheadWidth.msoArrowheadWide;
                default:
                    throw new Exception("endDecorationWidth");
            }
        }

        /// <summary>
        /// Maps the three LORBEREL arrowhead lengths to their PowerPoint equivalents; any other
        /// value throws.
        /// </summary>
        public static MsoArrowheadLength ToPptMsoArrowheadLength(this DependencyLineEndDecorationLength endDecorationLength)
        {
            switch (endDecorationLength)
            {
                case DependencyLineEndDecorationLength.Short:
                    return MsoArrowheadLength.msoArrowheadShort;
                case DependencyLineEndDecorationLength.Medium:
                    return MsoArrowheadLength.msoArrowheadLengthMedium;
                case DependencyLineEndDecorationLength.Long:
                    return MsoArrowheadLength.msoArrowheadLong;
                default:
                    throw new Exception("endDecorationLength");
            }
        }

        /// <summary>
        /// Arrow maps to a triangle arrowhead and None to no arrowhead; any other kind throws.
        /// </summary>
        public static MsoArrowheadStyle ToPptMsoArrowheadStyle(this DependencyLineEndDecorationKind endDecorationKind)
        {
            switch (endDecorationKind)
            {
                case DependencyLineEndDecorationKind.Arrow:
                    return MsoArrowheadStyle.msoArrowheadTriangle;
                case DependencyLineEndDecorationKind.None:
                    return MsoArrowheadStyle.msoArrowheadNone;
                default:
                    throw new Exception("endDecorationKind not defined");
            }
        }

        /// <summary>
        /// Reads Locked by name through reflection on the wrapper's runtime type, so it throws if
        /// that type has no Locked property. Both msoTrue and a mixed value count as locked.
        /// </summary>
        public static bool IsLockedShape(this Shape shape)
        {
            var locked = (MsoTriState) shape.GetType().InvokeMember("Locked", BindingFlags.GetProperty, null, shape, null);
            return locked != MsoTriState.msoFalse;
        }

        /// <summary>
        /// Sets Locked to msoFalse through the same reflection call. It has the same requirement
        /// that the wrapper type exposes a Locked property.
        /// </summary>
        public static void UnlockShape(this Shape shape)
        {
            shape.GetType().InvokeMember("Locked", BindingFlags.SetProperty, null, shape, new object[] { MsoTriState.msoFalse });
        }
    }
}
