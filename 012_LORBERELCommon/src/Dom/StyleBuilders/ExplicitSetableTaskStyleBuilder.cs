/*
 * Produces the default task style that TimelineStyleBuilder assigns. Each text part (title, date,
 * duration, percentage complete and variance) gets its own TextStyle from BuildTextStyle, so
 * changing one later leaves the others alone. The marker and baseline get fresh ShapeStyles, both
 * connectors get line styles with a new empty brush, and the style starts visible.
 */
using LORBEREL.Common.Dom.Dependencies;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    /// <summary>
    /// Builds a new <see cref="ExplicitSetableTaskStyle"/>
    /// </summary>
    public class ExplicitSetableTaskStyleBuilder : StyleBuilderBase
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns></returns>
        public ExplicitSetableTaskStyle Initialize()
        {
            return new ExplicitSetableTaskStyle
            {
                TitleStyle = this.BuildTextStyle(),
                DateStyle = this.BuildTextStyle(),
                DurationStyle = this.BuildTextStyle(),
                PercentageCompleteStyle = this.BuildTextStyle(),
                ShapeStyle = this.BuildShapeStyle(),
                DateFormat = new BrabetroDateFormat(),
                VerticalConnectorStyle = new LineStyle() {LineColor = new SolidColorBrush()},
                HorizontalConnectorStyle = new LineStyle() {LineColor = new SolidColorBrush()},
                BaselineStyle = this.BuildBaselineStyle(),
                VarianceStyle = new VarianceStyle
                {
                    TextStyle = this.BuildTextStyle()
                },
                IsVisible = true
            };
        }
    }
}
