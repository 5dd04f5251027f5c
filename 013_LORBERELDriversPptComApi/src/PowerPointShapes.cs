/*
 * Holds three fixed lookup tables that turn the program's milestone shapes, task shapes and
 * timeline types into PowerPoint autoshape types. Each table is a private static read-only
 * dictionary built once when the type is initialised. The class declares no methods and keeps no
 * instance state. Every entry is fixed in source, so supporting a new shape or timeline value
 * means adding a row to the matching table; a key with no row has no entry.
 */
using System.Collections.Generic;
using LORBEREL.Common.Dom;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using LORBEREL.Core.Visuals;
using TimeLineType = LORBEREL.Common.TimeLineType;

namespace LORBEREL.Drivers.PptComApi
{
    // See: http://msdn.microsoft.com/en-us/library/office/ff860789.aspx
    public class PowerPointShapes
    {
        /// <summary>
        /// Maps each of the sixteen milestone shapes to an autoshape. Some names differ from their
        /// targets: InvertedTriangle uses the flowchart merge shape, Trapezoid uses the flowchart
        /// manual-operation shape, and Plus uses the cross shape.
        /// </summary>
        private static readonly Dictionary<MilestoneShapes, MsoAutoShapeType> MilestoneShapesMap = new Dictionary
            <MilestoneShapes, MsoAutoShapeType>()
        {
            {MilestoneShapes.InvertedTriangle, MsoAutoShapeType.msoShapeFlowchartMerge},
            {MilestoneShapes.Triangle, MsoAutoShapeType.msoShapeIsoscelesTriangle},
            {MilestoneShapes.Diamond, MsoAutoShapeType.msoShapeDiamond},
            {MilestoneShapes.Teardrop, MsoAutoShapeType.msoShapeTear},
            {MilestoneShapes.Star_5Points, MsoAutoShapeType.msoShape5pointStar},
            {MilestoneShapes.Star_8Points, MsoAutoShapeType.msoShape8pointStar},
            {MilestoneShapes.Chevron, MsoAutoShapeType.msoShapeChevron},
            {MilestoneShapes.UpArrow, MsoAutoShapeType.msoShapeUpArrow},
            {MilestoneShapes.DownArrow, MsoAutoShapeType.msoShapeDownArrow},
            {MilestoneShapes.Plus, MsoAutoShapeType.msoShapeCross},
            {MilestoneShapes.DiagonalRoundedRectangle, MsoAutoShapeType.msoShapeRound2DiagRectangle},
            {MilestoneShapes.Heart, MsoAutoShapeType.msoShapeHeart},
            {MilestoneShapes.Parallelogram, MsoAutoShapeType.msoShapeParallelogram},
            {MilestoneShapes.Rectangle, MsoAutoShapeType.msoShapeRectangle},
            {MilestoneShapes.RoundedRectangle, MsoAutoShapeType.msoShapeRoundedRectangle},
            {MilestoneShapes.Trapezoid, MsoAutoShapeType.msoShapeFlowchartManualOperation},
        };

        /// <summary>
        /// Maps the nine task shapes. Capsule and RoundedRectangle both map to
        /// msoShapeRoundedRectangle, so the autoshape type alone cannot tell them apart. Arrow is
        /// the right-pointing arrow and DoubleArrow the left-right arrow.
        /// </summary>
        private static readonly Dictionary<TaskShapes, MsoAutoShapeType> TaskShapesMap = new Dictionary
            <TaskShapes, MsoAutoShapeType>()
        {
            {TaskShapes.Rectangle, MsoAutoShapeType.msoShapeRectangle},
            {TaskShapes.Arrow, MsoAutoShapeType.msoShapeRightArrow},
            {TaskShapes.RoundedRectangle, MsoAutoShapeType.msoShapeRoundedRectangle},
            {TaskShapes.Capsule, MsoAutoShapeType.msoShapeRoundedRectangle},
            {TaskShapes.Pentagon, MsoAutoShapeType.msoShapePentagon},
            {TaskShapes.DoubleArrow, MsoAutoShapeType.msoShapeLeftRightArrow},
            {TaskShapes.Chevron, MsoAutoShapeType.msoShapeChevron},
            {TaskShapes.DiagonalRoundedRectangle, MsoAutoShapeType.msoShapeRound2DiagRectangle},
            {TaskShapes.DiagonalSnippedRectangle, MsoAutoShapeType.msoShapeSnip2DiagRectangle}
        };

        /// <summary>
        /// Maps the seven timeline types to timeband shapes. Years, Months and Days share the plain
        /// rectangle, and Weeks and HalfDays share the rounded rectangle.
        /// </summary>
        private static readonly Dictionary<TimeLineType, MsoAutoShapeType> TimebandShapesMap = new Dictionary
            <TimeLineType, MsoAutoShapeType>()
        {
            {TimeLineType.Years, MsoAutoShapeType.msoShapeRectangle},
            {TimeLineType.Months, MsoAutoShapeType.msoShapeRectangle},
            {TimeLineType.Weeks, MsoAutoShapeType.msoShapeRoundedRectangle},
            {TimeLineType.Days, MsoAutoShapeType.msoShapeRectangle},
            {TimeLineType.HalfDays, MsoAutoShapeType.msoShapeRoundedRectangle},
            {TimeLineType.HourGlass, MsoAutoShapeType.msoShapeSnip2DiagRectangle},
            {TimeLineType.Calendar, MsoAutoShapeType.msoShapeRound2DiagRectangle}
        };
    }
}
