/*
 * Builds a five-pointed star from ten straight segments that alternate between outer tips and
 * inner corners. It starts at the left tip (0, 0.38 * height) and goes round back to it, and every
 * fraction is mirrored about x = width / 2.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Star5 : PathGeometryBase
    {
        public Star5(double width, double height) : base(width, height)
        {
            StartPoint = new Point(0, height*0.38);
            // The outer tips are the left and right points at 0.38 of height, the top point (width
            // / 2, 0), and two feet at 0.2 and 0.8 of width on y = height. The inner corners sit
            // at 0.33, 0.638 and 0.83 of height.
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(Width * .35, height * .33) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width / 2.0, 0) };
            PathCommand cmd3 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width * .65, height * .33) };
            PathCommand cmd4 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height * .38) };
            PathCommand cmd5 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width * .75, height * .638) };
            PathCommand cmd6 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width * .8, height) };
            PathCommand cmd7 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width / 2.0, height * 0.83) };
            PathCommand cmd8 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width * .2, height) };
            PathCommand cmd9 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width * .25, height * .638) };
            PathCommand cmd10 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0, height * .38) };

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
            // After cmd10 returns to the start, cmd is added again, which repeats the first edge.
            Commands.Add(cmd);
        }
    }
}
