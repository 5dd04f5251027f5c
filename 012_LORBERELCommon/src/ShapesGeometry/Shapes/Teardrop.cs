/*
 * Builds a teardrop with a sharp corner at (width, 0) and a corner at (width, height) rounded by a
 * quadratic curve. A cubic curve then sweeps left from the bottom and back to the start.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Teardrop : PathGeometryBase
    {
        public Teardrop(double width, double height) : base(width, height)
        {
            // The start point and the end of the rounded corner both sit height / 2 from the right
            // edge. If width is below height / 2, both fall at negative x.
            StartPoint = new Point(width - height / 2.0, 0.0);
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, 0.0) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height / 2.0) };
            PathCommand cmd3 = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width - height / 2.0, height)
                {
                    ControlPoint = new Point(width, height)
                }
            };
            // Both control points lie at x = -0.16 * width, so the curve bows out to the left. For
            // width 100 and height 60, the curve's midpoint is ((70 - 48 - 48 + 70) / 8, 30) =
            // (5.5, 30).
            PathCommand cmd4 = new PathCommand
            {
                Command = PathCommands.CubicCurveTo,
                Point = new CubicCurvePoint(width - height / 2.0 , 0.0)
                {
                    ControlPoint1 = new Point(-width * 0.16, height),
                    ControlPoint2 = new Point(-width * 0.16, 0.0)
                }
            };
            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
            // cmd is added again after the cubic curve has closed at StartPoint.
            Commands.Add(cmd);
        }
    }
}
