/*
 * Builds the standard critical path style with colors from DefaultColorProvider: a straight path
 * line of weight 1, a straight shape border of weight 1.5, and colored title and shape background.
 * The style starts hidden, which matches CriticalPathEnabled being false in the defaults for new
 * documents.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.Dependencies
{
    public class CriticalPathStyleBuilder
    {
        public CriticalPathStyle Build()
        {
            var colors = new DefaultColorProvider();
            return new CriticalPathStyle
            {
                CriticalPathStyleOptions = DependencyCriticalPathStyle.Standard,
                LineStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush(colors.GetCriticalPathLineColor()),
                    LineType = LineType.Straight,
                    LineWeight = 1,
                },
                ShapesBorderStyle = new LineStyle
                {
                    LineColor = new SolidColorBrush(colors.GetCriticalPathShapeBorderColor()),
                    LineType = LineType.Straight,
                    LineWeight = 1.5f,
                },
                TitleForeground = new SolidColorBrush(colors.GetCriticalPathTitleForeground()),
                ShapesBackground = new SolidColorBrush(colors.GetCriticalPathShapeBackground()),
                IsVisible = false
            };
        }
    }
}
