using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LORBEREL.Drivers.Xaml
{
    /// <summary>
    /// A polyline whose elbows are rounded with arcs of <see cref="Radius"/> (less where a segment is too short
    /// for it: an arc takes at most half of each segment it joins, all of the first and last one).
    /// </summary>
    public class ArcPolyline : Shape
    {
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register(
            nameof(Points), typeof(PointCollection), typeof(ArcPolyline),
            new FrameworkPropertyMetadata(new PointCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(
            nameof(Radius), typeof(double), typeof(ArcPolyline),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public PointCollection Points
        {
            get => (PointCollection)GetValue(PointsProperty);
            set => SetValue(PointsProperty, value);
        }

        public double Radius
        {
            get => (double)GetValue(RadiusProperty);
            set => SetValue(RadiusProperty, value);
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                var points = Points;
                var geometry = new StreamGeometry();
                if (points == null || points.Count < 2)
                {
                    return geometry;
                }

                using (var context = geometry.Open())
                {
                    context.BeginFigure(points[0], false, false);
                    for (var i = 1; i < points.Count - 1; i++)
                    {
                        var previous = points[i - 1];
                        var corner = points[i];
                        var next = points[i + 1];
                        var incoming = corner - previous;
                        var outgoing = next - corner;
                        var radius = Math.Min(Radius, Math.Min(
                            i == 1 ? incoming.Length : incoming.Length / 2,
                            i == points.Count - 2 ? outgoing.Length : outgoing.Length / 2));
                        if (radius <= 0 || incoming.Length == 0 || outgoing.Length == 0)
                        {
                            context.LineTo(corner, true, true);
                            continue;
                        }

                        incoming.Normalize();
                        outgoing.Normalize();
                        var arcStart = corner - incoming * radius;
                        var arcEnd = corner + outgoing * radius;
                        var clockwise = Vector.CrossProduct(incoming, outgoing) > 0;
                        context.LineTo(arcStart, true, true);
                        context.ArcTo(arcEnd, new Size(radius, radius), 0, false,
                            clockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise, true, true);
                    }

                    context.LineTo(points[points.Count - 1], true, true);
                }

                geometry.Freeze();
                return geometry;
            }
        }
    }
}
