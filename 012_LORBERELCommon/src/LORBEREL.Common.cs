/*
 * Provides the enum and value conversions the timeline layout relies on: old timeline styles and
 * DOM shape enums become VisualShapeType values and back, and spacing, border and connector
 * settings become numbers and back. It also holds tolerance-based float comparison, task-duration
 * format grouping, and the choice of a dependency's side connection point. Old timeline formats go
 * through AsTimebandShapeType, then TransformOldShapeTypesToTimebandShape, then
 * AsVisualTimebandShapeType. The only shared mutable state is the static list of TaskElementType
 * members, which GetElementList reads. ImpaOptions is an observable options holder, and
 * LayoutParameters bundles the per-element layout parameter objects with fixed panel margins and
 * distance constants.
 */
namespace LORBEREL.Common
{
    using DataObjects;
    using Dom;
    using Dom.Styles;
    using Brabetro.Extensions.Linq;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO.Compression;
    using System.Linq;
    using Color = Dom.Color;

    public static class ExtensionMethods
    {
        #region AddIfNotNull

        /// <summary>
        /// Skips only a null reference or an empty Nullable; for a non-nullable value type T the
        /// check is always true, so every value is added.
        /// </summary>
        public static void AddIfNotNull<T>(this List<T> container, T value)
        {
            if (value != null)
            {
                container.Add(value);
            }
        }

        /// <summary>
        /// Returns a new list and leaves the source list unchanged; a null container throws from
        /// LINQ's Where rather than giving an empty list.
        /// </summary>
        public static List<T> FilterNullElements<T>(this List<T> container)
        {
            return container.Where(x => x != null).ToList();
        }

        #endregion

        #region AddRangeIfNotNull

        /// <summary>
        /// A null list is ignored, while an empty list adds nothing; the items inside a non-null
        /// list are added even when some of them are null.
        /// </summary>
        public static void AddRangeIfNotNull<T>(this List<T> container, List<T> value)
        {
            if (value != null)
            {
                container.AddRange(value);
            }
        }

        #endregion

        /// <summary>
        /// Splits a combined flag value into the enum members it contains, testing each member of
        /// _availableElementsTypes in turn, so the result follows Enum.GetValues order (ascending
        /// by value). For example, input A|B yields [A, B]. A member that is itself a combination
        /// is also returned when all of its bits are set.
        /// </summary>
        public static List<TaskElementType> GetElementList(this TaskElementType elementType)
        {
            var container = new List<TaskElementType>();
            foreach (var _availableElementsType in _availableElementsTypes)
            {
                // HasFlag is true for a zero-valued member on every input, so such a member, if
                // the enum has one, always appears in the result.
                if (elementType.HasFlag(_availableElementsType))
                {
                    container.Add(_availableElementsType);
                }
            }

            return container;
        }

        #region TimeLineType methods

        /// <summary>
        /// Maps the old TimeLineType style to the old ShapeTypes timeband shape. Pass the result to
        /// TransformOldShapeTypesToTimebandShape to reach the current Dom.TimebandShapes.
        /// </summary>
        [Obsolete("Use this only when processing old DOM formats")]
        public static ShapeTypes AsTimebandShapeType(this TimeLineType timeLineType)
        {
            switch (timeLineType)
            {
                // None and Standard both map to the plain rectangle, so converting back from the
                // shape cannot tell them apart.
                case TimeLineType.None:
                    return ShapeTypes.RectangleTimeband;

                case TimeLineType.Standard:
                    return ShapeTypes.RectangleTimeband;

                case TimeLineType.Gantt:
                    return ShapeTypes.RoundedCornerRectangleTimeband;

                case TimeLineType.Phases:
                    return ShapeTypes.RectangleTimebandPhases;

                case TimeLineType.Intervals:
                    return ShapeTypes.EllipseTimeband;

                case TimeLineType.Modern:
                    return ShapeTypes.ModernTimeband;

                case TimeLineType.Leaf:
                    return ShapeTypes.LeafTimeband;

                default:
                    throw new ArgumentOutOfRangeException("timeLineType");
            }
        }

        #endregion

        #region TimebandShapes

