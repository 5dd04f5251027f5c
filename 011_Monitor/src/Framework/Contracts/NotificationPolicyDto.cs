/*
 * Holds the notification display window length; the default policy sets 15.
 */
namespace Monitor.Framework.Contracts
{
    internal class NotificationPolicyDto
    {
        public uint NotificationDisplayTimeWindowLength { get; set; }
    }
}
