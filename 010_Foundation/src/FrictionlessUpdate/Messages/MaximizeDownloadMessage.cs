/*
 * Empty marker message whose type alone signals maximizing the download view.
 */
namespace Foundation.FrictionlessUpdate.Messages
{
    public class MaximizeDownloadMessage
    {
    }
}
