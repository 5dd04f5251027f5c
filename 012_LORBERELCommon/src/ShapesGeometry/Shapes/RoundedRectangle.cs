/*
 * Describes a rectangle whose corner radius is half its shorter side.
 */
using System;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class RoundedRectangle : RectangleGeometry
    {
        public RoundedRectangle(double width, double height) : base(width, height)
        {
            // For a 200 by 60 box the radius is 30, so each short side is spanned entirely by two
            // corner radii.
            double ratio = Math.Min(width, height) / 2.0;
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
