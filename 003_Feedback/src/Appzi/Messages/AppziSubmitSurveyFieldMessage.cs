/*
 * Carries a field name and a string value from any part of the app to the service that writes the
 * value into the open survey through the bridge.
 */
namespace Feedback.Appzi.Messages
{
    /// <summary>
    /// Represents a message for submitting a survey field in Appzi.
    /// </summary>
    public class AppziSubmitSurveyFieldMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppziSubmitSurveyFieldMessage"/> class.
        /// </summary>
        /// <param name="fieldName">The name of the survey field.</param>
        /// <param name="value">The value of the survey field.</param>
        public AppziSubmitSurveyFieldMessage(string fieldName, string value)
        {
            // Neither argument is checked here.
            this.FieldName = fieldName;
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets the name of the field to write to in the Appzi survey.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the value to write to the field in the Appzi survey.
        /// </summary>
        public string Value { get; set; }
    }
}
