/*
 * Builds a plus-shaped outline inside a width-by-height box. The constructor passes the size to
 * the base, sets StartPoint on the upper arm, and appends LineTo segments that walk the twelve
 * corners and return to the start.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Cross : PathGeometryBase
    {
        public Cross(double width, double height) : base(width, height)
        {
            // The arm inset comes from height alone and is used on both axes. With width 100 and
            // height 80 it is 20, which gives corners (20,0), (80,0), (80,20), (100,20), (100,60)
            // and so on. If width is below height / 2, width minus the inset falls below the
            // inset, and the left and right corners swap sides.
            double initGeometryRatio = height / 4;
            StartPoint = new Point(initGeometryRatio, 0.0);
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - initGeometryRatio, 0.0) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - initGeometryRatio, initGeometryRatio) };
            PathCommand cmd3 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, initGeometryRatio) };
            PathCommand cmd4 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height - initGeometryRatio) };
            PathCommand cmd5 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - initGeometryRatio, height - initGeometryRatio) };
            PathCommand cmd6 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - initGeometryRatio, height) };
            PathCommand cmd7 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(initGeometryRatio, height) };
            PathCommand cmd8 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(initGeometryRatio, height - initGeometryRatio) };
            PathCommand cmd9 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, height - initGeometryRatio) };
            PathCommand cmd10 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, initGeometryRatio) };
            PathCommand cmd11 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(initGeometryRatio, initGeometryRatio) };
            PathCommand cmd12 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(initGeometryRatio, 0.0) };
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
            // cmd is appended a second time after cmd12 has returned to StartPoint, so the list
            // ends by repeating the first edge.
            Commands.Add(cmd);
        }
    }
}
