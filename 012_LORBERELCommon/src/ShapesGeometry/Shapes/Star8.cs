/*
 * Builds an eight-pointed star from sixteen straight segments. Four tips lie at the middles of the
 * box edges and four more at the corners of a square inset by one eighth. Between each pair of
 * neighbouring tips the outline dips to a notch on a side of that inset square.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Star8 : PathGeometryBase
    {
        public Star8(double width, double height) : base(width, height)
        {
            // (width - 0.75 * width) / 2 equals width / 8, and yPad is likewise height / 8. For an
            // 80 by 80 box the pads are 10 and the middle is 40. That gives tips (0,40), (10,10),
            // (40,0), (70,10), (80,40), (70,70), (40,80) and (10,70), with notches such as (10,30)
            // and (30,10).
            double xPad = (width - (0.75 * width))/2.0;
            double yPad = (height - (0.75 * height)) / 2.0;
            double middleX = width / 2.0;
            double middleY = height / 2.0;

            StartPoint = new Point(0.0, middleY);
            // From the left tip the path climbs the left side of the inset square to its corner
            // tip, then runs along its top edge to the top tip, and continues round all four sides
            // the same way.
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(xPad, middleY - yPad) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(xPad, yPad) };
            PathCommand cmd3 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(middleX - xPad, yPad) };
            PathCommand cmd4 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(middleX, 0.0) };
            PathCommand cmd5 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(middleX + xPad, yPad) };
            PathCommand cmd6 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - xPad, yPad) };
            PathCommand cmd7 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - xPad, middleY - yPad) };
            PathCommand cmd8 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, middleY) };
            PathCommand cmd9 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - xPad, middleY + yPad) };
            PathCommand cmd10 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - xPad, height - yPad) };
            PathCommand cmd11 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(middleX + xPad, height - yPad) };
            PathCommand cmd12 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(middleX, height) };
            PathCommand cmd13 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(middleX - xPad, height - yPad) };
            PathCommand cmd14 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(xPad, height - yPad) };
            PathCommand cmd15 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(xPad, middleY + yPad) };
            PathCommand cmd16 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0, middleY) };

            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
            Commands.Add(cmd5);
            Commands.Add(cmd6);
            Commands.Add(cmd7);
            Commands.Add(cmd8);
            Commands.Add(cmd9);
            Commands.Add(cmd10);
            Commands.Add(cmd11);
            Commands.Add(cmd12);
            Commands.Add(cmd13);
            Commands.Add(cmd14);
            Commands.Add(cmd15);
            Commands.Add(cmd16);
            // cmd is appended once more after cmd16 has returned to StartPoint, so the first edge
            // is repeated.
            Commands.Add(cmd);
        }
    }
}
