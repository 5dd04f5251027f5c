/*
 * The scroll viewer that an AlroLor ListView looks for among its ancestors to centre the
 * selected item.
 */
namespace AlroLor.Scrolling.ScrollViewer
{
    public class ScrollViewer : System.Windows.Controls.ScrollViewer
    {
    }
}
