/*
 * Assembles the complete default TimelineStyle for a new timeline. It calls the milestone, Mot,
 * task and swimlane builders, and creates the timeband, dependency, critical path, gridline,
 * activity line, reserved left area and conditional formatting styles inline. Every member is
 * newly allocated, so results of separate calls share nothing. Each call is independent and needs
 * no prior setup.
 */
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.Dependencies;

namespace LORBEREL.Common.Dom.StyleBuilders
{
    /// <summary>
    /// Style builder for new timelines
    /// </summary>
    public class TimelineStyleBuilder
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public TimelineStyle Initialize()
        {
            // DefaultDependencyStyle and CriticalPathStyle are built here from bare objects, not
            // through DependencyStyleBuilder or CriticalPathStyleBuilder, so they carry none of
            // those builders' colors, weights or arrow settings. In the timeband, only the top
            // tier scale starts visible; the middle and bottom scales are built hidden. All four
            // PvA deviated-item styles start with StyleOptions None and an empty border line
            // style.
            return new TimelineStyle
            {
                DefaultMilestoneStyle = new MilestoneStyleBuilder().Initialize(),
                DefaultMotStyle = new MotStyleBuilder().Initialize(),
                DefaultTaskStyle = new ExplicitSetableTaskStyleBuilder().Initialize(),
                DefaultDependencyStyle = new DependencyStyle
                {
                    EndArrowheadLineStyle = new ArrowheadLineStyle()
                },
                CriticalPathStyle = new CriticalPathStyle
                {
                    BorderStyle = new LineStyle(),
                    ShapesBorderStyle = new LineStyle(),
                    LineStyle = new LineStyle()
                },
                TimebandStyle = new TimebandStyle
                {
                    LeftEndCapsStyle = new StyleBuilderBase().BuildTextStyle(),
                    RightEndCapsStyle = new StyleBuilderBase().BuildTextStyle(),
                    TopTierScaleStyle = new StyleBuilderBase().BuildScaleStyle (true),
                    TopTierShapeStyle = new StyleBuilderBase().BuildShapeStyle(),
                    MiddleTierScaleStyle = new StyleBuilderBase().BuildScaleStyle (false),
                    MiddleTierShapeStyle = new StyleBuilderBase().BuildShapeStyle(),
                    BottomTierScaleStyle = new StyleBuilderBase().BuildScaleStyle (false),
                    BottomTierShapeStyle = new StyleBuilderBase().BuildShapeStyle(),
                    SingleScaleShapeStyle =  new SingleScaleShapeStyle(), 
                    TodayMarkerStyle = new VisualStyle(),
                    TodayTextStyle = new StyleBuilderBase().BuildTextStyle()
                },
                GridlinePanelStyle = new GridlinePanelStyle
                {
                    GridlineStyle = new LineStyle(),
                    BorderStyle = new LineStyle()
                },
                ActivityLinePanelStyle = new ActivityLinesPanelStyle
                {
                    ActivityLineStyle = new LineStyle(),
                    BorderStyle = new LineStyle()
                },
                TimebandReservedLeftAreaStyle = new TimebandReservedLeftAreaStyle(),
                DefaultSwimlaneV2Style = new SwimlaneV2StyleBuilder().Initialize(),
                ConditionalFormatting = new ConditionalFormatting
                {
                    PvAFormatting = new PvAFormatting
                    {
                        DelayTaskStyle = new DeviatedItemsStyle
                        {
                            ActualShapesBorderStyle = new LineStyle(),
                            StyleOptions = PvADeviatedItemsStyleOptions.None,
                        },
                        DelayMilestoneStyle = new DeviatedItemsStyle
                        {
                            ActualShapesBorderStyle = new LineStyle(),
                            StyleOptions = PvADeviatedItemsStyleOptions.None,
                        },
                        AdvanceTaskStyle = new DeviatedItemsStyle
                        {
                            ActualShapesBorderStyle = new LineStyle(),
                            StyleOptions = PvADeviatedItemsStyleOptions.None,
                        },
                        AdvanceMilestoneStyle = new DeviatedItemsStyle
                        {
                            ActualShapesBorderStyle = new LineStyle(),
                            StyleOptions = PvADeviatedItemsStyleOptions.None,
                        }
                    }
                }
            };
        }
    }
}