        /// <summary>
        /// Chooses the visual shape for a timeband. A tier position, when one is given, decides the
        /// result on its own and the shape argument is then ignored.
        /// </summary>
        public static VisualShapeType AsVisualTimebandShapeType(this Dom.TimebandShapes timebandShape,
            TierVerticalPosition tierVerticalPosition = TierVerticalPosition.None)
        {
            // Any tier other than None returns a rounded tier variant, whatever the shape. For
            // example, (EllipseTimeband, Top) gives TopRoundedRectangleTimeband.
            if (tierVerticalPosition != TierVerticalPosition.None)
            {
                switch (tierVerticalPosition)
                {
                    case TierVerticalPosition.Top:
                        return VisualShapeType.TopRoundedRectangleTimeband;

                    case TierVerticalPosition.Middle:
                        return VisualShapeType.MiddleRoundedRectangleTimeband;

                    case TierVerticalPosition.Bottom:
                        return VisualShapeType.BottomRoundedRectangleTimeband;

                    default:
                        throw new ArgumentOutOfRangeException("tierVerticalPosition");
                }
            }

            // With no tier, each of the six timeband shapes maps to the VisualShapeType member of
            // the same name; any other value throws.
            switch (timebandShape)
            {
                case Dom.TimebandShapes.EllipseTimeband:
                    return VisualShapeType.EllipseTimeband;

                case Dom.TimebandShapes.LeafTimeband:
                    return VisualShapeType.LeafTimeband;

                case Dom.TimebandShapes.ModernTimeband:
                    return VisualShapeType.ModernTimeband;

                case Dom.TimebandShapes.RectangleTimeband:
                    return VisualShapeType.RectangleTimeband;

                case Dom.TimebandShapes.RoundedCornerRectangleTimeband:
                    return VisualShapeType.RoundedCornerRectangleTimeband;

                case Dom.TimebandShapes.RectangleTimebandPhases:
                    return VisualShapeType.RectangleTimebandPhases;

                default:
                    throw new ArgumentOutOfRangeException("Timeband Shape");
            }
        }

        #endregion

        #region MilestoneShapes

        /// <summary>
        /// Converts the DOM milestone shape to its visual shape. Together with the VisualShapeType
        /// overload below it forms a round trip for all 20 listed shapes.
        /// </summary>
        public static VisualShapeType AsMilestoneShapeType(this MilestoneShapes milestoneSyle)
        {
            switch (milestoneSyle)
            {
                case MilestoneShapes.Chevron:
                    return VisualShapeType.ChevronMilestone;

                case MilestoneShapes.Cross:
                    return VisualShapeType.Cross;

                case MilestoneShapes.Diamond:
                    return VisualShapeType.Diamond;

                case MilestoneShapes.DownArrow:
                    return VisualShapeType.DownArrow;

                case MilestoneShapes.Flag:
                    return VisualShapeType.Flag;

                case MilestoneShapes.Heart:
                    return VisualShapeType.Heart;

                case MilestoneShapes.Leaf:
                    return VisualShapeType.LeafMilestone;

                case MilestoneShapes.Parallelogram:
                    return VisualShapeType.Parallelogram;

                // Here the names differ: Rectangle becomes Square, and RoundedRectangle, Leaf and
                // Chevron become the members with Milestone in their names.
                case MilestoneShapes.Rectangle:
                    return VisualShapeType.Square;

                case MilestoneShapes.RoundedRectangle:
                    return VisualShapeType.RoundedCornerRectangleMilestone;

                case MilestoneShapes.Star5Point:
                    return VisualShapeType.Star5Point;

                case MilestoneShapes.Star8Point:
                    return VisualShapeType.Star8Point;

                case MilestoneShapes.Teardrop:
                    return VisualShapeType.Teardrop;

                case MilestoneShapes.TrapezoidFlipped:
                    return VisualShapeType.TrapezoidFlipped;

                case MilestoneShapes.Triangle:
                    return VisualShapeType.Triangle;

                case MilestoneShapes.UpArrow:
                    return VisualShapeType.UpArrow;

                case MilestoneShapes.Void:
                    return VisualShapeType.Void;

                case MilestoneShapes.Circle:
                    return VisualShapeType.Circle;

                case MilestoneShapes.LeftFlag:
                    return VisualShapeType.LeftFlag;

                case MilestoneShapes.Wave:
                    return VisualShapeType.Wave;

                default:
                    throw new ArgumentOutOfRangeException("MilestoneStyle");
            }
        }

