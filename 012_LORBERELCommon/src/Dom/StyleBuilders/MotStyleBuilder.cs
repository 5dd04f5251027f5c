/*
 * Produces the MilestoneStyle that TimelineStyleBuilder uses as DefaultMotStyle, set member for
 * member as MilestoneStyleBuilder does. The two defaults therefore start equal but are separate
 * objects that can change independently.
 */
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    /// <summary>
    /// Builds a new <see cref="MilestoneStyle"/>
    /// </summary>
    public class MotStyleBuilder : StyleBuilderBase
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
