/*
 * Defines the dependency line style: the line, the end arrowhead, the elbow radius and whether
 * lines are brought to the front. LineStyle and EndArrowheadLineStyle start as new instances, so
 * the apply methods can copy into them without null checks. The apply methods split copying into a
 * font/color part and a non-font/color part, delegate to the nested styles, and finish by calling
 * the VisualStyle base.
 */
using System;
using LORBEREL.Common.Dom.Dependencies;

namespace LORBEREL.Common.Dom.Styles
{

    /// <summary>
    /// The dependency's Style
    /// </summary>
    [Serializable]
    public class DependencyStyle : VisualStyle
    {
        /// <summary>
        /// Gets or sets the line style of the dependency line.
        /// </summary>
        /// <value>The line style.</value>
        public LineStyle LineStyle { get; set; } = new LineStyle();
        /// <summary>
        /// Gets or sets the end arrowhead line style.
        /// </summary>
        /// <value>The end arrowhead line style.</value>
        public ArrowheadLineStyle EndArrowheadLineStyle { get; set; } = new ArrowheadLineStyle();

        /// <summary>
        /// Gets or sets a value indicating whether the [Bring to Front] property.
        /// </summary>
        public bool BringToFront { get; set; }

       /// <summary>
       /// The radius of the curvature at the corner(s) for an elbow connector.
       /// </summary>
        public double ElbowRadius { get; set; }

        /// <summary>
        /// Runs both halves first and base.ApplyStyle last. The arrowhead is copied in the
        /// non-color half.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            this.ApplyNonFontOrColorStyle (style);
            this.ApplyFontOrColorStyle (style);
            base.ApplyStyle (style);
        }

        /// <summary>
        /// Applies only colors &amp; fonts styles.
        /// </summary>
        /// <param name="style">The style.</param>
        public override void ApplyFontOrColorStyle(Style style)
        {
            var dependencyStyle = (DependencyStyle)style;
            // Colors are copied into the existing LineStyle object, so this instance keeps its own
            // LineStyle, unlike the reference swap in CriticalPathStyle.
            this.LineStyle.ApplyFontOrColorStyle (dependencyStyle.LineStyle);
            // The arrowhead has only non-color settings, so this half leaves it as it is.
            this.EndArrowheadLineStyle.ApplyFontOrColorStyle (dependencyStyle.EndArrowheadLineStyle);
            base.ApplyFontOrColorStyle (style);
        }

        /// <summary>
        /// Applies only non colors &amp; fonts styles.
        /// </summary>
        /// <param name="style">The style.</param>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var dependencyStyle = (DependencyStyle)style;
            this.LineStyle.ApplyNonFontOrColorStyle (dependencyStyle.LineStyle);
            this.EndArrowheadLineStyle.ApplyStyle (dependencyStyle.EndArrowheadLineStyle);
            this.ElbowRadius = dependencyStyle.ElbowRadius;
            this.BringToFront = dependencyStyle.BringToFront;
            base.ApplyNonFontOrColorStyle (style);
        }

        /// <summary>
        /// Partials the apply style.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            // A style that is not a DependencyStyle throws InvalidCastException here.
            var dependencyStyle = (DependencyStyle)style;
            this.LineStyle.PartialApplyStyle (dependencyStyle.LineStyle, options);
            this.EndArrowheadLineStyle.PartialApplyStyle (dependencyStyle.EndArrowheadLineStyle, options);
            // ElbowRadius and BringToFront are copied regardless of options. Unlike the other
            // apply methods, this one does not call the base class.
            this.ElbowRadius = dependencyStyle.ElbowRadius;
            this.BringToFront = dependencyStyle.BringToFront;
        }
    }
}
