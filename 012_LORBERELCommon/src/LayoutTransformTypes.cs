/*
 * Flip transforms; FlipHorizontal and FlipVertical are aliases of values one and two.
 */
namespace LORBEREL.Common
{
    public enum LayoutTransformTypes 
    {
        None = 0, 
        HorizontalFlip = 1,
        VerticalFlip = 2,
        FlipHorizontal = HorizontalFlip,
        FlipVertical = VerticalFlip
    }
}
