/*
 * Panel style that adds one gridline LineStyle to its VisualStyle settings.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class GridlinePanelStyle : VisualStyle
    {
        /// <summary>
        /// A plain auto-property, so it skips the parent-inheriting property store.
        /// </summary>
        public LineStyle GridlineStyle { get; set; }
    }
}
