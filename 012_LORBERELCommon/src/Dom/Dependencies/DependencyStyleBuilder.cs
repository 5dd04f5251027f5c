/*
 * Builds the standard dependency line style: a straight line of weight 1 in the color
 * DefaultColorProvider gives, visible, ending in a small, medium-width arrow, with no elbow
 * rounding and brought to the front.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.Dependencies
{
    public class DependencyStyleBuilder
    {
        public DependencyStyle Build()
        {
            var colors = new DefaultColorProvider();
            return new DependencyStyle
            {
                LineStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush(colors.GetDependencyLineColor()),
                    LineType = LineType.Straight,
                    LineWeight = 1
                },
                IsVisible = true,
                EndArrowheadLineStyle = new ArrowheadLineStyle
                {
                    Kind = DependencyLineEndDecorationKind.Arrow,
                    Length = DependencyLineEndDecorationLength.Small,
                    Width = DependencyLineEndDecorationWidth.Medium,
                },
                ElbowRadius = 0,
                BringToFront = true,
            };
        }
    }
}
