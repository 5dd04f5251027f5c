/*
 * Describes how the critical path is drawn: a line style for the path, a title color, a background
 * and border for shapes, and a style option. It extends VisualStyle and takes these members over
 * from another instance when non-font, non-color settings are applied.
 */
using System;
using LORBEREL.Common.ColorProvider;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.Dependencies
{
    /// <summary>
    /// Style of the critical path.
    /// </summary>
    [Serializable]
    public class CriticalPathStyle : VisualStyle
    {
        /// <summary>
        /// Gets or sets Critical Path Original Style when Critical Path Style is set to Standard
        /// </summary>
        public DependencyCriticalPathStyle CriticalPathStyleOptions { get; set; }
        /// <summary>
        /// Gets or sets the line style of the dependency line.
        /// </summary>
        /// <value>The line style.</value>
        public LineStyle LineStyle { get; set; }
        /// <summary>
        /// Gets or sets the title style.
        /// </summary>
        /// <value>The title style.</value>
        public SolidColorBrush TitleForeground { get; set; }
        /// <summary>
        /// Gets or sets the shape background.
        /// </summary>
        /// <value>The shape background.</value>
        public SolidColorBrush ShapesBackground { get; set; }
        /// <summary>
        /// Gets or sets the shape border style.
        /// </summary>
        /// <value>The shape border style.</value>
        public LineStyle ShapesBorderStyle { get; set; }

        /// <summary>
        /// Runs the base copy first, then copies references rather than cloning, so this instance
        /// and the source share the same LineStyle and brush objects afterwards; brushes and colors
        /// are taken over here as well. A style that is not a CriticalPathStyle throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            base.ApplyNonFontOrColorStyle(style);
            var styleObj = (CriticalPathStyle)style;

            LineStyle = styleObj.LineStyle;
            TitleForeground = styleObj.TitleForeground;
            ShapesBorderStyle = styleObj.ShapesBorderStyle;
            ShapesBackground = styleObj.ShapesBackground;
            CriticalPathStyleOptions = styleObj.CriticalPathStyleOptions;
        }
    }
}
