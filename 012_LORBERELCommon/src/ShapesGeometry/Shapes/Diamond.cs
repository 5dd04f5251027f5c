/*
 * Builds a diamond whose corners are the midpoints of the box edges. It starts at the middle of
 * the y = 0 edge and draws lines to the right-middle, bottom-middle and left-middle points, then
 * back to the start.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Diamond : PathGeometryBase
    {
        public Diamond(double width, double height) : base(width, height)
        {
            StartPoint = new Point(width / 2, 0.0);
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height / 2) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width / 2, height) };
            PathCommand cmd3 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, height / 2) };
            PathCommand cmd4 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width / 2, 0.0) };
            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
            // The first segment is appended again after the closing one, repeating the edge to
            // (width, height / 2).
            Commands.Add(cmd);
        }
    }
}
