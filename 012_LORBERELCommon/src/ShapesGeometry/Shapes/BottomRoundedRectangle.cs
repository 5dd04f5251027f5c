/*
 * Builds a rectangle outline with quadratic-curve rounding on its two bottom corners and square
 * top corners. The path starts at the top-left corner, runs down the left side, across the bottom
 * and up the right side, then returns to the start.
 */
using System;
using System.Linq;

using LORBEREL.Common.ShapesGeometry.Model;
namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class BottomRoundedRectangle : PathGeometryBase
    {
        public BottomRoundedRectangle(double width, double height, double cornersRadiusRatio = 0.14)
            : base(width, height)
        {
            // The radius scales with the shorter side, e.g. 200 × 50 with the default 0.14 gives r
            // = 7, so the curves stay proportional on long thin bars.
            var r = Math.Min(width, height) *cornersRadiusRatio;
            StartPoint = new Point(0, 0);

            var lineTo1 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, height - r) };
            // Each curve's control point is the square corner it replaces, pulling the edge from
            // (0, height − r) round to (r, height).
            var lineTo2 = new PathCommand
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(r, height) { ControlPoint = new Point(0, height) },
            };
            var lineTo3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - r , height) };
            var lineTo4 = new PathCommand                
            {
                Command = PathCommands.QuadricCurveTo,
                Point = new QuadricPoint(width, height - r) { ControlPoint = new Point(width, height) },
            };
            var lineTo5 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, 0) };
            var lineTo6 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, 0) };

            Commands.Add(lineTo1);
            Commands.Add(lineTo2);
            Commands.Add(lineTo3);
            Commands.Add(lineTo4);
            Commands.Add(lineTo5);
            Commands.Add(lineTo6);

        }

    }
}
