/*
 * Holds the values NotificationUiLauncher passes as quoted command-line arguments; a null field
 * becomes an empty quoted argument.
 */
namespace Monitor.Framework.Contracts
{
    internal class NotificationUIDto
    {
        public string CampaignId { get; set; }
        public string ClientId { get; set; }
        public string ImageUrl { get; set; }
        public string ImageLocalPath { get; set; }
        public string H1Text { get; set; }
        public string H2Text { get; set; }
        public string ActionButtonUrl { get; set; }
    }
}
