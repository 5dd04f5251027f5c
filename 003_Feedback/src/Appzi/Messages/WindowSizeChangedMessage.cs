/*
 * Asks the window to resize, and either dimension may be null to leave that side as it is. A
 * height-only change sets only Height, while the survey's ready event sets both.
 */
namespace Feedback.Appzi.Messages
{
    /// <summary>
    /// Represents a message indicating a change in window size.
    /// </summary>
    public class WindowSizeChangedMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowSizeChangedMessage"/> class.
        /// </summary>
        /// <param name="height">The new height of the window. Null if not changed.</param>
        /// <param name="width">Optional new width of the window. Null if not changed.</param>
        public WindowSizeChangedMessage(double? height = null, double? width = null)
        {
            this.Height = height;
            this.Width = width;
        }

        /// <summary>
        /// Gets the new height of the window.
        /// </summary>
        public double? Height { get; }

        /// <summary>
        /// Gets the new width of the window.
        /// </summary>
        public double? Width { get; }
    }
}
