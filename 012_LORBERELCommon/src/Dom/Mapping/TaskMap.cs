using System;

namespace LORBEREL.Common.Dom.Mapping
{
    /// <summary>
    ///     Represents a task map of a <see cref="TimelineDocument" />.
    /// </summary>
    [Serializable]
    public sealed class TaskMap
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the task identifier.
        /// </summary>
        /// <value>
        ///     The task identifier.
        /// </value>
        public Guid TaskId { get; set; }
        /// <summary>
        /// Gets or sets the name of the title shape.
        /// </summary>
        /// <value>
        /// The name of the title shape.
        /// </value>
        public string TitleShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the duration text shape.
        /// </summary>
        /// <value>
        /// The name of the duration text shape.
        /// </value>
        public string DurationTextShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the marker shape.
        /// </summary>
        /// <value>
        /// The name of the marker shape.
        /// </value>
        public string MarkerShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the vertical left connector shape.
        /// </summary>
        /// <value>
        /// The name of the vertical left connector shape.
        /// </value>
        public string VerticalLeftConnectorShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the vertical right connector shape.
        /// </summary>
        /// <value>
        /// The name of the vertical right connector shape.
        /// </value>
        public string VerticalRightConnectorShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the horizontal connector shape.
        /// </summary>
        /// <value>
        /// The name of the horizontal connector shape.
        /// </value>
        public string HorizontalConnectorShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the left date shape.
        /// </summary>
        /// <value>
        /// The name of the left date shape.
        /// </value>
        public string LeftDateShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the right date shape.
        /// </summary>
        /// <value>
        /// The name of the right date shape.
        /// </value>
        public string RightDateShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the percentage marker shape.
        /// </summary>
        /// <value>
        /// The name of the percentage marker shape.
        /// </value>
        public string PercentageMarkerShapeName { get; set; }
        /// <summary>
        /// Gets or sets the name of the percentage text shape.
        /// </summary>
        /// <value>
        /// The name of the percentage text shape.
        /// </value>
        public string PercentageTextShapeName { get; set; }

        #endregion
    }
}
