/*
 * Builds a new fallback notification policy on each call, with a window length of 15.
 */
using Monitor.Framework.Contracts;

namespace Monitor.Notifications
{
    internal class DefaultNotificationPolicy
    {
        public static NotificationPolicyDto Get() => new NotificationPolicyDto
        {
            NotificationDisplayTimeWindowLength = 15
        };
    }
}
