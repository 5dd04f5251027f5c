/*
 * Plain model for shape outlines: an immutable Point, two subclasses that add Bézier control
 * points, a rectangle with corner radii, and PathCommand, whose Command kind tells the serializers
 * which Point subclass to cast Point to.
 */
namespace LORBEREL.Common.ShapesGeometry.Model
{
    public class CubicCurvePoint : Point
    {
        public Point ControlPoint1 { get; set; }
        public Point ControlPoint2 { get; set; }

        public CubicCurvePoint(double x, double y) : base(x, y)
        {
        }
    }

    public class RectCommand
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }

    public class Point
    {
        /// <summary>
        /// Only the constructor sets X and Y, so an end point cannot move after creation, though
        /// control points stay replaceable.
        /// </summary>
        public double X { get; private set; }
        public double Y { get; private set; }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class QuadricPoint : Point
    {
        public Point ControlPoint { get; set; }

        public QuadricPoint(double x, double y) : base(x, y)
        {
        }
    }

    public class PathCommand
    {
        public Point Point { get; set; }
        public PathCommands Command { get; set; }
    }
}
