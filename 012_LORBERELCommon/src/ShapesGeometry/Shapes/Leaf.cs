/*
 * Builds a rectangle with two opposite corners rounded by quadratic curves and the other two left
 * square. From (r, 0) it runs to the square corner (width, 0), goes down the right side and rounds
 * the (width, height) corner. It then runs back to the square corner (0, height), goes up the left
 * side and rounds the (0, 0) corner.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Leaf : PathGeometryBase
    {
        public Leaf(double width, double height) : base(width, height)
        {
            // With width 100 and height 60, roundedition is 30, so each rounded corner takes 30
            // units from both of its sides. The control point of each curve is the box corner
            // itself.
            double roundedition = height / 2; // lower number gives more rounded shape
            StartPoint = new Point(roundedition, 0.0);
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, 0.0) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height - roundedition) };
            PathCommand cmd3 = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width - roundedition, height)
                {
                    ControlPoint = new Point(width, height)
                }
            };
            PathCommand cmd4 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, height) };
            PathCommand cmd5 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, roundedition) };
            PathCommand cmd6 = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(roundedition, 0.0)
                {
                    ControlPoint = new Point(0.0, 0.0)
                }
            };
            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
            Commands.Add(cmd5);
            Commands.Add(cmd6);
            // cmd is added again after cmd6 has returned to StartPoint, which repeats the first
            // edge.
            Commands.Add(cmd);
        }
    }
}
