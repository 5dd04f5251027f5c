using System.Runtime.CompilerServices;
using Newtonsoft.Json.Serialization;

namespace Feedback.Appzi.Enums
{
    /// <summary>
    /// Kinds of events raised from the survey page; each maps to one inbound message type.
    /// </summary>
    public enum AppziBridgeMessageType
    {
        Ready,
        Submitted,
        Dismissed,
        /// <summary>
        /// Carries an int height as payload.
        /// </summary>
        DesiredHeightChanged,
        /// <summary>
        /// Carries the page's reason string as payload.
        /// </summary>
        SurveyLoadError
    }
}
