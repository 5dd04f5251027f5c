/*
 * Produces the default style for milestones in swimlanes. Title, date and variance text each get a
 * separate TextStyle, plus a fresh ShapeStyle and date format. Unlike MilestoneStyleBuilder, it
 * sets no connector or padding.
 */
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    public class SwimlaneMilestoneStyleBuilder : StyleBuilderBase
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns></returns>
        public SwimlaneMilestoneStyle Initialize()
        {
            return new SwimlaneMilestoneStyle
            {
                TitleStyle = this.BuildTextStyle(),
                DateStyle = this.BuildTextStyle(),
                ShapeStyle = this.BuildShapeStyle(),
                DateFormat = new BrabetroDateFormat(),
                VarianceStyle = new VarianceStyle
                {
                    TextStyle = this.BuildTextStyle()
                }
            };
        }
    }
}
