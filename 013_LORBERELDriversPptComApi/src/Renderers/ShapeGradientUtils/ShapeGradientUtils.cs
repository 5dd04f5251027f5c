/*
 * Compares and writes PowerPoint gradient fills through NetOffice. GradientStopsUtils reads a
 * shape's stops into GradientStopPoint values. CreateGradientComparer passes those, together with
 * a visual's stops, through GradientComparerBuilder into a GradientComparer, whose AreEqual tells
 * whether the two sets match. InsertGradientStops rebuilds a shape's fill from a visual gradient,
 * and the timeband helpers turn gradient fills on timeband shapes into solid fills.
 */
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using NetOffice.PowerPointApi;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NetOffice.OfficeApi.Enums;

namespace LORBEREL.Drivers.PptComApi.Renderers.ShapeGradientUtils
{
    public class GradientComparer
    {
        private readonly List<GradientStopPoint> _shapeList = new List<GradientStopPoint>();
        private readonly List<GradientStopPoint> _shapeVisualList = new List<GradientStopPoint>();

        /// <summary>
        /// The lists are equal only when they have the same length and every shape stop equals some
        /// visual stop. Order is ignored, so stops listed in a different sequence still match.
        /// </summary>
        public bool AreEqual()
        {
            return _shapeList.Count == _shapeVisualList.Count &&
                   _shapeList.All(shape => _shapeVisualList.Any(x => x.Equals(shape)));
        }

        public void AddShapes(List<GradientStopPoint> items)
        {
            _shapeList.AddRange(items);
        }

        public void AddShapesVisual(List<GradientStopPoint> items)
        {
            _shapeVisualList.AddRange(items);
        }
    }

    public class GradientComparerBuilder
    {
        private readonly GradientComparer _comparer;

        public GradientComparer Comparer
        {
            get { return _comparer; }
        }

        public GradientComparerBuilder()
        {
            _comparer = new GradientComparer();
        }

        public GradientComparerBuilder AddShapeGradientStops(NetOffice.OfficeApi.GradientStops shapeGradientStops)
        {
            var shapeGradientStopsList = GradientStopsUtils.GetShapeGradientStops(shapeGradientStops);
            _comparer.AddShapes(shapeGradientStopsList);

            return this;
        }

        public GradientComparerBuilder AddShapeVisualGradientStops(List<GradientStopPoint> gradientStops)
        {
            _comparer.AddShapesVisual(gradientStops);
            
            return this;
        }
    }

    public class GradientStopsUtils
    {
        public static void InsertGradientStops(Shape shape, FillFormat shapeFill, GradientColorBrush visualGradient)
        {
            // TwoColorGradient switches the fill to a gradient with its own two stops, and the
            // visual's GradientType is cast to int and passed as the variant.
            shapeFill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, (int)visualGradient.GradientType);
            shapeFill.RotateWithObject = visualGradient.RotateWithShape.ToMsoTriState();
            shapeFill.Visible = MsoTriState.msoTrue;

            // The shape's outline is hidden whenever a gradient is applied.
            shape.Line.Use(l => l.Visible = MsoTriState.msoFalse);

            shapeFill.GradientStops.Use(gradientStops =>
            {
                foreach (var gradientPoint in visualGradient.GradientStops)
                {
                    // Each visual stop is inserted at its own Index, which shifts the existing
                    // stops after it.
                    gradientStops.Insert(
                        gradientPoint.Color.RgbToInt(),
                        gradientPoint.Position,
                        gradientPoint.Transparence,
                        gradientPoint.Index);
                }

                // With N visual stops at indices 1 to N, the two stops from TwoColorGradient end
                // up at N+1 and N+2. Deleting N+1 twice removes both, because the second delete
                // hits the stop that moved down. For example, 3 visual stops put the originals at
                // 4 and 5, and both deletes target 4.
                var lastGradientStop = visualGradient.GradientStops.Count;

                gradientStops.DeleteSafe(lastGradientStop + 1);
                gradientStops.DeleteSafe(lastGradientStop + 1);
            });
        }

        public static GradientComparer CreateGradientComparer(FillFormat shapeFill, GradientColorBrush visualGradient)
        {
            return shapeFill.GradientStops.Use(shapeGradientStops =>
                new GradientComparerBuilder()
                    .AddShapeGradientStops(shapeGradientStops)
                    .AddShapeVisualGradientStops(visualGradient.GradientStops)
                    .Comparer);
        }

        public static List<GradientStopPoint> GetShapeGradientStops(NetOffice.OfficeApi.GradientStops fillGradientStops)
        {
            var gradientStopPoints = new List<GradientStopPoint>();
            var gradientStopsCount = 0;

            // The counter numbers the stops from 1 in enumeration order, and each COM color is
            // turned from an OLE value into a Color.
            foreach (NetOffice.OfficeApi.GradientStop stop in fillGradientStops)
            {
                gradientStopsCount++;
                gradientStopPoints.Add(new GradientStopPoint(
                    (LORBEREL.Common.Dom.Color)ColorTranslator.FromOle(stop.Color.RGB),
                    stop.Position,
                    stop.Transparency,
                    gradientStopsCount));
            }

            return gradientStopPoints;
        }

        public static void SetSolidBackgroundToTimeband(Shape shape, VisualShapeType shapeType)
        {
            // Only these eight timeband shape types are affected; any other type leaves the fill
            // as it is.
            var isTimeband = shapeType == VisualShapeType.Timeband ||
                             shapeType == VisualShapeType.InlineTimeband ||
                             shapeType == VisualShapeType.FooterTimeband ||
                             shapeType == VisualShapeType.HeaderTimeband ||
                             shapeType == VisualShapeType.ElapsedTimeTimeband ||
                             shapeType == VisualShapeType.InlineElapsedTimeTimeband ||
                             shapeType == VisualShapeType.HeaderElapsedTimeTimeband ||
                             shapeType == VisualShapeType.FooterElapsedTimeTimeband;

            if (isTimeband)
            {
                SetSolidBackground(shape);
            }
        }
        
        private static void SetSolidBackground(Shape shape)
        {
            // Only gradient fills are replaced; a fill of any other type is left untouched.
            if (ShapeHasGradient(shape))
            {
                shape.Fill.Use(f => f.Solid());
            }
        }
        
        public static bool ShapeHasGradient(Shape shape)
        {
            return shape.Fill.Use(f => f.Type) == MsoFillType.msoFillGradient;
        }
    }
} 
