/*
 * Style of a legacy swimlane holding timeband placement, a header style and a background shape
 * style, with both nested styles created on construction. ApplyStyle runs the layout pass, then
 * the font-and-color pass, then the base apply. Each pass casts the source to SwimlaneStyle and
 * forwards to the nested styles.
 */
using LORBEREL.Common.Dom.Styles;
using System;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneStyle : VisualStyle
    {
        /// <summary>
        /// Get or Set the IsAboveTimeband
        /// </summary>
        public bool IsAboveTimeband { get => this.GetPropertyValue<bool>(); set => this.SetProperty(value); }
        /// <summary>
        /// Stored only as the inverse of IsAboveTimeband, so setting this to true sets
        /// IsAboveTimeband to false; IgnoreDataMember means only IsAboveTimeband is serialized.
        /// </summary>
        [IgnoreDataMember]
        public bool IsBelowTimeband { get => !IsAboveTimeband; set => IsAboveTimeband = !value; }
        public SwimlaneHeaderStyle HeaderStyle { get; set; }= new SwimlaneHeaderStyle();

        public ShapeStyle BackgroundStyle { get; set; } = new ShapeStyle();

        [IgnoreDataMember]
        public override SolidColorBrush Background
        {
            get { return BackgroundStyle.Background; }
            set { BackgroundStyle.Background = value; }
        }

        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            SwimlaneStyle swimlaneStyle = (SwimlaneStyle)style;
            HeaderStyle.ApplyFontOrColorStyle(swimlaneStyle.HeaderStyle);
            BackgroundStyle.ApplyFontOrColorStyle(swimlaneStyle.BackgroundStyle);

            base.ApplyFontOrColorStyle(swimlaneStyle);
        }

        /// <summary>
        /// Margin and timeband placement count as layout here, so a font-and-color pass on its own
        /// never moves the swimlane above or below the timeband.
        /// </summary>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            SwimlaneStyle swimlaneStyle = (SwimlaneStyle)style;
            Margin = swimlaneStyle.Margin;
            IsAboveTimeband = swimlaneStyle.IsAboveTimeband;
            HeaderStyle.ApplyNonFontOrColorStyle(swimlaneStyle.HeaderStyle);
            BackgroundStyle.ApplyNonFontOrColorStyle(swimlaneStyle.BackgroundStyle);

            base.ApplyNonFontOrColorStyle(style);
        }
    }
}
