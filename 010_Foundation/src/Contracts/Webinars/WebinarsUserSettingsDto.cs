/*
 * Flags for whether the webinars button was clicked and whether do-not-show was chosen.
 */
namespace Foundation.Contracts.Webinars
{
    public class WebinarsUserSettingsDto
    {
        public bool WebinarsButtonClicked { get; set; }
        public bool WebinarsDoNotShowClicked { get; set; }
    }
}
