/*
 * Defines ArrowDown and ArrowLeft, which add no behavior and pass width and height unchanged to
 * their base classes.
 */
namespace LORBEREL.Common.ShapesGeometry.Shapes
{
    public class ArrowDown : VerticalArrowBase
    {
        public ArrowDown(double width, double height) : base(width, height)
        {
        }
    }

    public class ArrowLeft : HorizontalArrowBase
    {
        public ArrowLeft(double width, double height) : base(width, height)
        {
        }
    }
}
