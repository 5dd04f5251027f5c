/*
 * Describes a rectangle with rounded corners whose radius comes from the width alone.
 */
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class SquareRounded : RectangleGeometry
    {
        public SquareRounded(double width, double height) : base(width, height)
        {
            // A width of 80 gives a radius of 20, whatever the height is.
            double ratio = width / 4;
            Command = new RectCommand
            {
                Width = width,
                Height = height,
                RadiusX = ratio,
                RadiusY = ratio
            };
        }
    }
}
