using System.Collections.Generic;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using Point = LORBEREL.Core.Point;

namespace LORBEREL.Drivers.Xaml
{
    /// <summary>
    /// A dependency line to draw: its route, colour, weight, dash and the radius of its elbows.
    /// </summary>
    public class ConnectorDto
    {
        public Brush LineColor { get; set; }
        public float LineWeight { get; set; }
        public double ElbowRadius { get; set; }
        public LineType LineType { get; set; }
        public List<Point> Points { get; set; }
    }
}
