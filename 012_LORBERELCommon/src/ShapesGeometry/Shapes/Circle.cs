/*
 * Describes the shape as one rect command covering the whole box, with RadiusX and RadiusY set to
 * half the width and half the height, e.g. 120 × 40 gives 60 and 20.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class Circle : RectangleGeometry
    {
        public Circle(double width, double height) : base(width, height)
        {
            double rx = width / 2;
            double ry = height / 2;
            this.Command = new RectCommand() 
            { 
                Width  = width,
                Height = height, 
                RadiusX = rx,
                RadiusY = ry
            };
        }
    }
}
