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
        RectangleSwimlaneActivity
    }
}
