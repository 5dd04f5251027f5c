/*
 * Builds a horizontal arrow with a head at each end as one closed ten-point polygon that starts
 * and ends at the left tip at mid-height.
 */
using System;
using System.Linq;

using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class DoubleArrow : PathGeometryBase
    {
        public DoubleArrow(double width, double height)
            : base(width, height)
        {
            // rozmiary ograniczone przez promien lewego i prawego trójkąta
            double r = Math.Min(width, height) / 2;
            // th is the shaft thickness, 60% of the height, centred so that (height − th) / 2 is
            // left free above and below it.
            double th = 0.6 * height;

            StartPoint = new Point(0, height/2);

            // Each head is r wide. For width 200 and height 40: r = 20 and the gap is 8, giving
            // (20,0), (20,8), (180,8), (180,0), (200,20), (180,40), (180,32), (20,32), (20,40),
            // (0,20).
            var move2 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(r, 0) };
            var move3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(r, (height - th) / 2) };
            // When width is not more than height, r = width / 2, so width − r equals r; the shaft
            // shrinks to zero length and the two heads meet in the middle.
            var move4 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - r, (height - th) / 2) };
            var move5 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - r, 0) };
            var move6 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, height/2) };
            var move7 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - r, height) };
            var move8 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - r, height - (height - th) / 2) };
            var move9 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(r, height - (height - th) / 2) };
            var move10 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(r, height) };
            var move11 = new PathCommand()
            {
                Command = PathCommands.LineTo,
                Point = new Point(0, height / 2)
            };

            Commands.Add(move2);
            Commands.Add(move3);
            Commands.Add(move4);
            Commands.Add(move5);
            Commands.Add(move6);
            Commands.Add(move7);
            Commands.Add(move8);
            Commands.Add(move9);
            Commands.Add(move10);
            Commands.Add(move11);
            // move2 is added a second time, so the path retraces its first edge after closing at
            // the left tip.
            Commands.Add(move2);
        }
    }
}
