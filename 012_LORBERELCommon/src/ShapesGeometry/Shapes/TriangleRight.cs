/*
 * Triangle with its left edge on x = 0 and its apex at the middle of the right side: (0, 0), then
 * (width, height / 2), then (0, height), then back to (0, 0).
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class TriangleRight : PathGeometryBase
    {
        public TriangleRight(double width, double height) : base(width, height)
        {
            StartPoint = new Point(0, 0);

            var fifthCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(width, height / 2)
            };

            var sixthCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(0, height)
            };

            var seventhCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(0, 0)
            };

            Commands.Add(fifthCommand);
            Commands.Add(sixthCommand);
            Commands.Add(seventhCommand);
            // Adding fifthCommand again repeats the edge to the apex; TriangleLeft reuses this
            // exact outline, rotated 180 degrees.
            Commands.Add(fifthCommand);
        }
    }
}
