/*
 * Produces a new DeviatedItemsStyle for advanced milestones, taking every colour from
 * DefaultColorProvider and marking it visible. The milestone builders turn on the actual-shape
 * outline plus the variance colour, while the task builders use the baseline shape colour instead.
 * Each call creates new objects, so callers can change the result without affecting later calls.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    public class PvAAdvanceMilestoneStyleBuilder
    {
        public DeviatedItemsStyle Build()
        {
            var colorProvider = new DefaultColorProvider();
            var deviatedItemsStyle = new DeviatedItemsStyle
            {
                StyleOptions = PvADeviatedItemsStyleOptions.UseActualShapesOutline |
                               PvADeviatedItemsStyleOptions.UseVarianceColor,
                ActualShapesBorderStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush(colorProvider.GetPvAAdvanceActualShapeBorderColor()),
                    LineType = LineType.Straight,
                    LineWeight = 3.0f
                },
                TitleForeground = new SolidColorBrush(colorProvider.GetPvAAdvanceActualTitleForeground()),
                BaselineShapesBackground = new SolidColorBrush(colorProvider.GetPvAAdvanceBaselineShapeBackground()),
                ActualShapesBackground = new SolidColorBrush(colorProvider.GetPvAAdvanceActualMilestoneShapeBackground()),
                VarianceForeground = new SolidColorBrush(colorProvider.GetPvAAdvanceVarianceForeground()),
                IsVisible = true
            };

            return deviatedItemsStyle;
        }
    }
}
