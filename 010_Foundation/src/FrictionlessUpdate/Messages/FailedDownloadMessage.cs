/*
 * Empty marker message sent when a download fails, but not on a real cancel.
 */
namespace Foundation.FrictionlessUpdate.Messages
{
    public class FailedDownloadMessage
    {
    }
}
