/*
 * Produces the MilestoneStyle that TimelineStyleBuilder uses as DefaultMilestoneStyle. Title, date
 * and variance text each get a separate TextStyle from the base builder. Connector, padding and
 * date format start from their parameterless constructors.
 */
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    /// <summary>
    /// Builds a new <see cref="MilestoneStyle"/>
    /// </summary>
    public class MilestoneStyleBuilder : StyleBuilderBase
    {
        public MilestoneStyle Initialize()
        {
            return new MilestoneStyle
            {
                TitleStyle = this.BuildTextStyle(),
                DateStyle = this.BuildTextStyle(),
                ShapeStyle = this.BuildShapeStyle(),
                DateFormat = new BrabetroDateFormat(),
                ConnectorStyle = new LineStyle(),
                Padding = new Thickness(),
                VarianceStyle = new VarianceStyle
                {
                    TextStyle = this.BuildTextStyle()
                }
            };
        }
    }
}
