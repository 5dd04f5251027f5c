/*
 * Empty marker message whose type alone signals minimizing the download view.
 */
namespace Foundation.FrictionlessUpdate.Messages
{
    public class MinimizeDownloadMessage
    {
    }
}
