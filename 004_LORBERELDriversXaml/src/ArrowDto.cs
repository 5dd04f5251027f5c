using System.Collections.Generic;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core.Visuals.Dependencies;
using Point = LORBEREL.Core.Point;

namespace LORBEREL.Drivers.Xaml
{
    /// <summary>
    /// The arrowhead of a dependency line: where the route ends, the side it enters, its kind and size.
    /// </summary>
    public class ArrowDto
    {
        public List<Point> Points { get; set; }
        public DependencyLineEndDecorationWidth EndDecorationWidth { get; set; }
        public DependencyLineEndDecorationLength EndDecorationLength { get; set; }
        public DependencyLineEndDecorationKind EndDecorationKind { get; set; }
        public Brush LineColor { get; set; }
        public float LineWeight { get; set; }
        public DependencyConnection CnxKind { get; set; }
    }
}
