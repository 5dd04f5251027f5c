/*
 * Up-pointing arrow: the downward VerticalArrowBase outline with RotationDeg 180.
 */
namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class ArrowUp: VerticalArrowBase
    {
        public ArrowUp(double width, double height) : base(width, height)
        {
            RotationDeg = 180;
        }
    }
}
