/*
 * Root of the shape model: Width and Height are fixed at construction and size the SVG canvas,
 * mask and rotation centre.
 */
namespace LORBEREL.Common.ShapesGeometry.Model
{
    public abstract class ShapeGeometryBase
    {
        public double Width { get; private set; }
        public double Height { get; private set; }

        protected ShapeGeometryBase(double width, double height)
        {
            Width = width;
            Height = height;
        }
    }
}
