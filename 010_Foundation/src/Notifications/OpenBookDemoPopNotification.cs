/*
 * Empty notification class whose type is its only information.
 */
namespace Foundation.Notifications
{
    public class OpenBookDemoPopNotification
    {

    }
}
