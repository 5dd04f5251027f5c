/*
 * Builds a downward block arrow: a triangular head from y0 down to the bottom tip, and a shaft
 * that covers the middle half of the width up to y = 0.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class VerticalArrowBase : PathGeometryBase
    {
        const double Ratio = 1.75; // 7/4

        public VerticalArrowBase(double width, double height)
            : base(width, height)
        {
            // Head height is normally width / 2, measured up from the bottom, but becomes height /
            // 2 for squat boxes: 40 × 100 gives 100 / 20 = 5 and y0 = 80, while 80 × 60 gives 1.5
            // < 1.75 and y0 = 30.
            var y0 = height - width / 2;
            if(height / (width / 2) < Ratio)
                y0 = height / 2;

            StartPoint = new Point(width / 2, height);
            // The first command goes to the start point itself, a zero-length segment; it is added
            // again last to close the outline at the tip.
            var lineTo1 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width / 2, height) };
            var lineTo2 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, y0) };
            var lineTo3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width / 4, y0) };
            var lineTo4 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width / 4, 0) };
            var lineTo5 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width * 3 / 4, 0) };
            var lineTo6 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width * 3 / 4, y0) };
            var lineTo7 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, y0) };

            Commands.Add(lineTo1);
            Commands.Add(lineTo2);
            Commands.Add(lineTo3);
            Commands.Add(lineTo4);
            Commands.Add(lineTo5);
            Commands.Add(lineTo6);
            Commands.Add(lineTo7);
            Commands.Add(lineTo1);
        }

    }
}
