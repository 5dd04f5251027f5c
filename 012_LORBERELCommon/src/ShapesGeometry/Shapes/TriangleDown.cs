/*
 * Triangle with its top edge along y = 0 and its apex at the bottom centre: from (0, 0) it goes to
 * (width, 0), down to (width / 2, height), back to (0, 0), then along the top edge again.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class TriangleDown : PathGeometryBase
    {
        public TriangleDown(double width, double height) : base(width, height)
        {
            StartPoint = new Point(0, 0);

            var tenthCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(width, 0)
            };

            var eleventhCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(width / 2, height)
            };

            var twelfthCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(0, 0)
            };

            Commands.Add(tenthCommand);
            Commands.Add(eleventhCommand);
            Commands.Add(twelfthCommand);
            // Adding tenthCommand a second time traces the top edge twice, and the same object
            // appears twice in Commands.
            Commands.Add(tenthCommand);
        }
    }
}
