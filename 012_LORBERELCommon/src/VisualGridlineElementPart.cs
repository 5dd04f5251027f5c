/*
 * Gridline parts: shape above is 0, shape below is 1.
 */
namespace LORBEREL.Common
{
    public enum VisualGridlineElementPart
    {
        ShapeAbove = 0, 
        ShapeBelow = 1, 
    }
}
