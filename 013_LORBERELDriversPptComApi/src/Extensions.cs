/*
 * Gathers extension helpers for the PowerPoint COM wrappers: disposal of wrapper objects, text
 * coloring, a marker tag stored on shapes, cleanup of orphaned marked shapes, and conversions
 * between Office enums and the timeline DOM's line, shape and arrowhead types. Use wraps each COM
 * call so the wrapper is disposed even if the callback throws, and SetTextColor chains it through
 * every intermediate object. Orphan cleanup first restores visibility of a matching hidden
 * document item, then deletes the shape. The line and arrowhead conversions fall back to a default
 * value, while the milestone and task shape conversions throw on unknown types.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using log4net;
using NetOffice;
using NetOffice.Exceptions;
using NetOffice.OfficeApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core;
using System.Reflection;
using System.Windows;
using System.Drawing;

namespace LORBEREL.Drivers.PptComApi
{
    public static class Extensions
    {
        /// <summary>
        /// Tag name and value pair written by MarkAsBrabetroShape. IsBrabetroShape requires the
        /// stored value to match exactly.
        /// </summary>
        private const string BrabetroMarkerShapeName = "BrabetroMarkerShape";
        private const string BrabetroMarkerShapeValue = "BRABETRO";

        /// <summary>
        /// In this class only DeleteSafe writes to this logger.
        /// </summary>
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Runs the action on a COM wrapper and disposes the wrapper in finally, so it is released
        /// even when the action throws. A null wrapper is skipped without calling the action.
        /// </summary>
        public static void Use<T>(this T comObject, Action<T> action) where T : IDisposable
        {
            if (comObject == null) return;
            try
            {
                action(comObject);
            }
            finally
            {
                comObject.Dispose();
            }
        }

        /// <summary>
        /// Same disposal rule as the action overload, but returns the callback's result. A null
        /// wrapper yields default(TResult), for example null for reference types or 0 for int.
        /// </summary>
        public static TResult Use<T, TResult>(this T comObject, Func<T, TResult> func) where T : IDisposable
        {
            if (comObject == null) return default(TResult);
            try
            {
                return func(comObject);
            }
            finally
            {
                comObject.Dispose();
            }
        }

        /// <summary>
        /// Sets the fill color of the whole text range. Each wrapper in the chain TextFrame2,
        /// TextRange, Font, Fill is disposed as soon as its nested call finishes.
        /// </summary>
        internal static void SetTextColor(this Shape shape, System.Drawing.Color color, MsoThemeColorIndex themeColorIndex)
        {
            shape.TextFrame2.Use(tf => tf.TextRange.Use(tr => tr.Font.Use(font => font.Fill.Use(target =>
            {
                // msoNotThemeColor means the explicit RGB color is used. Any other index applies
                // that theme color instead, and the color argument is ignored.
                if (themeColorIndex == MsoThemeColorIndex.msoNotThemeColor)
                {
                    // ToOle converts the color to the OLE integer form that the RGB property
                    // takes.
                    var rgb = System.Drawing.ColorTranslator.ToOle(color);

                    // The fore color and back color both receive the same value.
                    target.ForeColor.Use(fc => fc.RGB = rgb);
                    target.BackColor.Use(bc => bc.RGB = rgb);
                }
                else
                {
                    target.ForeColor.Use(fc => fc.ObjectThemeColor = themeColorIndex);
                    target.BackColor.Use(bc => bc.ObjectThemeColor = themeColorIndex);
                }
            }))));
        }

        public static void MarkAsBrabetroShape(this Shape shape)
        {
            // Adds the marker tag that IsBrabetroShape later checks for.
            shape.Tags.Use(tags =>
                tags.Add(BrabetroMarkerShapeName, BrabetroMarkerShapeValue)
            );
        }

        public static void UnmarkAsBrabetroShape(this Shape shape)
        {
            shape.Tags.Use(tags =>
                tags.Delete(BrabetroMarkerShapeName)
            );
        }

        /// <summary>
        /// Reports whether the marker tag holds the expected value. A shape whose COM object is
        /// gone or unreadable raises one of the caught exceptions and is reported as unmarked
        /// instead of failing the caller.
        /// </summary>
        public static bool IsBrabetroShape(this Shape shape)
        {
            try
            {
                using (Tags shapeTags = shape.Tags)
                {
                    return shapeTags[BrabetroMarkerShapeName] == BrabetroMarkerShapeValue;
                }
            }
            catch (Exception ex) when (ex is PropertyGetCOMException || 
                                       ex is COMException || 
                                       ex is ObjectDisposedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gradient stop indexes are 1-based. An index below 1 or above Count is skipped silently,
        /// and any failure during deletion is logged rather than thrown.
        /// </summary>
        public static void DeleteSafe(this GradientStops stops, int index)
        {
            try
            {
                if (index <= stops.Count && index >= 1)
                    stops.Delete(index);
            }
            catch (Exception ex)
            {
                Logger.Error("Cannot delete a gradient stop object", ex);
            }
        }

        /// <summary>
        /// Maps an Office dash style to the DOM line type, with unlisted styles falling back to
        /// Solid. Square dots and round dots both map to Dotted.
        /// </summary>
        public static LineType AsDomLineType(this MsoLineDashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case MsoLineDashStyle.msoLineSolid:
                    return LineType.Solid;
                case MsoLineDashStyle.msoLineSquareDot:
                case MsoLineDashStyle.msoLineRoundDot:
                    return LineType.Dotted;
                case MsoLineDashStyle.msoLineDash:
                    return LineType.DottedReverse;
                case MsoLineDashStyle.msoLineDashDot:
                    return LineType.DottedReverseDouble;
                case MsoLineDashStyle.msoLineLongDash:
                    return LineType.DottedAndDashed;
                case MsoLineDashStyle.msoLineLongDashDot:
                    return LineType.DottedAndDashedReverse;
                case MsoLineDashStyle.msoLineLongDashDotDot:
                    return LineType.SquaredDot;
                default:
                    return LineType.Solid;
            }
        }

        /// <summary>
        /// Inverse of AsDomLineType, but not an exact round trip: msoLineRoundDot becomes Dotted
        /// and comes back as msoLineSquareDot.
        /// </summary>
        public static MsoLineDashStyle AsPPTLineType(this LineType domLineType)
        {
            switch (domLineType)
            {
                case LineType.Solid:
                    return MsoLineDashStyle.msoLineSolid;
                case LineType.Dotted:
                    return MsoLineDashStyle.msoLineSquareDot;
                case LineType.DottedReverse:
                    return MsoLineDashStyle.msoLineDash;
                case LineType.DottedReverseDouble:
                    return MsoLineDashStyle.msoLineDashDot;
                case LineType.DottedAndDashed:
                    return MsoLineDashStyle.msoLineLongDash;
                case LineType.DottedAndDashedReverse:
                    return MsoLineDashStyle.msoLineLongDashDot;
                case LineType.SquaredDot:
                    return MsoLineDashStyle.msoLineLongDashDotDot;
                default:
                    return MsoLineDashStyle.msoLineSolid;
            }
        }

        /// <summary>
        /// The document is updated first, then the shape is removed through PptUtils.DeleteSafe.
        /// </summary>
        public static void CorrectBrabetroOrphanedShape(this Shape shape, TimelineDocument doc, VisualNameParser nameParser)
        {
            ResetVisibilityWhenOrphanedShapeHasCorrespondingItem(doc, nameParser);

            PptUtils.DeleteSafe(shape);
        }

        /// <summary>
        /// Searches milestones, tasks, swimlane milestones, swimlane tasks and swimlane-attached
        /// milestones, in that order, for a hidden item with the parsed Id. It makes the first
        /// match visible and stops. Each search is skipped when the parsed element type equals the
        /// type named in its condition, and if nothing matches, the document is unchanged.
        /// </summary>
        private static void ResetVisibilityWhenOrphanedShapeHasCorrespondingItem(TimelineDocument doc, VisualNameParser nameParser)
        {
            if (nameParser.ElementType != VisualTimelineElementType.Milestone)
            {
                Milestone milestone = doc.Milestones.FirstOrDefault(b => b.Id == nameParser.Id && !b.Style.IsVisible);
                if (milestone != null)
                {
                    milestone.Style.IsVisible = true;
                    return;
                }
            }

            if (nameParser.ElementType != VisualTimelineElementType.Task)
            {
                Task task = doc.Tasks.FirstOrDefault(b => b.Id == nameParser.Id && !b.Style.IsVisible);
                if (task != null)
                {
                    task.Style.IsVisible = true;
                    return;
                }
            }

            if (nameParser.ElementType != VisualTimelineElementType.SwimlaneTextBlock)
            {
                SwimlaneMilestone swimlaneMilestone = doc.GetAllSwimlanesMilestones().FirstOrDefault(b => b.Id == nameParser.Id && !b.Style.IsVisible);
                if (swimlaneMilestone != null)
                {
                    swimlaneMilestone.Style.IsVisible = true;
                    return;
                }
            }

            if (nameParser.ElementType != VisualTimelineElementType.SwimlaneTaskTextBlock)
            {
                // Swimlane tasks keep their visibility on the task definition's style, not on the
                // swimlane task itself.
                SwimlaneTask swimlaneTask = doc.GetAllSwimlanesTasks().FirstOrDefault(b => b.Id == nameParser.Id && !b.TaskDefinition.Style.IsVisible);
                if (swimlaneTask != null)
                {
                    swimlaneTask.TaskDefinition.Style.IsVisible = true;
                    return;
                }
            }

            if (nameParser.ElementType != VisualTimelineElementType.SwimlaneTaskTextBlock)
            {
                Milestone swimlaneAttachedMilestone = doc.GetAllSwimlaneAttachedMilestones().FirstOrDefault(b => b.Id == nameParser.Id && !b.Style.IsVisible);
                if (swimlaneAttachedMilestone != null)
                {
                    swimlaneAttachedMilestone.Style.IsVisible = true;
                    return;
                }
            }
        }

        public static MsoTriState ToMsoTriState(this bool value)
        {
            return value ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        public static bool ToBool(this MsoTriState value)
        {
            // Only msoTrue counts as true; msoFalse, msoCTrue and every other tri-state value give
            // false.
            return value == MsoTriState.msoTrue;
        }

        public static MsoTextUnderlineType ToUnderlineStyle(this bool value)
        {
            return value ? MsoTextUnderlineType.msoUnderlineSingleLine : MsoTextUnderlineType.msoNoUnderline;
        }

        /// <summary>
        /// Maps an autoshape type back to a milestone shape. Any type not listed throws
        /// ArgumentException.
        /// </summary>
        public static MilestoneShapes ToMilestoneShapes(this MsoAutoShapeType shapeType, float? rotation, bool? isVisible)
        {
            switch (shapeType)
            {
                case MsoAutoShapeType.msoShapeFlowchartMerge:
                    // Flowchart-merge covers three milestone shapes. If isVisible is false, the
                    // result is the no-back, no-border variant. Otherwise, a rotation equal to the
                    // 90-degree constant gives LeftTriangle, and anything else, including a null
                    // rotation, gives DownTriangle. A null isVisible is not false, so it goes on
                    // to the rotation test.
                    return isVisible == false ? MilestoneShapes.DownTriangleNoBackNoBorder :
                        (rotation.Equals(ShapeRotationValues.Rotation90Degrees) ? MilestoneShapes.LeftTriangle : MilestoneShapes.DownTriangle);
                case MsoAutoShapeType.msoShapeWave:
                    return MilestoneShapes.Flag;
                case MsoAutoShapeType.msoShapeIsoscelesTriangle:
                    return MilestoneShapes.Triangle;
                case MsoAutoShapeType.msoShapeDiamond:
                    return MilestoneShapes.Diamond;
                case MsoAutoShapeType.msoShape5pointStar:
                    return MilestoneShapes.Star5Point;
                case MsoAutoShapeType.msoShape8pointStar:
                    return MilestoneShapes.Star8Point;
                case MsoAutoShapeType.msoShapeUpArrow:
                    return MilestoneShapes.UpArrow;
                case MsoAutoShapeType.msoShapeDownArrow:
                    return MilestoneShapes.DownArrow;
                case MsoAutoShapeType.msoShapeRoundedRectangle:
                    return MilestoneShapes.RoundedSquare;
                case MsoAutoShapeType.msoShapeRectangle:
                    return MilestoneShapes.Square;
                case MsoAutoShapeType.msoShapeChevron:
                    return MilestoneShapes.Chevron;
                case MsoAutoShapeType.msoShapeFlowchartManualOperation:
                    return MilestoneShapes.Trapezoid;
                case MsoAutoShapeType.msoShapeOval:
                    return MilestoneShapes.Circle;
                case MsoAutoShapeType.msoShapeCross:
                    return MilestoneShapes.Cross;
                case MsoAutoShapeType.msoShapeRound2DiagRectangle:
                    return MilestoneShapes.RoundedDiagonalSquare;
                case MsoAutoShapeType.msoShapeTear:
                    return MilestoneShapes.Tear;
                case MsoAutoShapeType.msoShapeParallelogram:
                    return MilestoneShapes.Parallelogram;
                case MsoAutoShapeType.msoShapeHeart:
                    return MilestoneShapes.Heart;
                default:
                    throw new ArgumentException("shapeType");
            }
        }

        /// <summary>
        /// Maps an autoshape type to a task shape. Any type not listed throws ArgumentException.
        /// </summary>
        public static TaskShapes ToTaskShapes(this MsoAutoShapeType shapeType, float? adjustments1)
        {
            switch (shapeType)
            {
                case MsoAutoShapeType.msoShapeRectangle:
                    return TaskShapes.Rectangle;
                case MsoAutoShapeType.msoShapeRoundedRectangle:
                    // The rounded rectangle splits on its first adjustment: a value equal to
                    // Adjustment1F selects the RoundAdj0 variant, and any other value or null
                    // selects plain RoundedRectangle.
                    return adjustments1 == ShapeAdjustmentsValues.Adjustment1F ? TaskShapes.RoundedRectangleRoundAdj0 : TaskShapes.RoundedRectangle;
                case MsoAutoShapeType.msoShapePentagon:
                    return TaskShapes.Pentagon;
                case MsoAutoShapeType.msoShapeChevron:
                    return TaskShapes.Chevron;
                case MsoAutoShapeType.msoShapeRightArrow:
                    return TaskShapes.RightArrow;
                case MsoAutoShapeType.msoShapeLeftRightArrow:
                    return TaskShapes.LeftRightArrow;
                case MsoAutoShapeType.msoShapeSnip2DiagRectangle:
                    return TaskShapes.SnippedDiagonalRectangle;
                case MsoAutoShapeType.msoShapeRound2DiagRectangle:
                    return TaskShapes.RoundedDiagonalRectangle;
                default:
                    throw new ArgumentException("shapeType");
            }
        }

        /// <summary>
        /// Every style other than msoArrowheadNone becomes Triangle, because the default case
        /// returns the same value as the triangle case.
        /// </summary>
        public static DependencyLineEndDecorationKind AsDomArrowheadLineKind(this MsoArrowheadStyle arrowheadStyle)
        {
            switch (arrowheadStyle)
            {
                case MsoArrowheadStyle.msoArrowheadNone:
                    return DependencyLineEndDecorationKind.None;

                case MsoArrowheadStyle.msoArrowheadTriangle:
                    return DependencyLineEndDecorationKind.Triangle;
                default:
                    return DependencyLineEndDecorationKind.Triangle;
            }
        }

        /// <summary>
        /// Unlisted widths, such as a mixed value, fall back to Narrow.
        /// </summary>
        public static DependencyLineEndDecorationWidth AsDomArrowheadLineWidth(this MsoArrowheadWidth arrowheadWidth)
        {
            switch (arrowheadWidth)
            {
                case MsoArrowheadWidth.msoArrowheadNarrow:
                    return DependencyLineEndDecorationWidth.Narrow;
                case MsoArrowheadWidth.msoArrowheadWidthMedium:
                    return DependencyLineEndDecorationWidth.Medium;
                case MsoArrowheadWidth.msoArrowheadWide:
                    return DependencyLineEndDecorationWidth.Wide;
                default:
                    return DependencyLineEndDecorationWidth.Narrow;
            }
        }

        /// <summary>
        /// Unlisted lengths fall back to Short, matching the Narrow fallback used for widths.
        /// </summary>
        public static DependencyLineEndDecorationLength AsDomArrowheadLineLength(this MsoArrowheadLength arrowheadLength)
        {
            switch (arrowheadLength)
            {
                case MsoArrowheadLength.msoArrowheadShort:
                    return DependencyLineEndDecorationLength.Short;
                case MsoArrowheadLength.msoArrowheadLengthMedium:
                    return DependencyLineEndDecorationLength.Medium;
                case MsoArrowheadLength.msoArrowheadLong:
                    return DependencyLineEndDecorationLength.Long;
                default:
                    return DependencyLineEndDecorationLength.Short;

            }
        }
    }
}
