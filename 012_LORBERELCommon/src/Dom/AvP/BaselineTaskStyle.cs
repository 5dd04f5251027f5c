/*
 * Visual style for baseline task shapes. It passes each style operation to its nested ShapeStyle
 * first and then to the base VisualStyle.
 */
using System;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom.AvP
{
    [Serializable]
    public class BaselineTaskStyle : VisualStyle
    {
        public ShapeStyle ShapeStyle { get; set; }

        /// <summary>
        /// Non-font settings are applied first, then font and colour, then the base pass.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            this.ApplyNonFontOrColorStyle(style);
            this.ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            // A style of another type throws InvalidCastException. If this.ShapeStyle is not set,
            // the call throws.
            var that = (BaselineTaskStyle)style;
            this.ShapeStyle.ApplyFontOrColorStyle(that.ShapeStyle);
            base.ApplyFontOrColorStyle(style);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var that = (BaselineTaskStyle)style;
            this.ShapeStyle.ApplyNonFontOrColorStyle(that.ShapeStyle);
            base.ApplyNonFontOrColorStyle(style);
        }

        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var that = (BaselineTaskStyle)style;
            // Only the nested ShapeStyle is updated here; the base class is not called.
            this.ShapeStyle.PartialApplyStyle(that.ShapeStyle, options);
        }
    }
}
