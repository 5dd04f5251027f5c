/*
 * Wraps the TextStyle used for variance text on tasks and milestones, and implements each Style
 * apply operation by delegating to that TextStyle. ApplyStyle copies the source's non font or
 * color values and then its font and color into this instance's own TextStyle, so each instance
 * keeps its own TextStyle object.
 */
using LORBEREL.Common.Dom.Styles;
using System;
using LORBEREL.Common.Dom.Dependencies;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Style of a <see cref="Variance"/> on task &amp; milestones.
    /// </summary>
    [Serializable]
    public class VarianceStyle : Style
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the<see cref="TextStyle"/> of the <see cref="Variance"/>.
        /// </summary>
        public TextStyle TextStyle { get; set; }
        #endregion


        #region Public Methods

        /// <summary>
        /// Applies a style on this instance.
        /// </summary>
        /// <param name="style">The style.</param>
        public override void ApplyStyle(Style style)
        {
            this.ApplyNonFontOrColorStyle (style);
            this.ApplyFontOrColorStyle (style);
        }

        /// <summary>
        /// Applies only non font or color style.
        /// </summary>
        /// <param name="style">The style.</param>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            // Direct cast: a style that is not a VarianceStyle throws InvalidCastException.
            var varianceStyle = (VarianceStyle)style;
            this.TextStyle.ApplyNonFontOrColorStyle (varianceStyle.TextStyle);
        }

        /// <summary>
        /// Applies only font or color style.
        /// </summary>
        /// <param name="style">The style.</param>
        public override void ApplyFontOrColorStyle(Style style)
        {
            var varianceStyle = (VarianceStyle)style;
            // Throws NullReferenceException if this TextStyle is null; every builder shown sets
            // it.
            this.TextStyle.ApplyFontOrColorStyle (varianceStyle.TextStyle);
        }

        /// <summary>
        /// Partials the apply style.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var varianceStyle = (VarianceStyle)style;
            // Only the text formatting is passed on, filtered by options.
            this.TextStyle.PartialApplyStyle (varianceStyle.TextStyle, options);
        }
        #endregion
    }
}
