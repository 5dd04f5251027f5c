/*
 * Converts booleans, visibility and alignment values into PowerPoint interop enums and back, and
 * finds, lists, deletes and ungroups shapes on a slide. GetAllShapes flattens a slide's shapes.
 * For each non-empty group it calls GetChildShapes, which adds the group's children and, if any
 * child passes IsBrabetroShape, ungroups that child's parent group through UngroupShapes instead
 * of adding the group itself. Listing shapes can therefore change the slide. UnlockGroupShape runs
 * before each ungroup and shares a static flag in PptDriverAvailableFeatures, so a single failed
 * unlock turns unlocking off for every later call.
 */
using System;
using System.Collections.Generic;
using NetOffice.PowerPointApi;
using System.Drawing;
using NetOffice.OfficeApi.Enums;
using LORBEREL.Common;
using log4net;
using System.Reflection;
using LORBEREL.Common.Utility;

namespace LORBEREL.Drivers.PptComApi
{
    public static class PptUtils
    {
        /// <summary>
        /// Shared static log4net logger named after the declaring type, used for the
        /// locking-support warning.
        /// </summary>
        public static ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static MsoTextUnderlineType BoolToUnderline(bool value)
        {
            if (value)
            {
                return MsoTextUnderlineType.msoUnderlineSingleLine;
            }

            return MsoTextUnderlineType.msoNoUnderline;
        }

        public static MsoTriState BoolToMsoTriState(bool value)
        {
            return value ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        }

        /// <summary>
        /// Hidden and Collapsed both give msoFalse. An undefined enum value throws a plain
        /// Exception, while ToMsoTriState gives the same mapping but throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static MsoTriState VisibilityToMsoTriState(Visibility visibility)
        {
            switch (visibility)
            {
                case Visibility.Visible:
                    return MsoTriState.msoTrue;
                case Visibility.Hidden:
                    return MsoTriState.msoFalse;
                case Visibility.Collapsed:
                    return MsoTriState.msoFalse;
            }

            throw new Exception("visibility is not defined");
        }

        public static Color GetDarkerColor(Color color, float factor)
        {
            // Only the R, G and B channels and the factor are passed to the conversion helper's
            // LightenColor, and its color is returned as is.
            var convertor = new OfficeTIMELINE.ColorConversion();
            return convertor.LightenColor(color.R, color.G, color.B, factor);
        }