        /// <summary>
        /// Inverse of the MilestoneShapes overload. Task or timeband visual shapes are not
        /// milestones and throw ArgumentException.
        /// </summary>
        public static MilestoneShapes AsMilestoneShapeType(this VisualShapeType type)
        {
            // The Diamond start value is never returned by default, because each case overwrites
            // it and the default throws.
            MilestoneShapes milestoneShapeType = MilestoneShapes.Diamond;
            switch (type)
            {
                case VisualShapeType.Square:
                    milestoneShapeType = MilestoneShapes.Rectangle;
                    break;

                case VisualShapeType.RoundedCornerRectangleMilestone:
                    milestoneShapeType = MilestoneShapes.RoundedRectangle;
                    break;

                case VisualShapeType.LeafMilestone:
                    milestoneShapeType = MilestoneShapes.Leaf;
                    break;

                case VisualShapeType.Triangle:
                    milestoneShapeType = MilestoneShapes.Triangle;
                    break;

                case VisualShapeType.Flag:
                    milestoneShapeType = MilestoneShapes.Flag;
                    break;

                case VisualShapeType.Diamond:
                    milestoneShapeType = MilestoneShapes.Diamond;
                    break;

                case VisualShapeType.TrapezoidFlipped:
                    milestoneShapeType = MilestoneShapes.TrapezoidFlipped;
                    break;

                case VisualShapeType.Parallelogram:
                    milestoneShapeType = MilestoneShapes.Parallelogram;
                    break;

                case VisualShapeType.ChevronMilestone:
                    milestoneShapeType = MilestoneShapes.Chevron;
                    break;

                case VisualShapeType.Teardrop:
                    milestoneShapeType = MilestoneShapes.Teardrop;
                    break;

                case VisualShapeType.UpArrow:
                    milestoneShapeType = MilestoneShapes.UpArrow;
                    break;

                case VisualShapeType.DownArrow:
                    milestoneShapeType = MilestoneShapes.DownArrow;
                    break;

                case VisualShapeType.Cross:
                    milestoneShapeType = MilestoneShapes.Cross;
                    break;

                case VisualShapeType.Star5Point:
                    milestoneShapeType = MilestoneShapes.Star5Point;
                    break;

                case VisualShapeType.Star8Point:
                    milestoneShapeType = MilestoneShapes.Star8Point;
                    break;

                case VisualShapeType.Heart:
                    milestoneShapeType = MilestoneShapes.Heart;
                    break;

                case VisualShapeType.Void:
                    milestoneShapeType = MilestoneShapes.Void;
                    break;

                case VisualShapeType.Circle:
                    milestoneShapeType = MilestoneShapes.Circle;
                    break;

                case VisualShapeType.LeftFlag:
                    milestoneShapeType = MilestoneShapes.LeftFlag;
                    break;

                case VisualShapeType.Wave:
                    milestoneShapeType = MilestoneShapes.Wave;
                    break;

                default:
                    throw new ArgumentException("Invalid conversion", "type");
            }

            return milestoneShapeType;
        }

        #endregion

        #region TaskShapes

        /// <summary>
        /// Converts the DOM task shape to its visual shape; the nine cases form a round trip with
        /// the overload below.
        /// </summary>
        public static VisualShapeType AsTaskShapeType(this TaskShapes taskShape)
        {
            switch (taskShape)
            {
                case TaskShapes.Chevron:
                    return VisualShapeType.ChevronTask;

                case TaskShapes.DoubleArrow:
                    return VisualShapeType.DoubleArrow;

                case TaskShapes.Ellipse:
                    return VisualShapeType.EllipseTask;

                case TaskShapes.Pentagon:
                    return VisualShapeType.Pentagon;

                case TaskShapes.Rectangle:
                    return VisualShapeType.RectangleTask;

                case TaskShapes.RoundedRectangle:
                    return VisualShapeType.RoundedCornerRectangleTask;

                case TaskShapes.RightArrow:
                    return VisualShapeType.RightArrow;

                // The diagonal-corner rectangles map to the Leaf and Modern visual variants, not
                // to members with matching names.
                case TaskShapes.RoundDiagonalCornerRectangle:
                    return VisualShapeType.LeafTask;

                case TaskShapes.SnipDiagonalCornerRectangle:
                    return VisualShapeType.ModernTask;

                // This throws System.Exception rather than an ArgumentException type, so a caller
                // must catch Exception to handle an unmapped shape.
                default:
                    throw new Exception("taskShape");
            }
        }

        /// <summary>
        /// Inverse of the TaskShapes overload. A non-task visual shape throws the same plain
        /// Exception.
        /// </summary>
        public static TaskShapes AsTaskShapeType(this VisualShapeType taskShape)
        {
            switch (taskShape)
            {
                case VisualShapeType.ChevronTask:
                    return TaskShapes.Chevron;

                case VisualShapeType.DoubleArrow:
                    return TaskShapes.DoubleArrow;

                case VisualShapeType.EllipseTask:
                    return TaskShapes.Ellipse;

                case VisualShapeType.Pentagon:
                    return TaskShapes.Pentagon;

                case VisualShapeType.RectangleTask:
                    return TaskShapes.Rectangle;

                case VisualShapeType.RoundedCornerRectangleTask:
                    return TaskShapes.RoundedRectangle;

                case VisualShapeType.RightArrow:
                    return TaskShapes.RightArrow;

                case VisualShapeType.LeafTask:
                    return TaskShapes.RoundDiagonalCornerRectangle;

                case VisualShapeType.ModernTask:
                    return TaskShapes.SnipDiagonalCornerRectangle;

                default:
                    throw new Exception("taskShape");
            }
        }

