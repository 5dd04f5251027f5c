/*
 * Shape whose whole outline is one RectCommand, the only member the serializers read for the
 * outline.
 */
namespace LORBEREL.Common.ShapesGeometry.Model
{
    public abstract class RectangleGeometry : ShapeGeometryBase
    {
        public RectCommand Command { get; set; }
        protected RectangleGeometry(double width, double height) : base(width, height)
        {
        }
    }
}
