/*
 * Describes a plain rectangle: the size goes to the base, and Command becomes a RectCommand with
 * the same width and height and both corner radii set to zero.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Rectangle : RectangleGeometry
    {
        public Rectangle(double width, double height) : base(width, height)
        {
            Command = new RectCommand
            {
                Width = width,
                Height = height,
                RadiusX = 0.0,
                RadiusY = 0.0
            };
        }
    }
}