        #endregion

        #region ElapsedTime

        /// <summary>
        /// Picks the elapsed-time overlay shape that matches a timeband shape, so the overlay takes
        /// the same outline as its timeband.
        /// </summary>
        public static VisualShapeType AsElapsedTimeShapeType(this Dom.TimebandShapes timebandShape)
        {
            switch (timebandShape)
            {
                case Dom.TimebandShapes.RectangleTimeband:
                    return VisualShapeType.RectangleElapsedTime;

                case Dom.TimebandShapes.RoundedCornerRectangleTimeband:
                    return VisualShapeType.RoundedCornerRectangleElapsedTime;

                case Dom.TimebandShapes.EllipseTimeband:
                    return VisualShapeType.EllipseElapsedTime;

                case Dom.TimebandShapes.ModernTimeband:
                    return VisualShapeType.ModernElapsedTime;

                case Dom.TimebandShapes.LeafTimeband:
                    return VisualShapeType.LeafElapsedTime;

                // RectangleTimebandPhases has no elapsed-time counterpart in this switch, so it
                // falls to this throw.
                default:
                    throw new ArgumentOutOfRangeException("TimebandShapes");
            }
        }

        #endregion

        #region ShapePadding

        /// <summary>
        /// Returns fixed inner padding for each task and timeband visual shape, so content stays
        /// clear of slanted or curved edges. For example, EllipseTimeband and LeafTimeband get 10
        /// in their first and third components.
        /// </summary>
        public static Thickness GetShapePadding(this VisualShapeType asShapeType)
        {
            switch (asShapeType)
            {
                case VisualShapeType.RectangleTask:
                    return new Thickness(0, 0, 0, 0);

                case VisualShapeType.RoundedCornerRectangleTask:
                    return new Thickness(1, 0, 0, 1);

                case VisualShapeType.EllipseTask:
                    return new Thickness(0, 0, 0, 0);

                case VisualShapeType.Pentagon:
                    return new Thickness(0, 0, 2, 0);

                case VisualShapeType.ChevronTask:
                    return new Thickness(0, 0, 0, 0);

                case VisualShapeType.RightArrow:
                    return new Thickness(0, 4, 2, 4);

                case VisualShapeType.DoubleArrow:
                    return new Thickness(0, 3, 0, 4);

                case VisualShapeType.ModernTask:
                    return new Thickness(3, 0, 3, 0);

                case VisualShapeType.LeafTask:
                    return new Thickness(2, 0, 2, 0);

                case VisualShapeType.RectangleTimeband:
                case VisualShapeType.RectangleTimebandPhases:
                case VisualShapeType.RoundedCornerRectangleTimeband:
                    return new Thickness(0, 0, 0, 0);

                case VisualShapeType.EllipseTimeband:
                case VisualShapeType.LeafTimeband:
                    return new Thickness(10, 0, 10, 0);

                case VisualShapeType.ModernTimeband:
                    return new Thickness(12, 0, 12, 0);

                // Milestone and elapsed-time visual shapes have no padding entry and end up here.
                default:
                    throw new ArgumentOutOfRangeException("asShapeType");
            }
        }

        #endregion

        #region ShapeTypes

        /// <summary>
        /// Moves an old ShapeTypes timeband value to Dom.TimebandShapes by matching names. For
        /// example, Gantt becomes RoundedCornerRectangleTimeband in ShapeTypes and then in
        /// TimebandShapes. Any non-timeband ShapeTypes value throws.
        /// </summary>
        public static Dom.TimebandShapes TransformOldShapeTypesToTimebandShape(this ShapeTypes timebandShape)
        {
            switch (timebandShape)
            {
                case ShapeTypes.EllipseTimeband:
                    return Dom.TimebandShapes.EllipseTimeband;

                case ShapeTypes.LeafTimeband:
                    return Dom.TimebandShapes.LeafTimeband;

                case ShapeTypes.ModernTimeband:
                    return Dom.TimebandShapes.ModernTimeband;

                case ShapeTypes.RectangleTimeband:
                    return Dom.TimebandShapes.RectangleTimeband;

                case ShapeTypes.RectangleTimebandPhases:
                    return Dom.TimebandShapes.RectangleTimebandPhases;

                case ShapeTypes.RoundedCornerRectangleTimeband:
                    return Dom.TimebandShapes.RoundedCornerRectangleTimeband;

                default:
                    throw new ArgumentOutOfRangeException("Timeband Shape");
            }
        }

