/*
 * Builds the default gridline panel style. The panel is visible and its gridlines are straight
 * lines of weight 1.0. They use the swimlane base color with alpha taken from a transparency value
 * of 85.
 */
using System.Drawing;
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    public class GridlinePanelStyleBuilder
    {
        public GridlinePanelStyle Build()
        {
            
            // The provider is created afresh on each call, so each Build returns a new style.
            var swimlaneBaseColor = new DefaultColorProvider().GetSwimlaneBaseColor();
            return new GridlinePanelStyle
            {
                GridlineStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush((Dom.Color) System.Drawing.Color.FromArgb((int) Dom.Color.GetAlphaByTransparencyValue(85f), (System.Drawing.Color) swimlaneBaseColor)),
                    LineType = LineType.Straight,
                    LineWeight = 1.0f
                },
                IsVisible = true
            };
        }
    }
}
