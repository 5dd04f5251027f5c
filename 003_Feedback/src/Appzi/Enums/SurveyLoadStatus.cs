namespace Feedback.Appzi.Enums
{
    /// <summary>
    /// Load state of the survey.
    /// </summary>
    public enum SurveyLoadStatus
    {
        Loading,
        Ready,
        /// <summary>
        /// Failed corresponds to a received load error.
        /// </summary>
        Failed
    }
}
