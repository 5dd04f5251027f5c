/*
 * Builds a left-pointing block arrow: a triangular head from x = 0 to x0, and a shaft that covers
 * the middle 70% of the height out to the right edge.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class HorizontalArrowBase : PathGeometryBase
    {
        const double Ratio = 1.75; // 7/4

        public HorizontalArrowBase(double width, double height)
            : base(width, height)
        {
            var x0 = height / 2;
            // Head length is normally height / 2 but drops to width / 2 for narrow boxes: 100 × 40
            // gives 100 / 20 = 5 and x0 = 20, while 30 × 40 gives 1.5 < 1.75 and x0 = 15.
            if(width / (height / 2) < Ratio)
                x0 = width / 2;

            StartPoint = new Point(0, 0);
            var lineTo1 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, height / 2) };
            var lineTo2 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(x0, 0) };
            var lineTo3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(x0, height * 0.15) };
            var lineTo4 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, height * 0.15) };
            var lineTo5 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, height *0.85) };
            var lineTo6 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(x0, height * 0.85) };
            var lineTo7 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(x0, height) };

            Commands.Add(lineTo1);
            Commands.Add(lineTo2);
            Commands.Add(lineTo3);
            Commands.Add(lineTo4);
            Commands.Add(lineTo5);
            Commands.Add(lineTo6);
            Commands.Add(lineTo7);
            // lineTo1 is added again to return from (x0, height) to the tip.
            Commands.Add(lineTo1);
        }

    }
}
