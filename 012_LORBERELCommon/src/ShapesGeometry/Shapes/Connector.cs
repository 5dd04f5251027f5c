/*
 * Traces an open three-sided bracket: down the left edge, along the bottom and up the right edge.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Connector : PathGeometryBase
    {
        public Connector(double width, double height) : base(width, height)
        {
            StartPoint = new Point(0, 0);

            var lineTo1 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, height) };
            var lineTo2 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, height) };
            // No command returns to (0, 0), so the top edge is never part of the path.
            var lineTo3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, 0) };

            Commands.Add(lineTo1);
            Commands.Add(lineTo2);
            Commands.Add(lineTo3);
        }
    }
}
