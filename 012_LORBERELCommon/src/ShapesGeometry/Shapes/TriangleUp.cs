/*
 * Downward triangle rotated 180 degrees about its centre, so its apex points up.
 */
namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class TriangleUp : TriangleDown
    {
        public TriangleUp(double width, double height) : base(width, height)
        {
            RotationDeg = 180;
        }
    }
}
