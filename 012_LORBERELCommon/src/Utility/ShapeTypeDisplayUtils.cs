/*
 * Maps milestone, task and timeband shape enum values to vector path markup strings, and lists the
 * milestone and task shapes in a fixed display order. The lists give the order and the
 * dictionaries give the geometry for each entry; all of them are static and shared process-wide.
 * Each display list holds exactly the keys of its matching dictionary, in the same order, so
 * looking up the path of any listed shape succeeds.
 */
using System.Collections.Generic;

using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Utility
{
    /// <summary>
    /// All members are static and are initialized once, when the type is first used, in declaration
    /// order.
    /// </summary>
    public class ShapeTypeDisplayUtils
    {
        #region DisplayShapeList
        /// <summary>
        /// Display order of the milestone shapes: these 20 entries are exactly the keys of
        /// MilestonesShapeListDictionary. A shape added here without a path entry would make a
        /// lookup by that key throw KeyNotFoundException.
        /// </summary>
        public static List<MilestoneShapes> DisplayMilestonesShapeList =
            new List<MilestoneShapes>()
            {
                MilestoneShapes.Flag,
                MilestoneShapes.LeftFlag,
                MilestoneShapes.Wave,
                MilestoneShapes.Void,
                MilestoneShapes.Triangle,
                MilestoneShapes.Diamond,
                MilestoneShapes.Star5Point,
                MilestoneShapes.Star8Point,
                MilestoneShapes.UpArrow,
                MilestoneShapes.DownArrow,
                MilestoneShapes.RoundedRectangle,
                MilestoneShapes.Rectangle,
                MilestoneShapes.Chevron,
                MilestoneShapes.TrapezoidFlipped,
                MilestoneShapes.Circle,
                MilestoneShapes.Cross,
                MilestoneShapes.Leaf,
                MilestoneShapes.Teardrop,
                MilestoneShapes.Parallelogram,
                MilestoneShapes.Heart,
            };

        /// <summary>
        /// Display order of the 9 task shapes, matching the keys of TasksShapeListDictionary one
        /// for one; both must change together when a shape is added or removed.
        /// </summary>
        public static List<TaskShapes> DisplayTaskShapeList =
            new List<TaskShapes>()
            {
                TaskShapes.Rectangle,
                TaskShapes.RoundedRectangle,
                TaskShapes.Ellipse,
                TaskShapes.Pentagon,
                TaskShapes.Chevron,
                TaskShapes.RightArrow,
                TaskShapes.DoubleArrow,
                TaskShapes.SnipDiagonalCornerRectangle,
                TaskShapes.RoundDiagonalCornerRectangle,
            };

        #endregion

        /// <summary>
        /// Path markup for each milestone shape. The collection initializer calls Add, so a
        /// repeated key throws while the type is being initialized, and every later use of the
        /// class then fails with TypeInitializationException.
        /// </summary>
        public static readonly IDictionary<MilestoneShapes, string> MilestonesShapeListDictionary =
            new Dictionary<LORBEREL.Common.Dom.MilestoneShapes, string>
                {
                    { LORBEREL.Common.Dom.MilestoneShapes.Flag, "M3,1L3,15 2,15 2,1 3,1z M4,1L14,6 4,11 4,1z" }, 
                    { LORBEREL.Common.Dom.MilestoneShapes.LeftFlag, "M14,1L14,15 13,15 13,1 14,1z M12,1L12,11 2,6 12,1z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Wave, "M3,1L3,15 2,15 2,1 3,1z M6.94841,1C8.38513,1 9.03598,3 10.9484,3 12.2234,3 13.2406,2.66667 14,2L14,9C12.9104,9.66667 11.8932,10 10.9484,10 9.53122,10 8.04578,8 6.94841,8 5.67038,8 4.68758,8.33333 4,9L4,2C4,1.33333,4.9828,1,6.94841,1z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Void, "M9 1H7V15H9V1Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Triangle, "M14,2L8,14 2,2 14,2z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Diamond, "M8 1L15.0072 8.00995L8 15.0104L1.0058 8.00995L8 1Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Star5Point, "M7.60845 13L2.90617 15.4721L3.80423 10.2361L0 6.52786L5.25731 5.76393L7.60845 1L9.95959 5.76393L15.2169 6.52786L11.4127 10.2361L12.3107 15.4721L7.60845 13Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Star8Point, "M8 1L9.979 2.979L12.9799 2.9799L12.979 5.979L15 8L12.979 10.021L12.9799 12.9799L10.021 12.979L8 15L5.979 12.979L2.9799 12.9799L2.979 9.979L1 8L2.979 6.021L2.9799 2.9799L6.021 2.979L8 1Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.UpArrow, "M5 7.00998H2L8.5 1L15 7.00998H12V14H5V7.00998Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.DownArrow, "M5 7.99002H2L8.5 14L15 7.99002H12V1H5V7.99002Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.RoundedRectangle, "M12 2H5C3.89543 2 3 2.89543 3 4V11C3 12.1046 3.89543 13 5 13H12C13.1046 13 14 12.1046 14 11V4C14 2.89543 13.1046 2 12 2Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Rectangle, "M13 3H3V13H13V3Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Chevron, "M2 2H10L14 8L10 14H2L5 8L2 2Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.TrapezoidFlipped, "M14 2L10.5714 13H5.42857L2 2H14Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Circle, "M8.5 14C12.0899 14 15 11.0899 15 7.5C15 3.91015 12.0899 1 8.5 1C4.91015 1 2 3.91015 2 7.5C2 11.0899 4.91015 14 8.5 14Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Cross, "M11 1V5H15V10H11V14H6V10H2V5H6V1L11 1Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Leaf, "M7 2H14V9C14 11.2091 12.2091 13 10 13H3V6C3 3.79086 4.79086 2 7 2Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Teardrop, "M8 2H14V8C14 11.3137 11.3137 14 8 14C4.68629 14 2 11.3137 2 8C2 4.68629 4.68629 2 8 2Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Parallelogram, "M4.78571 3H15L12.2143 13H2L4.78571 3Z" }
                    ,{ LORBEREL.Common.Dom.MilestoneShapes.Heart, "M8 14C8.12501 14 8.25001 13.9531 8.34376 13.8594L13.211 9.17188C13.2813 9.10157 15 7.53126 15 5.65625C15 3.36719 13.6016 2 11.2656 2C9.89845 2 8.6172 3.07813 8 3.6875C7.38282 3.07813 6.10157 2 4.73438 2C2.39844 2 1 3.36719 1 5.65625C1 7.53126 2.71875 9.10157 2.78125 9.15626L7.65626 13.8594C7.75001 13.9531 7.87501 14 8 14Z" }
                };
        /// <summary>
        /// Task shape paths keyed by TaskShapes values. Rectangle, RoundedRectangle and Chevron
        /// also exist as milestone shapes, but their milestone paths are different strings, so the
        /// two enums must not be mixed when looking up.
        /// </summary>
        public static readonly IDictionary<TaskShapes, string> TasksShapeListDictionary =
            new Dictionary<TaskShapes, string>
                {
                    { TaskShapes.Rectangle, "M16 0H0V10H16V0Z" },
                    { TaskShapes.RoundedRectangle, "M13 0H3C1.34315 0 0 1.34315 0 3V7C0 8.65685 1.34315 10 3 10H13C14.6569 10 16 8.65685 16 7V3C16 1.34315 14.6569 0 13 0Z" },
                    { TaskShapes.Ellipse, "M11 0H5C2.23858 0 0 2.23858 0 5C0 7.76142 2.23858 10 5 10H11C13.7614 10 16 7.76142 16 5C16 2.23858 13.7614 0 11 0Z" },
                    { TaskShapes.Pentagon, "M0 0H12L16 5L12 10H0V0Z" },
                    { TaskShapes.Chevron, "M0 0H12L16 5L12 10H0L3 5L0 0Z" },
                    { TaskShapes.RightArrow, "M9 3V0L16 6L9 12V9H0V3H9Z" },
                    { TaskShapes.DoubleArrow, "M6 12L0 6L6 0V3H10V0L16 6L10 12V9H6V12Z" },
                    { TaskShapes.SnipDiagonalCornerRectangle, "M4.21692 0H12.9879C14.6514 0 16 1.34315 16 3C16 3.29197 15.9572 3.58238 15.873 3.86204L14.6681 7.86204C14.2859 9.131 13.1132 10 11.7831 10H3.01208C1.34856 10 0 8.65685 0 7C0 6.70803 0.0427948 6.41762 0.127031 6.13796L1.33186 2.13796C1.71408 0.869004 2.88676 0 4.21692 0Z" },
                    { TaskShapes.RoundDiagonalCornerRectangle, "M5.27922 0H16L14.6431 6.78446C14.2692 8.65416 12.6275 10 10.7208 10H0L1.35689 3.21554C1.73083 1.34584 3.37249 0 5.27922 0Z" }
                    
                };

        /// <summary>
        /// Five timeband shapes, each sharing its path string with a task shape: Rectangle,
        /// RoundedRectangle, Ellipse, SnipDiagonalCornerRectangle and RoundDiagonalCornerRectangle,
        /// in that order.
        /// </summary>
        public static readonly IDictionary<TimebandShapes, string> TimebandShapeListDictionary =
               new Dictionary<TimebandShapes, string>
                {
                    { TimebandShapes.RectangleTimeband, "M16 0H0V10H16V0Z" },
                    { TimebandShapes.RoundedCornerRectangleTimeband, "M13 0H3C1.34315 0 0 1.34315 0 3V7C0 8.65685 1.34315 10 3 10H13C14.6569 10 16 8.65685 16 7V3C16 1.34315 14.6569 0 13 0Z" },
                    { TimebandShapes.EllipseTimeband, "M11 0H5C2.23858 0 0 2.23858 0 5C0 7.76142 2.23858 10 5 10H11C13.7614 10 16 7.76142 16 5C16 2.23858 13.7614 0 11 0Z" },
                    { TimebandShapes.ModernTimeband, "M4.21692 0H12.9879C14.6514 0 16 1.34315 16 3C16 3.29197 15.9572 3.58238 15.873 3.86204L14.6681 7.86204C14.2859 9.131 13.1132 10 11.7831 10H3.01208C1.34856 10 0 8.65685 0 7C0 6.70803 0.0427948 6.41762 0.127031 6.13796L1.33186 2.13796C1.71408 0.869004 2.88676 0 4.21692 0Z" },
                    { TimebandShapes.LeafTimeband, "M5.27922 0H16L14.6431 6.78446C14.2692 8.65416 12.6275 10 10.7208 10H0L1.35689 3.21554C1.73083 1.34584 3.37249 0 5.27922 0Z" }
                };
    }
}
