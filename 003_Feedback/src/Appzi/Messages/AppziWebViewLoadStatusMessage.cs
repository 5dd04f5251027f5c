/*
 * Broadcast on the messenger whenever the survey's load state changes. Both the view model and the
 * controller send it, and AppziVm copies the status it carries into its SurveyStatus.
 */
using Feedback.Appzi.Enums;

namespace Feedback.Appzi.Messages
{
    /// <summary>
    /// Represents a message containing the load status of the Appzi web view.
    /// </summary>
    public class AppziWebViewLoadStatusMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppziWebViewLoadStatusMessage"/> class.
        /// </summary>
        /// <param name="surveyLoadStatus">The load status of the survey.</param>
        public AppziWebViewLoadStatusMessage(SurveyLoadStatus surveyLoadStatus)
        {
            this.SurveyLoadStatus = surveyLoadStatus;
        }

        /// <summary>
        /// Gets the load status of the survey.
        /// </summary>
        public SurveyLoadStatus SurveyLoadStatus { get; set; }
    }
}
