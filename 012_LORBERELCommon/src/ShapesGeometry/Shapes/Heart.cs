/*
 * Builds a heart from four cubic Bézier segments. It starts at the notch between the lobes, curves
 * over the right lobe, runs down to the tip at (width / 2, height), comes up the left lobe and
 * returns to the notch. Each half mirrors the other about x = width / 2.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Heart : PathGeometryBase
    {
        public Heart(double width, double height) : base(width, height)
        {
            // y sets the notch depth and y2 sets the height where each lobe meets the side of the
            // box. For height 100 they are 30 and 35.
            double y = (0.3 * height);
            double y2 = (0.35 * height);

            double pad = 0.1; // epsilon used to fill rounding area between left & right side of heart
            StartPoint = new Point(width / 2, y);
            // Right lobe: both control points sit on y = 0, which pulls the curve up to the top
            // edge. The first control point is shifted right of centre by width * pad.
            PathCommand cmd = new PathCommand
            {
                Command = PathCommands.CubicCurveTo,
                Point = new CubicCurvePoint(width, y2)
                {
                    ControlPoint1 = new Point(width / 2 + width * pad, 0.0),
                    ControlPoint2 = new Point(width, 0.0)
                }
            };
            // Right side running down to the tip, with control points at 60% and 70% of height.
            PathCommand cmd2 = new PathCommand
            {
                Command = PathCommands.CubicCurveTo,
                Point = new CubicCurvePoint(width / 2, height)
                {
                    ControlPoint1 = new Point(width, height * .6),
                    ControlPoint2 = new Point(width * .8, height * .7)
                }
            };
            PathCommand cmd3 = new PathCommand
            {
                Command = PathCommands.CubicCurveTo,
                Point = new CubicCurvePoint(0.0, y2)
                {
                    ControlPoint1 = new Point(width * .2, height * .7),
                    ControlPoint2 = new Point(0.0, height * .6)
                }
            };
            // The last curve ends exactly at StartPoint, so the outline closes without a repeated
            // segment.
            PathCommand cmd4 = new PathCommand
            {
                Command = PathCommands.CubicCurveTo,
                Point = new CubicCurvePoint(width / 2, y)
                {
                    ControlPoint1 = new Point(0.0, 0.0),
                    ControlPoint2 = new Point(width / 2 - width * pad, 0.0)
                }
            };
            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
        }
    }
}
