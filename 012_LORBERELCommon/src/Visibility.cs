/*
 * Visibility states; Show and AnyZoomLevel are aliases of Visible, zero.
 */
namespace LORBEREL.Common
{
    public enum Visibility
    {
        Visible = 0, Hidden, Collapsed,
        Show = Visible,
        AnyZoomLevel = Visible
    }
}
