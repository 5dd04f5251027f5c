/*
 * Builds the default baseline task style: a shape style from the base builder, filled with the
 * provider's baseline colour made partly transparent.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.StyleBuilders;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    public class BaselineTaskStyleBuilder : StyleBuilderBase
    {
        private BaselineTaskStyle Initialize()
        {
            return new BaselineTaskStyle
            {
                ShapeStyle = this.BuildShapeStyle()
            };
        }

        public BaselineTaskStyle Build()
        {
            var defaultColorProvider = new DefaultColorProvider();
            var taskStyle = this.Initialize();

            Color shapeColor = defaultColorProvider.GetDefaultBaselineTaskShapeColor();

            // GetAlphaByTransparencyValue(40) turns the transparency value into an alpha, which is
            // combined with the provider's colour.
            taskStyle.ShapeStyle.Background = new SolidColorBrush(System.Drawing.Color.FromArgb(Color.GetAlphaByTransparencyValue(40), shapeColor));

            return taskStyle;
        }
    }
}
