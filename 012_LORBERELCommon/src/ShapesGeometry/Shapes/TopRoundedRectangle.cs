/*
 * Builds a rectangle whose two corners on y = 0 are rounded by quadratic curves while the two on y
 * = height stay square. It starts at (0, height), goes up the left side, across y = 0, down the
 * right side and back along y = height.
 */
using System;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class TopRoundedRectangle : PathGeometryBase
    {
        public TopRoundedRectangle(double width, double height, double cornersRadiusRatio = 0.14) : base(width, height)
        {
            // The radius is the shorter side times the ratio. A 200 by 100 box with 0.14 gets 14,
            // so the left side ends at (0, 14) and the first curve reaches (14, 0).
            double radius = Math.Min(width, height) * cornersRadiusRatio;
            StartPoint = new Point(0.0, height);
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, radius) };
            // Each corner curve uses the box corner as its control point.
            PathCommand cmd2 = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(radius, 0.0)
                {
                    ControlPoint = new Point(0.0, 0.0)
                }
            };
            PathCommand cmd3 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - radius, 0.0) };
            PathCommand cmd4 = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width, radius)
                {
                     ControlPoint = new Point(width, 0.0)
                }
            };
            PathCommand cmd5 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height) };
            // cmd6 ends at StartPoint, so the outline closes without repeating a segment.
            PathCommand cmd6 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, height) };
            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
            Commands.Add(cmd5);
            Commands.Add(cmd6);
        }
    }
}