        #endregion ShapeTypes

        /// <summary>
        /// Widens both floats to double and compares them there, so the rounding already present in
        /// each float still counts toward the difference.
        /// </summary>
        public static bool SafeEquals(this float left, float right, int safeDecimals = 4)
        {
            return SafeEquals((double)left, (double)right, safeDecimals);
        }

        /// <summary>
        /// Treats two values as equal when they differ by strictly less than 10^-safeDecimals. With
        /// the default 4, 1.00005 and 1.0 are equal (difference 0.00005), while 1.0002 and 1.0 are
        /// not.
        /// </summary>
        public static bool SafeEquals(this double left, double right, int safeDecimals = 4)
        {
            // A negative safeDecimals widens the tolerance, so -1 gives an epsilon of 10; NaN on
            // either side always compares unequal.
            var epsilon = Math.Pow(10, -safeDecimals);
            return Math.Abs(right - left) < epsilon;
        }

        /// <summary>
        /// Narrow, Medium and Wide become 3, 5 and 10. AsTaskSpacing turns each of these numbers
        /// back into the same member.
        /// </summary>
        public static int ToSpacingValue(this TasksSpacing spacing)
        {
            switch (spacing)
            {
                case TasksSpacing.Narrow:
                    return 3;

                case TasksSpacing.Medium:
                    return 5;

                case TasksSpacing.Wide:
                    return 10;

                default:
                    throw new ArgumentOutOfRangeException("spacing");
            }
        }

        /// <summary>
        /// Rounds an arbitrary number to the nearest preset from below: zero or less up to 3 is
        /// Narrow, 4 and 5 are Medium, and 6 or more is Wide. For example, 7 becomes Wide, and
        /// ToSpacingValue then turns it into 10.
        /// </summary>
        public static TasksSpacing AsTaskSpacing(this int spacing)
        {
            if (spacing <= 3)
            {
                return TasksSpacing.Narrow;
            }

            return spacing <= 5 ? TasksSpacing.Medium : TasksSpacing.Wide;
        }

        /// <summary>
        /// Uses the same 3/5/10 scale as the TasksSpacing overload, so both spacing enums give
        /// identical numbers.
        /// </summary>
        public static int ToSpacingValue(this PredefinedSpacingKind spacingKind)
        {
            switch (spacingKind)
            {
                case PredefinedSpacingKind.Narrow:
                    return 3;

                case PredefinedSpacingKind.Medium:
                    return 5;

                case PredefinedSpacingKind.Wide:
                    return 10;

                default:
                    throw new ArgumentOutOfRangeException("spacingKind");
            }
        }

        /// <summary>
        /// These are the border widths that the border-thickness members convert to. Because they
        /// are public consts, their values are compiled into calling assemblies, which must be
        /// rebuilt after a change.
        /// </summary>
        public const float OnePointAndHalfThickness = 2f;
        public const float TwoPointsAndQuarterThickness = 3f;
        public const float ThreePointsThickness = 4f;
        public const float NoLineBorderThickness = 0f;

        /// <summary>
        /// Converts a border thickness choice to its numeric width using the consts above: 2, 3, 4,
        /// or 0 for NoLine.
        /// </summary>
        public static float ToShapeBorderThicknessValue(this ShapeBorderLineThickness thickness)
        {
            float result = 0f;

            switch (thickness)
            {
                case ShapeBorderLineThickness.OnePointAndHalf:
                    result = OnePointAndHalfThickness;
                    break;
                case ShapeBorderLineThickness.TwoPointsAndQuarter:
                    result = TwoPointsAndQuarterThickness;
                    break;
                case ShapeBorderLineThickness.ThreePoints:
                    result = ThreePointsThickness;
                    break;
                case ShapeBorderLineThickness.NoLine:
                    result = NoLineBorderThickness;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("shape border thickness invalid value");
            }

            return result;
        }

        /// <summary>
        /// Inverse of ToShapeBorderThicknessValue with range bands: 0 is NoLine, up to 2 is
        /// OnePointAndHalf, up to 3 is TwoPointsAndQuarter, and anything above is ThreePoints. For
        /// example, 2.5 gives TwoPointsAndQuarter. A negative width lands in the first band, and
        /// NaN fails every test and gives ThreePoints.
        /// </summary>
        public static ShapeBorderLineThickness ToShapeBorderLineThickness(this float lineWeight)
        {
            if (lineWeight.Equals(0))
            {
                return ShapeBorderLineThickness.NoLine;
            }

            if (lineWeight <= OnePointAndHalfThickness)
            {
                return ShapeBorderLineThickness.OnePointAndHalf;
            }

            if (lineWeight <= TwoPointsAndQuarterThickness)
            {
                return ShapeBorderLineThickness.TwoPointsAndQuarter;
            }

            return ShapeBorderLineThickness.ThreePoints;
        }

