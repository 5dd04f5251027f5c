/*
 * Header style for a swimlane made of a text style and a rectangle shape style. Each apply pass
 * casts the incoming style to this type and forwards the matching parts to both children before
 * calling the base.
 */
using LORBEREL.Common.Dom.Styles;
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneHeaderStyle : VisualStyle
    {

        public TextStyle TextStyle { get; set; }
        public ShapeStyle RectangleStyle { get; set; }
        /// <summary>
        /// Layout settings are applied before font and color, then the base apply runs; TextStyle
        /// and RectangleStyle must already be assigned because nothing here creates them.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            SwimlaneHeaderStyle swimlaneHeaderStyle = (SwimlaneHeaderStyle)style;
            TextStyle.ApplyFontOrColorStyle(swimlaneHeaderStyle.TextStyle);
            RectangleStyle.ApplyFontOrColorStyle(swimlaneHeaderStyle.RectangleStyle);

            base.ApplyFontOrColorStyle(swimlaneHeaderStyle);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            SwimlaneHeaderStyle swimlaneHeaderStyle = (SwimlaneHeaderStyle)style;
            TextStyle.ApplyNonFontOrColorStyle(swimlaneHeaderStyle.TextStyle);
            RectangleStyle.ApplyNonFontOrColorStyle(swimlaneHeaderStyle.RectangleStyle);

            base.ApplyNonFontOrColorStyle(style);
        }
        /// <summary>
        /// Passes the options to both children so each keeps the formatting the options select,
        /// then lets the base handle its own part.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            SwimlaneHeaderStyle swimlaneHeaderStyle = (SwimlaneHeaderStyle)style;
            TextStyle.PartialApplyStyle(swimlaneHeaderStyle.TextStyle, options);
            RectangleStyle.PartialApplyStyle(swimlaneHeaderStyle.RectangleStyle, options);
            base.PartialApplyStyle(swimlaneHeaderStyle, options);
        }
    }
}
