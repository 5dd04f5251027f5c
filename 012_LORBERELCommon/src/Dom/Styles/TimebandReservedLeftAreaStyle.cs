/*
 * Stores the width reserved at the timeband's left for the activity header, with IsSet marking
 * whether it was assigned. TimelineStyleBuilder creates it with IsSet false and width 0.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// <see cref="TimebandReservedLeftAreaStyle"/>
    /// </summary>
    [Serializable]
    public class TimebandReservedLeftAreaStyle
    {
        /// <summary>
        /// Gets or sets the width of the timeband resrved left area.
        /// </summary>
        /// <value>
        /// The width of the timeband resrved left area.
        /// </value>
        public double ActivityHeaderWidth { get; set; }

        public bool IsSet { get; set; }
    }
}