        /// <summary>
        /// Exactly 0 is Invisible and 2 or more is Thick. Everything else, including 0.5, 1.9 and
        /// negative weights, is Thin.
        /// </summary>
        public static ConnectorThickness LineWeightToThickness(this float lineWeight)
        {
            if (lineWeight == 0)
            {
                return ConnectorThickness.Invisible;
            }

            if (lineWeight >= 2)
            {
                return ConnectorThickness.Thick;
            }

            return ConnectorThickness.Thin;
        }

        /// <summary>
        /// Gives 0, 1 and 2, and LineWeightToThickness maps each of these back to the same member.
        /// </summary>
        public static float ConnectorThicknessToValue(this ConnectorThickness connectorThickness)
        {
            switch (connectorThickness)
            {
                case ConnectorThickness.Invisible:
                    return 0f;

                case ConnectorThickness.Thin:
                    return 1f;

                case ConnectorThickness.Thick:
                    return 2f;

                default:
                    throw new ArgumentOutOfRangeException("conenctorThickness");
            }
        }

        /// <summary>
        /// Copies the four ARGB channels of a System.Drawing color into a new DOM solid brush. The
        /// fully qualified name is needed because Color here is aliased to Dom.Color.
        /// </summary>
        public static SolidColorBrush ToSolidColorBrush(this System.Drawing.Color color)
        {
            return new SolidColorBrush
            {
                Color = new Dom.Color
                {
                    A = color.A,
                    R = color.R,
                    G = color.G,
                    B = color.B
                }
            };
        }

        /// <summary>
        /// Changes the document's default task style in place. Styles of individual tasks are not
        /// touched.
        /// </summary>
        public static void SetTaskPercentageSmartColorByPosition(this TimelineDocument timelineDocument)
        {
            SetTaskPercentageSmartColorByPosition(timelineDocument.Style.DefaultTaskStyle);
        }

        /// <summary>
        /// Sets the foreground of the percentage label from its position: Center uses the inside
        /// color, and every other position uses the outside color. Call this again after the
        /// position changes, because the color is not updated on its own.
        /// </summary>
        public static void SetTaskPercentageSmartColorByPosition(this TaskStyle taskStyle)
        {
            taskStyle.PercentageCompleteStyle.Foreground = taskStyle.PercentageCompletedPosition == TaskElementPositions.Center ?
                                                                    TaskPercentageInsideDefaultColor().ToSolidColorBrush() :
                                                                    TaskPercentageOutsideDefaultColor().ToSolidColorBrush();
        }

        /// <summary>
        /// Both default colors are built anew on each call and are only read by the method above.
        /// </summary>
        private static System.Drawing.Color TaskPercentageInsideDefaultColor()
        {
            return System.Drawing.Color.FromArgb(255, 238, 236, 225);
        }

        private static System.Drawing.Color TaskPercentageOutsideDefaultColor()
        {
            return System.Drawing.Color.FromArgb(255, 192, 80, 77);
        }

        /// <summary>
        /// Moves the two calendar formats to their work counterparts, weeks to wks and months to
        /// mons, and returns every other format unchanged.
        /// </summary>
        public static TaskDurationFormat CalendaristicDurationToWorkDuration(this TaskDurationFormat source)
        {
            var destination = source;
            if (source == TaskDurationFormat.weeks)
            {
                destination = TaskDurationFormat.wks;
            }
            else if (source == TaskDurationFormat.months)
            {
                destination = TaskDurationFormat.mons;
            }

            return destination;
        }

        /// <summary>
        /// Compares the categories of the two formats. For example, (h, hours) is true, but (weeks,
        /// wks) is false because the calendar and work forms are kept in separate categories. A
        /// format with no category throws from either argument.
        /// </summary>
        public static bool SameCategoryWith(this TaskDurationFormat firstFormat, TaskDurationFormat secondFormat)
        {
            var totalDurationFormat = GetTaskDurationFormatCategory(firstFormat);
            var remainingDurationFormat = GetTaskDurationFormatCategory(secondFormat);

            return totalDurationFormat == remainingDurationFormat;
        }

        /// <summary>
        /// Matches the same three formats that GetTaskDurationFormatCategory groups under hours;
        /// IsMinutesFormat does the same for minutes.
        /// </summary>
        public static bool IsHoursFormat(this TaskDurationFormat format)
        {
            return format == TaskDurationFormat.h || format == TaskDurationFormat.hrs || format == TaskDurationFormat.hours;
        }

