/*
 * Produces swimlane styles. Initialize builds an empty skeleton that includes default activity,
 * milestone, task and Mot styles from their own builders. Build starts from that skeleton and
 * fills in colors and fonts from DefaultColorProvider. Build writes into nested objects that
 * Initialize creates, so removing one of them from Initialize makes the matching assignment in
 * Build throw NullReferenceException.
 */
using System.Drawing;
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Dom.StyleBuilders;

namespace LORBEREL.Common.Dom
{
    public class SwimlaneV2StyleBuilder
    {
        /// <summary>
        /// The nested default styles come from each builder's Initialize, so they are skeletons too
        /// and Build does not color them.
        /// </summary>
        public SwimlaneV2Style Initialize()
        {
            return new SwimlaneV2Style
            {
                BackgroundStyle = new ShapeStyle {BorderStyle = new LineStyle()},
                BorderStyle = new LineStyle(),
                HeaderStyle = new SwimlaneV2HeaderStyle
                {
                    TextStyle = new TextStyle
                    {
                        FontSettings = new FontSettings(),
                        AutoSize = TextAutoSize.AutoSizeNone
                    },
                    RectangleStyle = new ShapeStyle {Background = new SolidColorBrush(), BorderStyle = new LineStyle {LineColor = new SolidColorBrush()}},
                },
                DefaultSwimlaneActivityStyle = new SwimlaneActivityStyleBuilder().Initialize(),
                DefaultSwimlaneMilestoneStyle = new SwimlaneMilestoneStyleBuilder().Initialize(),
                DefaultSwimlaneTaskStyle = new ExplicitSetableTaskStyleBuilder().Initialize(),
                DefaultSwimlaneMotStyle = new MilestoneStyleBuilder().Initialize()
            };
        }
        
        public SwimlaneV2Style Build()
        {
            
            // Three provider colors are used: the base color for the header rectangle, the header
            // text color, and a separate color for the lane body background.
            var swimlaneBaseColor = new DefaultColorProvider().GetSwimlaneBaseColor();
            var textColor = new DefaultColorProvider().GetSwimlaneHeaderTextColor();
            var swimlaneBackgroundAlphaColor = new DefaultColorProvider().GetSwimlaneBackgroundColor();

            var defaultSwimlaneStyle = Initialize();

            // The lane body uses the background color at transparency 80, while the header
            // rectangle below uses the base color at transparency 0.
            defaultSwimlaneStyle.BackgroundStyle.Background = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(80f), (System.Drawing.Color) swimlaneBackgroundAlphaColor));
            defaultSwimlaneStyle.BackgroundStyle.BorderStyle.LineColor = new SolidColorBrush(new DefaultColorProvider().GetDefaultShapeOutlineBorderColor());

            defaultSwimlaneStyle.HeaderStyle.TextStyle.Foreground = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(0f), (System.Drawing.Color) textColor));
            // Swimlane headers use Calibri 12, whereas activity headers built by
            // SwimlaneActivityStyleBuilder use Calibri 11.
            defaultSwimlaneStyle.HeaderStyle.TextStyle.FontSettings = new FontSettings {FontName = "Calibri", FontSize = 12};
            defaultSwimlaneStyle.HeaderStyle.RectangleStyle.Background = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(0f), (System.Drawing.Color) swimlaneBaseColor));
            defaultSwimlaneStyle.HeaderStyle.RectangleStyle.BorderStyle.LineColor = new SolidColorBrush(new DefaultColorProvider().GetDefaultShapeOutlineBorderColor());

            defaultSwimlaneStyle.IsAboveTimeband = false;

            return defaultSwimlaneStyle;
        }
    }
}
