/*
 * Wraps an event raised by the embedded survey. MessageType decides which receiver acts on it. The
 * runtime type of Payload depends on MessageType, such as an int height for DesiredHeightChanged
 * or a payload object for ready and submit events, so receivers pattern-match before using it.
 */
using Feedback.Appzi.Enums;

namespace Feedback.Appzi.Messages
{
    /// <summary>
    /// Represents a message for a survey event in the Appzi messaging system.
    /// </summary>
    public class SurveyEventMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurveyEventMessage"/> class.
        /// </summary>
        /// <param name="messageType">The type of the Appzi bridge message.</param>
        public SurveyEventMessage(AppziBridgeMessageType messageType)
        {
            this.MessageType = messageType;
        }

        /// <summary>
        /// Gets the type of the Appzi bridge message.
        /// </summary>
        public AppziBridgeMessageType MessageType { get; }

        /// <summary>
        /// Gets or sets the payload of the survey event message.
        /// </summary>
        public object? Payload { get; set; }
    }
}
