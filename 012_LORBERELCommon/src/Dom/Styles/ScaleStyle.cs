using System;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Defines the style for the time band row of the timeline
    /// </summary>
    [Serializable]
    public class ScaleStyle : TextStyle
    {
        public ScaleStyle()
        {
            SegmentSeparatorOpacity = 30;
        }

        /// <summary>
        /// shape of the banner
        /// </summary>
        public TimebandShapes Shape { get; set; }

        /// <summary>
        /// whether a line should be displayed at the beginning of each timebar period
        /// </summary>
        public bool ShowSegmentSeparators { get; set; }

        /// <summary>
        /// darkness of segment separating lines
        /// </summary>
        public byte SegmentSeparatorOpacity { get; set; }

        /// <summary>
        /// Have you ever been visible once ? If not, Background must be the one of Timeline to prevent coloring the area
        /// for timeband hightlight marker. Only used to PPT export and this is ugly
        /// </summary>
        public bool HasBeenVisibleBefore { get; set; }

        /// <summary>
        /// Applies the style.
        /// </summary>
        /// <param name="style"></param>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            ScaleStyle timebarStyle = (ScaleStyle)style;
            ShowSegmentSeparators = timebarStyle.ShowSegmentSeparators;
            SegmentSeparatorOpacity = timebarStyle.SegmentSeparatorOpacity;
            HasBeenVisibleBefore = timebarStyle.HasBeenVisibleBefore;
            Shape = timebarStyle.Shape;

            base.ApplyNonFontOrColorStyle(style);
        }

        /// <summary>
        /// Allows to apply a style partially, using a dictionnary of options defining properties that should be preserved + a base style to complete with.
        /// </summary>
        /// <param name="style"></param>
        /// <param name="options"></param>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            ScaleStyle timebarStyle = (ScaleStyle)style;
            ShowSegmentSeparators = timebarStyle.ShowSegmentSeparators;
            SegmentSeparatorOpacity = timebarStyle.SegmentSeparatorOpacity;
            HasBeenVisibleBefore = timebarStyle.HasBeenVisibleBefore;
            Shape = timebarStyle.Shape;

            base.PartialApplyStyle(style, options);
        }
    }
}
