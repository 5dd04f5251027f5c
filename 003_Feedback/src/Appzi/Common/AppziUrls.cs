/*
 * Holds the survey page and collection endpoint addresses, and builds the path for the browser's
 * user-data folder. GetWebViewTempFolder only builds a path and does not create the folder.
 */
using System;
using System.IO;

namespace Feedback.Appzi.Common
{
    /// <summary>
    /// Appzi web view URL and submission URL.
    /// </summary>
    public static class AppziUrls
    {
        /// <summary>
        /// Defines a standalone Appzi survey meant to be embedded in a non-browser app.
        /// </summary>
        public static string EmbeddableNonBrowserSurveyUrl => "https://w.appzi.io/nba.html";

        /// <summary>
        /// API endpoint for submitting Appzi feedback.
        /// </summary>
        public static string SubmitFeedbackApiEndpoint => ApiEndpoint + "/api/collect";

        /// <summary>
        /// Survey service API root; the APPZI_API_URL environment variable points it elsewhere
        /// (for example at a local stand-in).
        /// </summary>
        public static string ApiEndpoint => Environment.GetEnvironmentVariable("APPZI_API_URL")?.TrimEnd('/') ?? Constants.ApiEndpoint;


        /// <summary>
        /// Returns a temporary folder that Appzi can use for negotiating with an embedded browser.
        /// The folder path is based on the provided BRABETRO temporary folder and a unique GUID.
        /// </summary>
        /// <param name="brabetroTempFolder">The BRABETRO temporary folder path.</param>
        /// <returns>The unique temporary folder path for Appzi.</returns>
        public static string GetWebViewTempFolder(string brabetroTempFolder)
        {
            // Each call adds a new hyphenated 36-character GUID under the given folder, so
            // repeated calls never return the same path.
            return Path.Combine(brabetroTempFolder, Guid.NewGuid().ToString());
        }
    }
}
