/*
 * Notification carrying only the settable name of a dragged shape.
 */
namespace Foundation.Notifications
{
    public class DragShapeNotification
    {
        public string ShapeName { get; set; }
    }
}
