using System;

namespace Feedback.Appzi.Common
{
    /// <summary>
    /// Appzi automatically generated IDs for products, portals and product feedback surveys.
    /// </summary>
    public static class AppziIds
    {
        /// <summary>
        /// Unique ID for the <see cref="Guid"/> survey.
        /// </summary>
        public static Guid ProductFeedbackSurveyId => new Guid("00000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Unique ID for the <see cref="string"/> Appzi portal used.
        /// </summary>
        public static string PortalId => "YOUR_PORTAL_ID";
    }
}