        public static bool IsMinutesFormat(this TaskDurationFormat format)
        {
            return format == TaskDurationFormat.m || format == TaskDurationFormat.mins || format == TaskDurationFormat.minutes;
        }

        /// <summary>
        /// Reduces each abbreviation to one representative format so that formats can be compared
        /// by category.
        /// </summary>
        private static TaskDurationFormat GetTaskDurationFormatCategory(TaskDurationFormat durationFormat)
        {
            switch (durationFormat)
            {
                case TaskDurationFormat.m:
                case TaskDurationFormat.mins:
                case TaskDurationFormat.minutes:
                    return TaskDurationFormat.minutes;

                case TaskDurationFormat.hours:
                case TaskDurationFormat.h:
                case TaskDurationFormat.hrs:
                    return TaskDurationFormat.hours;

                case TaskDurationFormat.days:
                case TaskDurationFormat.d:
                    return TaskDurationFormat.days;

                case TaskDurationFormat.weeks:
                case TaskDurationFormat.w:
                    return TaskDurationFormat.weeks;

                // wks, mons and months each form a category of their own, so they match neither
                // each other nor weeks.
                case TaskDurationFormat.wks:
                    return TaskDurationFormat.wks;

                case TaskDurationFormat.mons:
                    return TaskDurationFormat.mons;

                case TaskDurationFormat.months:
                    return TaskDurationFormat.months;

                case TaskDurationFormat.quarters:
                case TaskDurationFormat.q:
                case TaskDurationFormat.qrts:
                    return TaskDurationFormat.quarters;

                case TaskDurationFormat.years:
                case TaskDurationFormat.y:
                case TaskDurationFormat.yrs:
                    return TaskDurationFormat.years;

                default:
                    throw new ArgumentOutOfRangeException("durationFormat", durationFormat, null);
            }
        }

        /// <summary>
        /// True only for a workday from exactly 00:00 to exactly 23:59:00. An end of 23:59:30 or of
        /// a whole day returns false.
        /// </summary>
        public static bool Is24Hours(this TimeConfiguration timeConfiguration)
        {
            return timeConfiguration.WorkDayStart == TimeSpan.Zero && timeConfiguration.WorkDayEnd == new TimeSpan(23, 59, 0);
        }

        /// <summary>
        /// Top and Bottom map straight across, and dependencyKind and isSource matter only for a
        /// Side connection.
        /// </summary>
        public static VisualDependencyConnectionKind AsVisualDependencyConnectionKind(this DependencyConnectionKind cnxKind, DependencyKind dependencyKind, bool isSource)
        {
            switch (cnxKind)
            {
                case DependencyConnectionKind.Top:
                    return VisualDependencyConnectionKind.Top;

                case DependencyConnectionKind.Bottom:
                    return VisualDependencyConnectionKind.Bottom;

                case DependencyConnectionKind.Side:
                    return GetVisualConnectionPointsForSideConnection(dependencyKind, isSource);

                default: throw new ArgumentOutOfRangeException("cnxKind", cnxKind, null);
            }
        }

        /// <summary>
        /// The first word of the dependency kind sets the source side and the second sets the
        /// target side: Start attaches on the left and Finish on the right. For example,
        /// FinishToStart gives Right for the source and Left for the target, and StartToStart gives
        /// Left for both ends.
        /// </summary>
        public static VisualDependencyConnectionKind GetVisualConnectionPointsForSideConnection(DependencyKind dependencyKind, bool isSource)
        {
            switch (dependencyKind)
            {
                case DependencyKind.FinishToStart:
                    return isSource ? VisualDependencyConnectionKind.Right : VisualDependencyConnectionKind.Left;

                case DependencyKind.StartToStart:
                    return VisualDependencyConnectionKind.Left;

                case DependencyKind.StartToFinish:
                    return isSource ? VisualDependencyConnectionKind.Left : VisualDependencyConnectionKind.Right;

                case DependencyKind.FinishToFinish:
                    return VisualDependencyConnectionKind.Right;

                default:
                    throw new ArgumentOutOfRangeException("dependencyKind", dependencyKind, null);
            }
        }

        /// <summary>
        /// Built once when the type is initialized, from every declared TaskElementType member in
        /// ascending value order, and read by GetElementList.
        /// </summary>
        private static List<TaskElementType> _availableElementsTypes = Enum.GetValues(typeof(TaskElementType))
                                                                           .OfType<TaskElementType>()
                                                                           .ToList();
    }

