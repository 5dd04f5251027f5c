/*
 * Swimlane header style that adds a vertical-text flag to the inherited text and rectangle styles.
 */
using LORBEREL.Common.Dom.Styles;
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneV2HeaderStyle : SwimlaneHeaderStyle
    {
        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
        }
        public bool TextIsVertical { get; set; }

        /// <summary>
        /// The flag is copied only when the source is also this type, so a plain
        /// SwimlaneHeaderStyle leaves it unchanged; PartialApplyStyle never copies it.
        /// </summary>
        public override void ApplyFontOrColorStyle(Style style)
        {
            if (style is SwimlaneV2HeaderStyle headerStyle)
            {
                TextIsVertical = headerStyle.TextIsVertical;
            }
            base.ApplyFontOrColorStyle(style);
        }

        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            base.PartialApplyStyle(style, options);
        }
    }
}
