/*
 * Shows and removes a message banner on a slide, built as a text box that is found again by its
 * name. AddMessage returns at once if a shape with that name exists. Otherwise it creates the box
 * across the slide's full width in a middle band and fills it with the title, two line breaks and
 * the message. It then applies the font, white text colour, a solid background, a larger first
 * paragraph, centred alignment and no bullets. RemoveMessage deletes the shape found under the
 * same name, so callers must pass the same name to both methods.
 */
using System.Drawing;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using LORBEREL.Common;
using LORBEREL.Core.Visuals;

namespace LORBEREL.Drivers.PptComApi
{
    public class SlideMessageUtils
    {
        public static void AddMessage(Slide slide, string msgShapeName, string title, string msg, Color backgroundColor, SizeF slideSize)
        {
            var msgShape = PptUtils.GetShapeByNameSafe(slide, msgShapeName);
            if (msgShape != null)
            {
                return;//Message has already been displayed.
            }

            float leftMargin = 0;
            float rightMargin = 0;
            // The top margin is 26% of the slide height and the bottom margin matches it. On a
            // 540-point-high slide the box starts at 140.4 with a height of 259.2.
            float topMarginFactor = 0.26f;
            float topMargin = topMarginFactor * slideSize.Height;
            float bottomMargin = topMargin;

            float x = leftMargin;
            float y = topMargin;
            float width = slideSize.Width - leftMargin - rightMargin ;
            float height = slideSize.Height - topMargin - bottomMargin;

            // Each side text margin is 22% of the slide width, so on a 960-point-wide slide the
            // text is confined to the central 537.6 points.
            float textBoxMarginH = 0.22f * slideSize.Width;

            var textBox = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, x, y, width, height);
            // The name is what lets the existence check above and RemoveMessage find this box.
            textBox.Name = msgShapeName;
            textBox.TextFrame2.Use(tf2 =>
            {
                // AutoSize is off, so the box is not resized to fit its text and keeps the fixed
                // height set later.
                tf2.AutoSize = MsoAutoSize.msoAutoSizeNone;
                tf2.WordWrap = MsoTriState.msoTrue;

                tf2.MarginLeft = textBoxMarginH;
                tf2.MarginRight = textBoxMarginH;
                tf2.MarginTop = 0f;
                tf2.MarginBottom = 0f;

                tf2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                tf2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
            });

            textBox.TextFrame.Use(tf => tf.TextRange.Use(tr =>
                tr.Text = title + System.Environment.NewLine + System.Environment.NewLine + msg));

            var textVisual = new TextVisual
            {
                FontFamily = "Segoe UI Light",
                FontSize = 18,
                ForegroundColor = System.Drawing.Color.White.ToSolidColorBrush(),
                IsBold = false,
                IsItalic = false,
                IsUnderlined = false
            };

            RenderingUtils.SetShapeFont(textBox, textVisual);
            RenderingUtils.SetShapeTextColor(slide, textBox, textVisual.ForegroundColor);

            // The height is then fixed at 240 points, replacing the middle-band height computed
            // above, while the top stays at the margin.
            textBox.Height = 240;
            textBox.Fill.Use(f =>
            {
                f.Solid();
                f.Visible = MsoTriState.msoTrue;
                 // ColorTranslator.ToOle gives the BGR-ordered integer that the RGB property
                 // expects.
                 var color = ColorTranslator.ToOle(backgroundColor);
                 f.ForeColor.Use(fc => fc.RGB = color);
            });
           
            // Paragraphs is 1-based, so index 1 is the paragraph that starts with the title. Its
            // size of 28 overrides the 18 set through the TextVisual.
            textBox.TextFrame2.Use(tf2 => tf2.TextRange.Use(tr => tr.Paragraphs[1].Use(titleLine =>
            {
                titleLine.Font.Use(f => f.Size = 28);
            })));

            

            textBox.TextFrame2.Use(tf2 => tf2.TextRange.Use(tr =>
                tr.Paragraphs.Use(p => p.ParagraphFormat.Use(pf => pf.Alignment = MsoParagraphAlignment.msoAlignCenter))));

            textBox.TextFrame2.Use(tf2 => tf2.TextRange.Use(tr =>
                tr.ParagraphFormat.Use(pf => pf.Bullet.Use(b => b.Type = MsoBulletType.msoBulletNone))));

        }

        public static void RemoveMessage(Slide slide, string msgShapeName)
        {
            // A missing shape comes back as null and is skipped, so calling this when no message
            // is shown does nothing.
            var shape = PptUtils.GetShapeByNameSafe(slide, msgShapeName);
            if (shape != null)
            {
                shape.DeleteSafe();
            }
        }
    }
}
