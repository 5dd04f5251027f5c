/*
 * Stacking direction, with top-to-bottom as the zero default.
 */
namespace LORBEREL.Common
{
    public enum VerticalFlow
    {
        TopToBottom = 0, 
        BottomToTop = 1, 
    }
}