    /// <summary>
    /// Serializable options holder whose two setters pass the backing field and a property selector
    /// to SetObservableProperty from ObservableObject.
    /// </summary>
    [Serializable]
    public class ImpaOptions : ObservableObject
    {
        private bool _leftToRight;
        public bool LeftToRight
        {
            get
            {
                return _leftToRight;
            }
            set
            {
                _leftToRight = value;
                SetObservableProperty(ref _leftToRight, value, () => LeftToRight);
            }
        }

        private PayloadOptions _payloadOptions;
        public PayloadOptions PayloadOptions
        {
            get
            {
                return _payloadOptions;
            }
            set
            {
                SetObservableProperty(ref _payloadOptions, value, () => PayloadOptions);
            }
        }
    }

    /// <summary>
    /// Bundles the layout parameters of each timeline element with the panel margins derived from
    /// the overlap constants below.
    /// </summary>
    public class LayoutParameters
    {
        /// <summary>
        /// Creates a new default instance of each of the five parameter objects, so separate
        /// LayoutParameters never share them.
        /// </summary>
        public LayoutParameters()
            : this(new TimebandLayoutParameters(), new MilestoneLayoutParameters(), new TaskLayoutParameters(), new SwimlanesV2LayoutParameters(), new DependencyLayoutParameters())
        {
        }

        /// <summary>
        /// Stores the five objects as given, with no null check. For positional calls, note that
        /// milestone parameters come before task parameters.
        /// </summary>
        public LayoutParameters(TimebandLayoutParameters timebandLayoutParameters, MilestoneLayoutParameters milestoneLayoutParameters, TaskLayoutParameters taskLayoutParameters, SwimlanesV2LayoutParameters swimlanesLayoutParameters, DependencyLayoutParameters dependencyLayoutParameters)
        {
            TimebandLayoutParameters = timebandLayoutParameters;
            TaskLayoutParameters = taskLayoutParameters;
            MilestoneLayoutParameters = milestoneLayoutParameters;
            SwimlanesLayoutParameters = swimlanesLayoutParameters;
            DependencyLayoutParameters = dependencyLayoutParameters;

            // Milestone panels get a negative margin of MilestonePanelOverlapOnTimeband (5) so
            // they overlap the timeband: the top panel in its fourth component and the bottom
            // panel in its second.
            TopMilestonePanelMargin = new Thickness(0, 0, 0, -MilestonePanelOverlapOnTimeband);
            BottomMilestonePanelMargin = new Thickness(0, -MilestonePanelOverlapOnTimeband, 0, 0);
            TopTaskPanelMargin = new Thickness(0, 0, 0, 0);
            BottomTaskPanelMargin = new Thickness(0, 0, 0, 0);
            // Milestones on a task use a fixed overlap of 3, not a named constant; like every
            // margin set here, it can be replaced through the setter after construction.
            TopMilestoneOnTaskPanelMargin = new Thickness(0, 0, 0, -3);
            BottomMilestoneOnTaskPanelMargin = new Thickness(0, -3, 0, 0);
        }

        public MilestoneLayoutParameters MilestoneLayoutParameters { get; set; }

        public TaskLayoutParameters TaskLayoutParameters { get; set; }

        public TimebandLayoutParameters TimebandLayoutParameters { get; set; }

        public SwimlanesV2LayoutParameters SwimlanesLayoutParameters { get; set; }

        public DependencyLayoutParameters DependencyLayoutParameters { get; set; }

        public bool AddLeftAdditionalMargin { get; set; }

        public Thickness TopMilestonePanelMargin { get; set; }
        public Thickness BottomMilestonePanelMargin { get; set; }

        public Thickness TopTaskPanelMargin { get; set; }
        public Thickness BottomTaskPanelMargin { get; set; }

        public Thickness TopMilestoneOnTaskPanelMargin { get; set; }
        public Thickness BottomMilestoneOnTaskPanelMargin { get; set; }

        /// <summary>
        /// Fixed distances used by layout code. As public consts they are compiled into callers, so
        /// changing them needs a rebuild of the dependent code.
        /// </summary>
        public const int MilestonePanelOverlapOnTimeband = 5;
        public const int FlagMilestonePbbToTimebandDistance = 20;
        public const int MilestonePayloadMinDistanceToTimeband = 3;

        public const int FarLeftAdditionalMargin = 0;

        public const int MilestoneOnTaskPayloadMinDistanceToTaskMarker = 3;
        public const int MilestoneonTaskPanelOverlapOnTaskMarker = 5;

        public const int ShapeDistanceToNeighborSlot = 4;

        /// <summary>
        /// Smallest widths allowed for the task and baseline markers, stored as double for use in
        /// layout arithmetic.
        /// </summary>
        public const double TaskMarkerMinWidth = 4;
        public const double BaselineMarkerMinWidth = 4;
    }
}
