using System;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Represents the <see cref="SingleScaleShapeStyle"/>
    /// </summary>
    [Serializable]
    public class SingleScaleShapeStyle
    {
        /// <summary>
        /// Gets or sets the single scale shape.
        /// </summary>
        /// <value>
        /// The single scale shape.
        /// </value>
        public TimebandShapes Shape { get; set; }
        /// <summary>
        /// Gets or sets the height of the scale.
        /// </summary>
        /// <value>
        /// The height of the scale.
        /// </value>
        public double Height { get; set; }
    }
}
