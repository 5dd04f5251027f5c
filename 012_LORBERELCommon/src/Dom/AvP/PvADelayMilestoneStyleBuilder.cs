/*
 * Produces a new DeviatedItemsStyle for delayed milestones, using the delay colour getters of
 * DefaultColorProvider where the advance builders use the advance ones. Like the advanced
 * milestone builder, it turns on the actual-shape outline and the variance colour.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    public class PvADelayMilestoneStyleBuilder
    {
        public DeviatedItemsStyle Build()
        {
            var colorProvider = new DefaultColorProvider();
            var deviatedItemsStyle = new DeviatedItemsStyle
            {
                StyleOptions = PvADeviatedItemsStyleOptions.UseActualShapesOutline | PvADeviatedItemsStyleOptions.UseVarianceColor,
                ActualShapesBorderStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush(colorProvider.GetPvADelayActualShapeBorderColor()),
                    LineType = LineType.Straight,
                    LineWeight = 3.0f
                },
                TitleForeground = new SolidColorBrush(colorProvider.GetPvADelayActualTitleForeground()),
                BaselineShapesBackground = new SolidColorBrush(colorProvider.GetPvADelayBaselineShapeBackground()),
                ActualShapesBackground = new SolidColorBrush(colorProvider.GetPvADelayActualMilestoneShapeBackground()),
                VarianceForeground = new SolidColorBrush(colorProvider.GetPvADelayVarianceForeground()),
                IsVisible = true
            };

            return deviatedItemsStyle;
        }
    }
}
