/*
 * Creates swimlane activity styles in two ways. Initialize returns a skeleton whose nested shape,
 * line, text and font objects exist but hold default values, so later apply calls have objects to
 * write into. Build returns a filled style from a caller-supplied base color plus colors from
 * DefaultColorProvider, with Calibri 11 for header text.
 */
using System.Drawing;
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    public class SwimlaneActivityStyleBuilder
    {
        /// <summary>
        /// Only AutoSize is set explicitly, to AutoSizeNone. The brushes are empty SolidColorBrush
        /// instances, and visibility is left at its defaults.
        /// </summary>
        public SwimlaneActivityStyle Initialize()
        {
            return new SwimlaneActivityStyle
            {
                BackgroundStyle = new ShapeStyle {BorderStyle = new LineStyle()},
                BorderStyle = new LineStyle(),
                HeaderStyle = new SwimlaneActivityHeaderStyle
                {
                    TextStyle = new TextStyle
                    {
                        FontSettings = new FontSettings(),
                        AutoSize = TextAutoSize.AutoSizeNone
                    },
                    RectangleStyle = new ShapeStyle {Background = new SolidColorBrush(), BorderStyle = new LineStyle {LineColor = new SolidColorBrush()}},
                }
            };
        }
        
        /// <summary>
        /// The body background uses the base color at transparency 80 and the header rectangle uses
        /// it at 75. Header text uses transparency 0. The activity's own BorderStyle is not
        /// assigned here, unlike in Initialize.
        /// </summary>
        public SwimlaneActivityStyle Build(Dom.Color swimlaneBaseColor)
        {
            
            // The text and border colors come from the provider, so only the two backgrounds
            // follow the swimlaneBaseColor argument.
            var textColor = new DefaultColorProvider().GetSwimlaneActivityHeaderTextColor();
            return new SwimlaneActivityStyle
            {
                BackgroundStyle = new ShapeStyle
                {
                    Background = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(80f), (System.Drawing.Color) swimlaneBaseColor)),
                    BorderStyle = new LineStyle
                    {
                        LineColor = new SolidColorBrush(new DefaultColorProvider().GetDefaultShapeOutlineBorderColor())
                    }
                },
                HeaderStyle = new SwimlaneActivityHeaderStyle
                {
                    TextStyle = new TextStyle
                    {
                        Foreground = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(0f), (System.Drawing.Color) textColor)),
                        FontSettings = new FontSettings {FontName = "Calibri", FontSize = 11},
                        IsVisible = true,
                        AutoSize = TextAutoSize.AutoSizeNone
                    },
                    RectangleStyle = new ShapeStyle
                    {
                        Background = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(75f), (System.Drawing.Color) swimlaneBaseColor)),
                        BorderStyle = new LineStyle {LineColor = new SolidColorBrush(new DefaultColorProvider().GetDefaultShapeOutlineBorderColor())},
                        IsVisible = true
                    },
                }
            };
        }
    }
}
