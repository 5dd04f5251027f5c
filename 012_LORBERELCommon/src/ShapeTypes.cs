/*
 * Legacy shape identifiers kept under Obsolete; only the first member has an explicit value.
 */
using System;

namespace LORBEREL.Common
{
    [Obsolete("This enum is used only for backward DOM compatibility ")]
    public enum ShapeTypes
    {
        /// <summary>
        /// Every later member counts up implicitly from this zero, ending at RectangleSwimlane =
        /// 40. Inserting or reordering a member renumbers everything after it, so stored numbers
        /// would then map to different shapes.
        /// </summary>
        RectangleTimeband = 0, 
        RectangleTask,
        RectangleElapsedTime,
        RectangleTimebandPhases,
        Square, 
        ModernTask, 
        ModernTimeband, 
        ModernElapsedTime,
        RoundedCornerRectangleTask, 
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
        Triangle, 
        Flag,
        Diamond, 
        TrapezoidFlipped, 
        Parallelogram, 
        ChevronMilestone, 
        ChevronTask, 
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
        RectangleSwimlane
    }
}
