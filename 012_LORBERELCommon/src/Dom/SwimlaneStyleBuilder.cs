/*
 * Builds a default SwimlaneStyle from DefaultColorProvider colors. The lane body and the header
 * rectangle both start from the swimlane base color, but with different transparency values passed
 * to Color.GetAlphaByTransparencyValue. The header text uses the header text color, and both
 * borders use the default outline color. Each Build call creates new style objects and new
 * providers, so every caller receives an independent instance it may change.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    public class SwimlaneStyleBuilder
    {
        public SwimlaneStyle Build()
        {
            var backgroundBaseColor = new DefaultColorProvider().GetSwimlaneBaseColor();
            var headerTextColor = new DefaultColorProvider().GetSwimlaneHeaderTextColor();

            // Each brush color is made by casting the provider color to System.Drawing.Color.
            // Color.FromArgb(alpha, baseColor) then keeps its RGB and replaces its alpha, and the
            // result is cast back. The body, header rectangle and header text pass 85, 50 and 0
            // respectively to GetAlphaByTransparencyValue.
            return new SwimlaneStyle
            {
                BackgroundStyle = new ShapeStyle
                {
                    Background = new SolidColorBrush((Color)System.Drawing.Color.FromArgb((int)Color.GetAlphaByTransparencyValue(85), (System.Drawing.Color)backgroundBaseColor)),
                    BorderStyle = new LineStyle
                    {
                        LineColor = new SolidColorBrush(new DefaultColorProvider().GetDefaultShapeOutlineBorderColor())
                    }
                },
                HeaderStyle = new SwimlaneHeaderStyle
                {
                    TextStyle = new TextStyle
                    {
                        Foreground = new SolidColorBrush((Color)System.Drawing.Color.FromArgb((int)Color.GetAlphaByTransparencyValue(0), (System.Drawing.Color)headerTextColor)),
                        FontSettings = new FontSettings
                        {
                            FontName = "Calibri",
                            FontSize = 12
                        }
                    },
                    RectangleStyle = new ShapeStyle
                    {
                        Background = new SolidColorBrush((Color)System.Drawing.Color.FromArgb((int)Color.GetAlphaByTransparencyValue(50), (System.Drawing.Color)backgroundBaseColor)),
                        BorderStyle = new LineStyle
                        {
                            LineColor = new SolidColorBrush(new DefaultColorProvider().GetDefaultShapeOutlineBorderColor())
                        }
                    }
                },
                IsAboveTimeband = false
            };
        }
    }
}
