using System;

namespace LORBEREL.Common
{
    /* This enumeration is to be used to deal with the ids of the LORBEREL.Common.Visual.VisualTimelineElement
     * instances. In particular the value of this enumeration are used to compute the ids of all the elements,
     * including the ones saved in timelines with old formats.
     * Therefore, the very same enumeration as defined in v5 MUST be kept unchanged all along.
     * It can be refactored until MS 4.2.0 where some values will be changed until 4.3.0
     *
     * (As a foot note, MS 4.3.0 will only ADD new values. Ids will thus remain untouched.)
     */

    public enum VisualShapeType
    {
        RectangleTimeband, // Triggers the choice of a specific design (notably to ease the spot of color changes)
        TopRoundedRectangleTimeband,
        MiddleRoundedRectangleTimeband,
        BottomRoundedRectangleTimeband,
        RectangleTask, // White background
        RectangleElapsedTime,
        [Obsolete("Rectangle Phases is no more used with T&T 8.0. Production timelines will be reset to RectangleTimeband if contain RectanglePhases")]
        RectangleTimebandPhases, // Obsolete white square for timebands - phases
        Square,
        ModernTask,
        ModernTimeband,
        ModernElapsedTime,
        RoundedCornerRectangleTask, // Round rectangle
        RoundedCornerRectangleMilestone,
        RoundedCornerRectangleTimeband,
        RoundedCornerRectangleElapsedTime,
        EllipseTask,
        EllipseTimeband,
        EllipseElapsedTime,
        LeafMilestone,
        LeafTask,
        LeafTimeband,
        LeafElapsedTime,
        Triangle, // Top Marker
        Flag,
        Diamond,
        TrapezoidFlipped,
        Parallelogram,
        ChevronMilestone,
        ChevronTask, // Bottom marker
        Teardrop,
        UpArrow,
        DownArrow,
        Cross,
        Star5Point,
        Star8Point,
        Heart,
        Void,
        Circle,
        LeftFlag,
        Wave,
        Pentagon,
        RightArrow,
        DoubleArrow,
        RectangleSwimlane,
        RectangleSwimlaneActivity,
        Arrow, ArrowLink, ArrowSquare, Band, BandDivider, Block, Callout, Can, Chevron, ColumnHeaderShape,
        DataBoxCallout, DataBoxLabelsConnectorComplexLine, DataBoxLabelsConnectorComplexLineLeftToRight, DataBoxLabelsConnectorComplexLineRightToLeft, DataBoxLabelsConnectorEx62Line, DataBoxLabelsConnectorEx70Line, DataBoxLabelsConnectorEx79Line, DataBoxLabelsConnectorEx85Line, DataBoxLabelsConnectorStraightLine, DataBoxRenderingEx10,
        DecisionPoint, DoublePhaseTask, DoublePhaseTaskInverted, ElapsedDurationDataDateThick, ElapsedDurationThick, ElapsedDurationThin, ElapsedTimeTimeband, EndBand, Entity6, Entity7,
        EraDivider, ExceptionBand, FlagPointer, FlagRelative, FlagSummary, FlagTextCenter, FlagTextDown, FlagTextDownRight, FlagTextUp, FlagTextUpLeft,
        FlagTextUpRight, FlowArrow, FlowchartOnlineStorage, FooterElapsedTimeTimeband, FooterTimeband, GroupMilestone, HalfTask, HalfTaskWithNetworkInfoRight, HeaderElapsedTimeTimeband, HeaderTimeband,
        Hexagon, HollowElapsedDurationDataDateThick, HollowElapsedDurationThick, HorzExceptionBand, InlineElapsedTimeTimeband, InlineTimeband, InvertedTriangle, LeftArrow, LeftFlagpole, Line,
        MidBand, Milestone, MultipleBand, NotchedRightArrow, Oval, Pentagon2, PentagonPointAtLower, PhaseMilestone, PointMaskAdjustPoint, PointMaskClassic,
        PointMaskSimple, PolygonBand, PreconnectorTask, PrimaryBaselineRange, ProjectedBand, ProjectedBand2, Range, Rectangle, Ribbon, RightFlag,
        RightFlagpole, Round, RoundMilestone, RoundedRectangle, SecondaryBaselineRange, SegmentArrow, StTriangle, StVerticalBending, StartBand, Task,
        TaskWithNetworkInfoLeft, TaskWithNetworkInfoRight, TaskWithNetworkInfoUp, TextBox, ThresholdMarker, Timeband, Trapezoid, Traveler, TriangleLeftTime0, TriangleLeftTime25,
        TriangleLeftTime50, TriangleLeftTime75, TriangleRightPointerTimelineEnd, TriangleRightPointerTimelineStart, UpTimeband, UpTraveler, UpVerticalMilestone, UpphaseMilestone, UpphaseMilestoneDown, UpphaseTask,
        UpphaseTaskDown, VerticalArrowLink, VerticalMilestone, VerticalTimeband,
        Star = Star5Point, ArrowUp = UpArrow, ArrowDown = DownArrow
    }
}
