/*
 * Empty class carrying no data; its type alone identifies the notification.
 */
namespace Foundation.Notifications
{
    public class CloseBookDemoPopNotification
    {

    }
}
