namespace Feedback.Appzi.Messages
{
    /// <summary>
    /// Represents a message used to close a window.
    /// </summary>
    public class CloseWindowMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseWindowMessage"/> class.
        /// </summary>
        public CloseWindowMessage() { }
    }
}
