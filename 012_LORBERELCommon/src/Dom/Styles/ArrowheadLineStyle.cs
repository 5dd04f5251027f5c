/*
 * Holds the kind, width and length of the decoration at the end of a dependency line. It has no
 * font or color settings, so ApplyFontOrColorStyle does nothing, and the full, non-color and
 * partial applies all copy the same three enum values.
 */
using System;
using LORBEREL.Common.Dom.Dependencies;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Specifies the Arrowhead Line Style.
    /// </summary>
    [Serializable]
    public class ArrowheadLineStyle : Style
    {
         /// <summary>
         /// Gets or sets a value indicating whether the Arrowhead Line is used with an end decoration.
         /// </summary>
         public DependencyLineEndDecorationKind Kind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the weight of the Arrowhead Line.
        /// </summary>
        public DependencyLineEndDecorationWidth Width { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the length of the Arrowhead Line.
        /// </summary>
        public DependencyLineEndDecorationLength Length { get; set; }


        #region Public Methods

        public override void ApplyStyle(Style style)
        {
            this.ApplyNonFontOrColorStyle (style);
            this.ApplyFontOrColorStyle (style);
        }

        public override void ApplyFontOrColorStyle(Style style) //Not Applicable
        {
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            // Direct cast: a style of any other type throws InvalidCastException.
            var arrowheadLineStyle = (ArrowheadLineStyle)style;
            this.Kind = arrowheadLineStyle.Kind;
            this.Width = arrowheadLineStyle.Width;
            this.Length = arrowheadLineStyle.Length;
        }

        /// <summary>
        /// options is ignored, so all three values are always copied.
        /// </summary>
        public override void PartialApplyStyle (Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var arrowheadLineStyle = (ArrowheadLineStyle) style;
            this.Kind = arrowheadLineStyle.Kind;
            this.Width = arrowheadLineStyle.Width;
            this.Length = arrowheadLineStyle.Length;
        }
        #endregion

    }
}
