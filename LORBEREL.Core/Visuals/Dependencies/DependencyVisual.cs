using System;
using System.Collections.Generic;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Core.Visuals.Dependencies
{
    /// <summary>
    /// A dependency line routed through <see cref="Points"/> (a point at each change of direction), with an
    /// arrowhead at its end.
    /// </summary>
    public class DependencyVisual : Visual
    {
        public IReadOnlyList<Point> Points { get; set; } = new List<Point>();

        public Point FirstPoint => Points[0];

        public Point LastPoint => Points[Points.Count - 1];

        public Point PenultimatePoint => Points[Points.Count - 2];

        /// <summary>The length of the last segment of the route.</summary>
        public double LastRoutingSegmentWidth => Math.Abs(LastPoint.X - PenultimatePoint.X) + Math.Abs(LastPoint.Y - PenultimatePoint.Y);

        public float LineWeight { get; set; }

        public LineType LineType { get; set; }

        public DependencyLineEndDecorationKind EndDecorationKind { get; set; }

        public DependencyLineEndDecorationWidth EndDecorationWidth { get; set; }

        public DependencyLineEndDecorationLength EndDecorationLength { get; set; }

        /// <summary>The radius of the rounded elbows; 0 draws sharp ones.</summary>
        public double Radius { get; set; }

        /// <summary>The length of the arrowhead along the last segment.</summary>
        public double EndArrowWidth { get; set; }

        public DependencyConnection CnxKind { get; set; } = new DependencyConnection();

        public DependencyDefinition DataContext { get; set; }
    }

    /// <summary>
    /// The sides of the elements where a dependency line ends.
    /// </summary>
    public class DependencyConnection
    {
        public VisualDependencyConnectionKind CnxDestination { get; set; }
    }
}
