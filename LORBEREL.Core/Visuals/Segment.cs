using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// A straight piece of a connector, from <see cref="Point1"/> to <see cref="Point2"/>; Left, Top, Width and
    /// Height give its bounds.
    /// </summary>
    public class Segment
    {
        public string Name { get; set; }

        public Point Point1 { get; set; }

        public Point Point2 { get; set; }

        public LineType LineType { get; set; }

        public double Top => Math.Min(Point1.Y, Point2.Y);

        public double Left => Math.Min(Point1.X, Point2.X);

        public double Width => Math.Abs(Point2.X - Point1.X);

        public double Height => Math.Abs(Point2.Y - Point1.Y);
    }
}
