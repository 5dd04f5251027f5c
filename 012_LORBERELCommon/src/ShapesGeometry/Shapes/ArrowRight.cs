/*
 * Right-pointing arrow: the left-pointing HorizontalArrowBase outline with RotationDeg 180.
 */
namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class ArrowRight : HorizontalArrowBase
    {
        public ArrowRight(double width, double height) : base(width, height)
        {
            RotationDeg = 180;
        }

    }
}
