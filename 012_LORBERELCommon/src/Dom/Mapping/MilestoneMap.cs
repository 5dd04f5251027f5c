using System;

namespace LORBEREL.Common.Dom.Mapping
{
    /// <summary>
    ///     Represents a milestone map of a <see cref="TimelineDocument" />.
    /// </summary>
    [Serializable]
    public sealed class MilestoneMap
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the milestone identifier.
        /// </summary>
        /// <value>
        ///     The milestone identifier.
        /// </value>
        public Guid MilestoneId { get; set; }

        /// <summary>
        /// Gets or sets the name of the title shape.
        /// </summary>
        /// <value>
        /// The name of the title shape.
        /// </value>
        public string TitleShapeName { get; set; }

        /// <summary>
        /// Gets or sets the name of the date shape.
        /// </summary>
        /// <value>
        /// The name of the date shape.
        /// </value>
        public string DateShapeName { get; set; }

        /// <summary>
        /// Gets or sets the name of the marker shape.
        /// </summary>
        /// <value>
        /// The name of the marker shape.
        /// </value>
        public string MarkerShapeName { get; set; }

        /// <summary>
        /// Gets or sets the name of the connector shape.
        /// </summary>
        /// <value>
        /// The name of the connector shape.
        /// </value>
        public string ConnectorShapeName { get; set; }

        #endregion
    }
}
