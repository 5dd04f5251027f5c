/*
 * Draws a chevron as a closed six-point polygon whose tip and rear notch are both fixed fractions
 * of the width.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class ChevronMiletone : PathGeometryBase
    {
        public ChevronMiletone(double width, double height)  : base(width, height)
            {
	            StartPoint = new Point(0, 0);

                // With width 100 and height 40 the path runs (0,0), (70,0), (100,20), (70,40),
                // (0,40), (30,20), back to (0,0); the tip and the notch are each 30% of the width
                // deep.
                var lineTo1 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width * 70 / 100, 0) };
                var lineTo2 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width, height / 2) };
                var lineTo3 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width * 70 / 100, height ) };
                var lineTo4 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, height) };
                var lineTo5 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(width * 30 / 100, height / 2) };
                var lineTo6 = new PathCommand() { Command = PathCommands.LineTo, Point = new Point(0, 0) };

                Commands.Add(lineTo1);
                Commands.Add(lineTo2);
                Commands.Add(lineTo3);
                Commands.Add(lineTo4);
                Commands.Add(lineTo5);
                Commands.Add(lineTo6);
                // The first segment is appended again after returning to the start, so the path
                // ends at (70% of width, 0).
                Commands.Add(lineTo1);
       }
     }
}
