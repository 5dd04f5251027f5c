/*
 * Describes how a swimlane milestone looks. It extends TimelineElementStyle with a shape type and
 * size, the positions of the title, date and variance text, and a spacing value. It offers three
 * ways to copy from another style. ApplyNonFontOrColorStyle copies every member declared here
 * after the base copy. TransferMilestoneStyle converts from a MilestoneStyle. PartialApplyStyle
 * lets PreserveFormattingOnApplyStyleOptions flags keep the current shape, text positions and
 * visibility. The three position enums go through Json.NET's StringEnumConverter, so they are
 * written as names rather than numbers.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LORBEREL.Common.Dom.Styles;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneMilestoneStyle : TimelineElementStyle
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public SwimlaneMilestoneElementPosition TitlePosition { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public SwimlaneMilestoneElementPosition DatePosition { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public SwimlaneMilestoneElementPosition VariancePosition { get; set; }

        /// <summary>
        /// No StringEnumConverter is applied here or on ShapeSize, so Json.NET writes both as
        /// numbers by default.
        /// </summary>
        public MilestoneShapes ShapeType { get; set; }
        public MilestoneShapeSize ShapeSize { get; set; }

        public int Spacing { get; set; }

        //Note: make sure to add all member new here
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            // The cast throws InvalidCastException when style is some other Style subtype. Each of
            // the six members declared in this class is then copied.
            var milestoneStyle = (SwimlaneMilestoneStyle)style;
            base.ApplyNonFontOrColorStyle(milestoneStyle);
            ShapeType = milestoneStyle.ShapeType;
            ShapeSize = milestoneStyle.ShapeSize;
            TitlePosition = milestoneStyle.TitlePosition;
            DatePosition = milestoneStyle.DatePosition;
            VariancePosition = milestoneStyle.VariancePosition;
            Spacing = milestoneStyle.Spacing;
        }

        public void TransferMilestoneStyle(MilestoneStyle sourceMilestoneStyle)
        {
            // The four sub-styles take the source's values through ApplyStyle. After that, the
            // shape background is assigned directly from the source.
            ShapeStyle.ApplyStyle(sourceMilestoneStyle.ShapeStyle);
            DateStyle.ApplyStyle(sourceMilestoneStyle.DateStyle);
            TitleStyle.ApplyStyle(sourceMilestoneStyle.TitleStyle);
            VarianceStyle.ApplyStyle(sourceMilestoneStyle.VarianceStyle);

            ShapeSize = sourceMilestoneStyle.ShapeSize;
            ShapeStyle.Background = sourceMilestoneStyle.ShapeStyle.Background;
            IsVisible = sourceMilestoneStyle.IsVisible;
            // Void is mapped to Diamond, and every other shape is copied as is. For example, Void
            // gives Diamond and Flag gives Flag.
            ShapeType = (sourceMilestoneStyle.Shape == MilestoneShapes.Void) ? MilestoneShapes.Diamond : sourceMilestoneStyle.Shape;
            DateFormat = sourceMilestoneStyle.DateFormat;
            WeekNumbering = sourceMilestoneStyle.WeekNumbering;
        }

        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var milestoneStyle = (SwimlaneMilestoneStyle)style;
            // The helpers copy shape type and text positions unless the matching keep flag is set.
            // Spacing and ShapeSize are copied in every case.
            PartialApplyStyle_ShapeProperties(style, options);
            PartialApplyStyle_TextPositionsProperties(style, options);

            Spacing = milestoneStyle.Spacing;
            ShapeSize = milestoneStyle.ShapeSize;

            // These alignments and visibilities are captured before the base call so they can be
            // put back afterwards when the keep flags ask for it.
            var titleStyleTextAlignment = TitleStyle.HorizontalAlignment;
            var dateStyleTextAlignment = DateStyle.HorizontalAlignment;
            var titleStyleIsVisible = TitleStyle.IsVisible;
            var dateStyleIsVisible = DateStyle.IsVisible;
            var varianceIsVisible = VarianceStyle.TextStyle.IsVisible;
            base.PartialApplyStyle(style, options);
            // KeepItemsTextPositions preserves both the position enums, in the helper, and the
            // horizontal alignments of the title and date.
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsTextPositions))
            {
                TitleStyle.HorizontalAlignment = titleStyleTextAlignment;
                DateStyle.HorizontalAlignment = dateStyleTextAlignment;
            }
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsVisibility))
            {
                // Restores visibility for all three texts: title, date and variance.
                TitleStyle.IsVisible = titleStyleIsVisible;
                DateStyle.IsVisible = dateStyleIsVisible;
                VarianceStyle.TextStyle.IsVisible = varianceIsVisible;
            }
        }

        private void PartialApplyStyle_ShapeProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            // With KeepItemsShapes set, the current ShapeType stays unchanged.
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsShapes))
            {
                return;
            }
            var milestoneStyle = (SwimlaneMilestoneStyle)style;
            ShapeType = milestoneStyle.ShapeType;
        }

        private void PartialApplyStyle_TextPositionsProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            // With this flag set, all three position enums stay unchanged.
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsTextPositions))
            {
                return;
            }
            var milestoneStyle = (SwimlaneMilestoneStyle)style;
            DatePosition = milestoneStyle.DatePosition;
            TitlePosition = milestoneStyle.TitlePosition;
            VariancePosition = milestoneStyle.VariancePosition;
        }
    }
}
