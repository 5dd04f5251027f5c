/*
 * Empty marker message that Downloader sends when a download finishes successfully.
 */
namespace Foundation.FrictionlessUpdate.Messages
{
    public class DownloadCompletedMessage
    {
    }
}
