/*
 * Builds a box with all four corners cut diagonally, all cut sizes taken from the shorter side.
 * The top-left and bottom-right cuts are large and the other two are small.
 */
using System;
using System.Linq;

using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Modern : PathGeometryBase
    {
        public Modern(double width, double height)
            : base(width, height)
        {
            double min = Math.Min(width, height);
            // For 200 × 40: min = 40, cutSide = 6 and cutEdge = 20.
            double cutSide = min * 0.15f;
            double cutEdge = min * 0.5f;

            StartPoint = new Point(cutEdge, 0);

            // The path order is (20,0), (194,0), (200,6), (200,20), (180,40), (6,40), (0,34),
            // (0,20), back to (20,0), then on to (194,0) again.
            var lineTo1 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - cutSide, 0) };
            var lineTo2 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, cutSide) };
            var lineTo3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, height - cutEdge) };
            var lineTo4 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width - cutEdge, height) };
            var lineTo5 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(cutSide, height) };
            var lineTo6 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, height - cutSide) };
            var lineTo7 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, height - cutSide) };
            var lineTo8 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(cutEdge, 0) };
            var lineTo9 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, cutEdge) };

            Commands.Add(lineTo1);
            Commands.Add(lineTo2);
            Commands.Add(lineTo3);
            Commands.Add(lineTo4);
            Commands.Add(lineTo5);
            Commands.Add(lineTo6);
            Commands.Add(lineTo7);
            // Commands follow the Add order, not the declaration order, so lineTo9 (left edge)
            // comes before lineTo8 (top-left cut).
            Commands.Add(lineTo9);
            Commands.Add(lineTo8);
            Commands.Add(lineTo1);
        }
    }
}
