using System;

namespace LORBEREL.Common.Dom.Mapping
{
    /// <summary>
    ///     Represents the <see cref="TimebandMap" /> of a <see cref="TimelineDocument" />.
    /// </summary>
    [Serializable]
    public sealed class TimebandMap
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the elapsed time shape.
        /// </summary>
        /// <value>
        /// The name of the elapsed time shape.
        /// </value>
        public string ElapsedTimeShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the today marker shape.
        /// </summary>
        /// <value>
        /// The name of the today marker shape.
        /// </value>
        public string TodayMarkerShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the today marker text shape.
        /// </summary>
        /// <value>
        /// The name of the today marker text shape.
        /// </value>
        public string TodayMarkerTextShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the right ends caps shape.
        /// </summary>
        /// <value>
        /// The name of the right ends caps shape.
        /// </value>
        public string RightEndCapsShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the left ends caps shape.
        /// </summary>
        /// <value>
        /// The name of the left ends caps shape.
        /// </value>
        public string LeftEndCapsShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the elapsed rectangle shape.
        /// </summary>
        /// <value>
        /// The name of the elapsed rectangle shape.
        /// </value>
        public string ElapsedRectangleShapeName { get; set; }

        #endregion
    }
}
