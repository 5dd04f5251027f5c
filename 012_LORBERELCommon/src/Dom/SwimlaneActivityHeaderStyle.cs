/*
 * Style for a swimlane activity header, made up of a text part and a rectangle part. Each apply
 * method casts the incoming style to this type, passes its parts to the matching method on
 * TextStyle and RectangleStyle, then calls the base VisualStyle method. Both parts must be
 * non-null on both sides.
 */
using LORBEREL.Common.Dom.Styles;
using System;
using System.Drawing.Design;


namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneActivityHeaderStyle : VisualStyle
    {
        public TextStyle TextStyle { get; set; } 
        public ShapeStyle RectangleStyle { get; set; }

        /// <summary>
        /// Non-font settings are applied first, then font and color, then the base ApplyStyle.
        /// </summary>
        public override void ApplyStyle(Styles.Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
        }

        /// <summary>
        /// The cast throws InvalidCastException when style is of another type.
        /// </summary>
        public override void ApplyFontOrColorStyle(Styles.Style style)
        {
            var s = (SwimlaneActivityHeaderStyle) style;
            TextStyle.ApplyFontOrColorStyle(s.TextStyle);
            RectangleStyle.ApplyFontOrColorStyle(s.RectangleStyle);
            base.ApplyFontOrColorStyle(s);
        }

        /// <summary>
        /// Margin is copied here and in PartialApplyStyle, but not in ApplyFontOrColorStyle.
        /// </summary>
        public override void ApplyNonFontOrColorStyle(Styles.Style style)
        {
            var s = (SwimlaneActivityHeaderStyle)style;
            Margin = s.Margin;
            TextStyle.ApplyNonFontOrColorStyle(s.TextStyle);
            RectangleStyle.ApplyNonFontOrColorStyle(s.RectangleStyle);
            base.ApplyNonFontOrColorStyle(style);
        }

        /// <summary>
        /// The options go to both parts, while Margin is copied whatever the options say.
        /// </summary>
        public override void PartialApplyStyle(Styles.Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var s = (SwimlaneActivityHeaderStyle)style;
            Margin = s.Margin;
            TextStyle.PartialApplyStyle(s.TextStyle, options);
            RectangleStyle.PartialApplyStyle(s.RectangleStyle, options);
           
            base.PartialApplyStyle(style, options);
        }
    }
}
