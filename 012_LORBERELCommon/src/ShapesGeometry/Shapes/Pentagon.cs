/*
 * Builds a five-sided arrow pointing toward +x: a rectangle starting at x = 0 whose right end
 * tapers to a point at (width, height / 2).
 */
using System;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Pentagon : PathGeometryBase
    {
        public Pentagon(double width, double height) : base(width, height)
        {
            StartPoint = new Point(0, 0);
            // The taper length is half the shorter side. With width 100 and height 40 it is 20, so
            // the flat edges end at x = 80 and the point sits at (100, 20).
            double pathRatio = Math.Min(width, height) / 2.0;
            PathCommand cmd = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - pathRatio, 0) };
            PathCommand cmd2 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width, height / 2.0) };
            PathCommand cmd3 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(width - pathRatio, height) };
            PathCommand cmd4 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, height) };
            PathCommand cmd5 = new PathCommand { Command = PathCommands.LineTo, Point = new Point(0.0, 0.0) };
            Commands.Add(cmd);
            Commands.Add(cmd2);
            Commands.Add(cmd3);
            Commands.Add(cmd4);
            Commands.Add(cmd5);
            // cmd is appended again after cmd5 has closed the outline at (0, 0).
            Commands.Add(cmd);
        }
    }
}
