/*
 * String keys for values stored per session. Some keys are public static fields, which can be
 * reassigned at run time, and the rest are getter-only properties returning a literal.
 */
namespace Foundation.Contracts.Session
{
    public static class SessionKeys
    {
        public static string SessionId = "Id";
        public static string PresentationsWithBrabetroTabAccessed => "PresentationsWithBrabetroTabAccessed";
        public static string PresentationsSlidesIdsWithOlderDomWarningDisplayedDictionary =>
            "PresentationsSlidesIdsWithOlderDomWarningDisplayedDictionary";
        public static string PresentationsSlidesIdsWithNewerDomWarningDisplayedDictionary =>
            "PresentationsSlidesIdsWithNewerDomWarningDisplayedDictionary";
        public static string PresentationsSlidesIdsFreePlusProWarningDisplayedDictionary =>
            "PresentationsSlidesIdsFreePlusProWarningDisplayedDictionary";
        public static string SessionStartTimestamp => "SessionStartTimestamp";
        public static string ZenmerioTriggerAddNewSwimlane => "ZenmerioTriggerAddNewSwimlane";
        /// <summary>
        /// AmplitudeSessionId, SelectedElementType and SelectedElementStyle are writable static
        /// fields like SessionId, unlike the getter-only keys above.
        /// </summary>
        public static string AmplitudeSessionId = "AmplitudeSessionId";
        public static string SelectedElementType = "SelectedElementType";
        public static string SelectedElementStyle = "SelectedElementStyle";
    }
}
