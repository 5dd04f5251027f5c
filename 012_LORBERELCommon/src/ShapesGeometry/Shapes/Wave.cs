/*
 * Band with wavy top and bottom edges, built from quadratic curves placed at fractions of width
 * and height. The top runs from (0, 0.2h) through two curves to (w, 0.2h), and the right side
 * drops straight to (w, 0.8h). The bottom returns through two curves to (0, 0.9h), and a line
 * closes the band at the start point.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Wave : PathGeometryBase
    {
        public Wave(double width, double height) : base(width, height)
        {
            StartPoint = new Point(0, height * 0.2);

            // With width 100 and height 50, the start is (0, 10); the curve goes through control
            // (20, 0) to (50, 12.5), and then through (80, 22.5) to (100, 10).
            var firstCommand = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width / 2, height * 0.25)
                { ControlPoint = new Point(width * 0.2, 0) }
            };

            var secondCommand = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width, height * 0.2)
                { ControlPoint = new Point(width * 0.8, height * 0.45) }
            };

            var thirdCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(width, height * 0.8)
            };

            // For the same example, the bottom goes through control (80, 50) to (50, 40), and then
            // through (20, 27.5) to (0, 45).
            var fourthCommand = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width / 2, height * 0.8)
                { ControlPoint = new Point(width * 0.8, height) }
            };

            var fifthCommand = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(0, height * 0.9)
                { ControlPoint = new Point(width * 0.2, height * 0.55) }
            };

            // This line closes the left side back to the start point; unlike in the triangles, no
            // command is added twice.
            var sixthCommand = new PathCommand
            {
                Command = PathCommands.LineTo,
                Point = new Point(0, height * 0.2)
            };

            Commands.Add(firstCommand);
            Commands.Add(secondCommand);
            Commands.Add(thirdCommand);
            Commands.Add(fourthCommand);
            Commands.Add(fifthCommand);
            Commands.Add(sixthCommand);
        }
    }
}