        /// <summary>
        /// Only Left, Center and Right have a mapping; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static MsoParagraphAlignment ToMsoParagraphAlignment(this HorizontalAlignment value)
        {
            switch (value)
            {
                case HorizontalAlignment.Left:
                    return MsoParagraphAlignment.msoAlignLeft;
                case HorizontalAlignment.Center:
                    return MsoParagraphAlignment.msoAlignCenter;
                case HorizontalAlignment.Right:
                    return MsoParagraphAlignment.msoAlignRight;
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        /// <summary>
        /// Unlike the forward mapping this never throws: any other alignment, such as justified,
        /// becomes Left, so a justified paragraph read back and written again ends up left-aligned.
        /// </summary>
        public static HorizontalAlignment ToHorizontalAlignment(this MsoParagraphAlignment value)
        {
            switch (value)
            {
                case MsoParagraphAlignment.msoAlignLeft:
                    return HorizontalAlignment.Left;
                case MsoParagraphAlignment.msoAlignCenter:
                    return HorizontalAlignment.Center;
                case MsoParagraphAlignment.msoAlignRight:
                    return HorizontalAlignment.Right;
                default:
                    return HorizontalAlignment.Left;
            }
        }

        public static MsoTriState ToMsoTriState(this Visibility value)
        {
            switch (value)
            {
                case Visibility.Visible:
                    return MsoTriState.msoTrue;
                case Visibility.Hidden:
                case Visibility.Collapsed:
                    return MsoTriState.msoFalse;
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        /// <summary>
        /// A null or empty name returns null without touching the slide. Any exception from the
        /// name lookup, including one raised by a null slide, also gives null.
        /// </summary>
        public static Shape GetShapeByNameSafe(Slide slide, string shapeName)
        {
            if (string.IsNullOrEmpty(shapeName))
            {
                return null;
            }

            try
            {
                return slide.Shapes[shapeName];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Group shapes with children are replaced in the result by their child shapes, and
        /// sometimes by the group as well. Empty groups and non-group shapes are added as they are.
        /// </summary>
        public static IList<Shape> GetAllShapes(this NetOffice.PowerPointApi.Slide slide)
        {
            var shapesCollection = slide.Shapes;
            var shapesCount = shapesCollection.Count;
            var shapesList = new List<Shape>(shapesCount);
            var topLevelShapes = new List<Shape>(shapesCount);
            // PowerPoint shape collections are 1-based, so the index runs from 1 to Count
            // inclusive.
            for (var shapeIndex = 1; shapeIndex <= shapesCount; shapeIndex++)
            {
                topLevelShapes.Add(shapesCollection[shapeIndex] as Shape);
            }

            // The top-level shapes are captured before any group is processed, so ungrouping later
            // in the loop does not change which shapes are visited.
            foreach (var shape in topLevelShapes)
            {
                if (shape.Type == MsoShapeType.msoGroup)
                {
                    // A group with no items falls through and is added as an ordinary shape.
                    if (shape.GroupItems.Count > 0)
                    {
                        GetChildShapes(shape, shapesList);
                        continue;
                    }
                }

                shapesList.Add(shape);
            }

            return shapesList;
        }

        /// <summary>
        /// Each child is added first. Only the first child that passes IsBrabetroShape decides
        /// which group is ungrouped, and the ungrouping waits until the loop over GroupItems has
        /// finished.
        /// </summary>
        private static void GetChildShapes(Shape shapeGroup, List<Shape> allShapes)
        {
            var shapesInGroup = shapeGroup.GroupItems;
            Shape groupContainingBrabetroElements = null;
            foreach (Shape shapeInGroup in shapesInGroup)
            {
                allShapes.Add(shapeInGroup);
                if (groupContainingBrabetroElements == null && shapeInGroup.IsBrabetroShape())
                {
                    groupContainingBrabetroElements = GetShapeParentGroup(shapeInGroup);
                }
            }

            // Without such a child the group itself is added after its children. Otherwise the
            // group is not added and is ungrouped instead.
            if (groupContainingBrabetroElements == null)
            {
                allShapes.Add(shapeGroup);
            }
            else
            {
                UngroupShapes(groupContainingBrabetroElements);
            }
        }

        /// <summary>
        /// Any exception from reading ParentGroup gives null, which UngroupShapes treats as nothing
        /// to do.
        /// </summary>
        private static Shape GetShapeParentGroup(Shape shape)
        {
            try
            {
                return shape.ParentGroup;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Ungroups the group, then looks inside each resulting shape that is a non-empty group. At
        /// the first child passing IsBrabetroShape it recurses on that child's parent group and
        /// stops scanning that group, so nesting is peeled off level by level until no such child
        /// is left inside a group.
        /// </summary>
        private static void UngroupShapes(Shape groupContainingBrabetroElements)
        {
            if (groupContainingBrabetroElements == null)
            {
                return;
            }

            UnlockGroupShape(groupContainingBrabetroElements);
            var shapesInElementsGroup = groupContainingBrabetroElements.Ungroup();
            foreach (Shape ungroupedPptShape in shapesInElementsGroup)
            {
                // remove x2 groupings and process the nested BRABETRO shapes
                if (ungroupedPptShape.Type == MsoShapeType.msoGroup && ungroupedPptShape.GroupItems.Count > 0)
                {
                    var amountOfShapesInInnerGroup = ungroupedPptShape.GroupItems.Count;
                    for (var i = 1; i <= amountOfShapesInInnerGroup; i++)
                    {
                        var shape = ungroupedPptShape.GroupItems[i];
                        if (shape.IsBrabetroShape())
                        {
                            UngroupShapes(GetShapeParentGroup(shape));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the shape in PowerPoint, then disposes its wrapper through ReleaseObject.
        /// </summary>
        public static void DeleteSafe(this Shape shape)
        {
            shape.Delete();
            ReleaseObject(shape);
        }

        /// <summary>
        /// Disposes the object only if it implements IDisposable; null or non-disposable values do
        /// nothing.
        /// </summary>
        public static void ReleaseObject(this object o)
        {
            (o as System.IDisposable)?.Dispose();
        }

        private static void UnlockGroupShape(Shape groupShape)
        {
            // The whole check is timed by DurationLogger, including the early return.
            using (new DataObjects.DurationLogger("Unlock shapes if manually locked in PowerPoint"))
            {
                // An unknown (null) support flag still attempts the unlock; only an explicit false
                // skips it.
                if (PptDriverAvailableFeatures.PptDriverSupportLockingShapes.HasValue && PptDriverAvailableFeatures.PptDriverSupportLockingShapes == false)
                    return;

                try
                {
                    if (groupShape.IsLockedShape())
                    {
                        groupShape.UnlockShape();
                    }
                }
                catch (Exception)
                {
                    // Any exception from checking or unlocking marks locking as unsupported, so
                    // every later call returns at the flag check.
                    PptDriverAvailableFeatures.SetDriverDoNotSupportLockingShapes();
                    Logger.Warn("Powerpoint does not support lock/unlock grouped shapes feature.");
                }
            }
        }
    }
}
