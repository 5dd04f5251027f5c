/*
 * Carries the download percentage; Downloader sends one per chunk when the total length is known.
 */
namespace Foundation.FrictionlessUpdate.Messages
{
    public class DownloadProgressMessage
    {
        public int ProgressPercentage { get; set; }
    }
}
