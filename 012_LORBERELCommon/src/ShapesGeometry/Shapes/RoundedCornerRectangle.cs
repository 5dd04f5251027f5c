/*
 * Describes a rectangle with equal corner radii sized in proportion to its shorter side.
 */
using System;
using LORBEREL.Common.ShapesGeometry.Model;

namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class RoundedCornerRectangle : RectangleGeometry
    {
        public RoundedCornerRectangle(double width, double height, double cornersRadiusRatio = 0.14) : base(width, height)
        {
            // The radius is min(width, height) times the ratio, so a 200 by 100 box with the
            // default 0.14 gets a radius of 14.
            var radius = Math.Min(width, height) * cornersRadiusRatio ;
            Command = new RectCommand
            {
                Width = width,
                Height = height,
                RadiusX = radius,
                RadiusY = radius
            };
        }
    }
}
