/*
 * Produces a new DeviatedItemsStyle for delayed tasks from the delay colour getters of
 * DefaultColorProvider. Like the advanced task builder, its flags pick the baseline shape colour
 * and the variance colour. Its actual-shape background comes from the task-specific delay getter.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    public class PvADelayTaskStyleBuilder
    {
        public DeviatedItemsStyle Build()
        {
            var colorProvider = new DefaultColorProvider();
            var deviatedItemsStyle = new DeviatedItemsStyle
            {
                StyleOptions =  PvADeviatedItemsStyleOptions.UseBaselineShapeColor | PvADeviatedItemsStyleOptions.UseVarianceColor,
                ActualShapesBorderStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush(colorProvider.GetPvADelayActualShapeBorderColor()),
                    LineType = LineType.Straight,
                    LineWeight = 3.0f
                },
                TitleForeground = new SolidColorBrush(colorProvider.GetPvADelayActualTitleForeground()),
                BaselineShapesBackground = new SolidColorBrush(colorProvider.GetPvADelayBaselineShapeBackground()),
                ActualShapesBackground = new SolidColorBrush(colorProvider.GetPvADelayActualTaskShapeBackground()),
                VarianceForeground = new SolidColorBrush(colorProvider.GetPvADelayVarianceForeground()),
                IsVisible = true
            };

            return deviatedItemsStyle;
        }
    }
}
