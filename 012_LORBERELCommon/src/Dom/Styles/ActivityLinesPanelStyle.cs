using System;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Style of the <see cref="ActivityLinesPanel"/>
    /// </summary>
    [Serializable]
    public class ActivityLinesPanelStyle : VisualStyle
    {
        /// <summary>
        /// Gets or sets the grid line style.
        /// </summary>
        /// <value>
        /// The grid line style.
        /// </value>
        public LineStyle ActivityLineStyle { get; set; }
    }
}
