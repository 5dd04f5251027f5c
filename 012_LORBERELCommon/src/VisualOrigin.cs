/*
 * Anchor points, implicitly numbered from TopLeft 0 to CenterRight 6.
 */
namespace LORBEREL.Common
{
    public enum VisualOrigin
    {
        TopLeft, TopRight, Middle, BottomLeft, BottomRight, CenterLeft, CenterRight
    }
}
