/*
 * Groups the fixed distances used when routing dependency lines past text and shapes. The values
 * mix double and int types.
 */
namespace LORBEREL.Common
{
    public class DependencyLayoutParameters
    {
        #region Constructors

        /// <summary>
        /// All properties are get-only, so this constructor is the only place these values are set,
        /// and every instance carries the same numbers.
        /// </summary>
        public DependencyLayoutParameters()
        {
            MinTextDistanceFromDependencyLine = 3;
            DefaultElbowWidth = 4;
            DefaultMilestoneSpacingHeight = 2;
            DefaultTaskSpacingHeight = 5;
            MinDistanceToPassVerticallyByShape = 2;
        }

        #endregion

        #region Properties

        public double MinTextDistanceFromDependencyLine { get; }

        public int DefaultMilestoneSpacingHeight { get; }

        public int DefaultTaskSpacingHeight { get; }

        public double DefaultElbowWidth { get; }

        /// <summary>
        /// The minimum distance possible for the section of the line crossing the shape area.
        /// </summary>
        public int MinDistanceToPassVerticallyByShape { get; }

        #endregion
    }
}
