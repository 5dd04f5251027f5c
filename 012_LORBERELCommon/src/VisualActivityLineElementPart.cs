/*
 * Activity line parts: shape above is 0, shape below is 1.
 */
namespace LORBEREL.Common
{
    public enum VisualActivityLineElementPart
    {
        ShapeAbove = 0,
        ShapeBelow = 1
    }
}
