/*
 * Static identifiers for the product-feedback survey; each read of the Guid property parses the
 * Guid anew.
 */
using System;

namespace Foundation.AppziSurvey
{
    public class AppziSurveyIds
    {
        public static Guid ProductFeedbackSurveyId => new Guid("00000000-0000-0000-0000-000000000000");
        public static string PortalId => "YOUR_APPZI_PORTAL_ID";
    }
}
