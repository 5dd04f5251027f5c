/*
 * Carries the size, visual shape type and layout transform for one shape geometry request.
 */
using LORBEREL.Common.ShapesConversion;

namespace LORBEREL.Common.ShapesGeometry
{
    public class ShapeRequest
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public VisualShapeType ShapeType { get; set; }
        public LayoutTransformTypes Transform { get; set; }
    }
}
