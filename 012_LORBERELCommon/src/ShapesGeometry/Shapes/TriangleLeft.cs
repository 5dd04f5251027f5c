/*
 * Right-pointing triangle turned 180 degrees about its centre, so it points left.
 */
namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class TriangleLeft : TriangleRight
    {
        public TriangleLeft(double width, double height) : base(width, height)
        {
            RotationDeg = 180;
        }
    }
}
