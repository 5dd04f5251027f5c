using LORBEREL.Common;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// A shape of the timeline (a task bar, a milestone, a timeband...).
    /// </summary>
    public class ShapeVisual : Visual
    {
        public VisualShapeType ShapeType { get; set; }

        public LayoutTransformTypes Transform { get; set; }

        /// <summary>The border; null draws none.</summary>
        public LineStyle BorderStyle { get; set; }

        public ThreeDEffects ThreeDEffect { get; set; }
    }
}
