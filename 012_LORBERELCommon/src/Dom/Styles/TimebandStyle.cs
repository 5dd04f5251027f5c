/*
 * Style for the timeband, holding shape and scale styles for the top, middle and bottom tiers,
 * end-cap and today styles, and position and elapsed-time settings. Top-tier access goes through
 * alias properties that read and write the older ShapeStyle and ScaleStyle members. ApplyStyle
 * copies layout first and then fonts and colours. PartialApplyStyle copies every member and passes
 * the options down only to the nested styles. The tier styles are skipped when null on this
 * instance, while the end-cap and today styles are used without a null check and must already
 * exist.
 */
using System;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class TimebandStyle : VisualStyle
    {
        public AdditionalScaleMarking ScaleMarking { get; set; }

        [Obsolete("This property was moved to ScaleStyle.Shape ")]
        public ShapeTypes Shape { get; set; }

        [Obsolete("Use TopTierShapeStyle instead of this property when writing new code")]
        public ShapeStyle ShapeStyle { get; set; }

        /// <summary>
        /// Alias for ShapeStyle. IgnoreDataMember keeps data-contract serialization from writing
        /// the same value twice, so it is stored only under ShapeStyle.
        /// </summary>
        [IgnoreDataMember]
        public ShapeStyle TopTierShapeStyle
        {
            get => ShapeStyle;
            set => ShapeStyle = value;
        }

        public ShapeStyle MiddleTierShapeStyle { get; set; }

        public ShapeStyle BottomTierShapeStyle { get; set; }

        public TextStyle RightEndCapsStyle { get; set; }

        public TextStyle LeftEndCapsStyle { get; set; }

        public TextStyle TodayTextStyle { get; set; }

        public VisualStyle TodayMarkerStyle { get; set; }

        [Obsolete("Use TopTierScaleStyle instead of this property when writing new code")]
        public ScaleStyle ScaleStyle { get; set; }

        /// <summary>
        /// Alias for ScaleStyle, excluded from data-contract serialization for the same reason as
        /// TopTierShapeStyle.
        /// </summary>
        [IgnoreDataMember]
        public ScaleStyle TopTierScaleStyle
        {
            get => ScaleStyle;
            set => ScaleStyle = value;
        }

        public ScaleStyle MiddleTierScaleStyle { get; set; }

        public ScaleStyle BottomTierScaleStyle { get; set; }

        public SolidColorBrush ElapsedTimeBackground { get; set; }

        [Obsolete("This property is no more used with DomVersion 4.2")]
        public bool AppendYearOnYearChange { get; set; }

        public ElapsedTimeStyle ElapsedTimeFormat { get; set; }

        public TodayMarkerPosition TodayMarkerPosition { get; set; }

        public TimebandPositionDefinition QuickPosition { get; set; }

        public float AbsolutePosition { get; set; }

        /// <summary>
        /// Does not call base.ApplyStyle. Each half calls its own VisualStyle half instead, so the
        /// base properties are still copied once.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            var sourceStyle = (TimebandStyle)style;

            ElapsedTimeBackground = sourceStyle.ElapsedTimeBackground;

            // The null-conditional skips a tier this style lacks. A null tier on the source side
            // is still passed on to the nested style.
            TopTierShapeStyle?.ApplyFontOrColorStyle(sourceStyle.TopTierShapeStyle);
            MiddleTierShapeStyle?.ApplyFontOrColorStyle(sourceStyle.MiddleTierShapeStyle);
            BottomTierShapeStyle?.ApplyFontOrColorStyle(sourceStyle.BottomTierShapeStyle);
            RightEndCapsStyle.ApplyFontOrColorStyle(sourceStyle.RightEndCapsStyle);
            LeftEndCapsStyle.ApplyFontOrColorStyle(sourceStyle.LeftEndCapsStyle);
            TodayTextStyle.ApplyFontOrColorStyle(sourceStyle.TodayTextStyle);
            TodayMarkerStyle.ApplyFontOrColorStyle(sourceStyle.TodayMarkerStyle);
            TopTierScaleStyle?.ApplyFontOrColorStyle(sourceStyle.TopTierScaleStyle);
            MiddleTierScaleStyle?.ApplyFontOrColorStyle(sourceStyle.MiddleTierScaleStyle);
            BottomTierScaleStyle?.ApplyFontOrColorStyle(sourceStyle.BottomTierScaleStyle);
            // Copies Background and, where both sides have one, the border colours.
            base.ApplyFontOrColorStyle(style);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var sourceStyle = (TimebandStyle)style;

            TopTierShapeStyle?.ApplyNonFontOrColorStyle(sourceStyle.TopTierShapeStyle);
            MiddleTierShapeStyle?.ApplyNonFontOrColorStyle(sourceStyle.MiddleTierShapeStyle);
            BottomTierShapeStyle?.ApplyNonFontOrColorStyle(sourceStyle.BottomTierShapeStyle);
            RightEndCapsStyle.ApplyNonFontOrColorStyle(sourceStyle.RightEndCapsStyle);
            LeftEndCapsStyle.ApplyNonFontOrColorStyle(sourceStyle.LeftEndCapsStyle);
            TodayTextStyle.ApplyNonFontOrColorStyle(sourceStyle.TodayTextStyle);
            TodayMarkerStyle.ApplyNonFontOrColorStyle(sourceStyle.TodayMarkerStyle);
            TopTierScaleStyle?.ApplyNonFontOrColorStyle(sourceStyle.TopTierScaleStyle);
            MiddleTierScaleStyle?.ApplyNonFontOrColorStyle(sourceStyle.MiddleTierScaleStyle);
            BottomTierScaleStyle?.ApplyNonFontOrColorStyle(sourceStyle.BottomTierScaleStyle);
            // Scalar settings are copied after the nested styles. SingleScaleShapeStyle is
            // assigned from the source rather than applied into the existing instance.
            ElapsedTimeFormat = sourceStyle.ElapsedTimeFormat;
            TodayMarkerPosition = sourceStyle.TodayMarkerPosition;
            QuickPosition = sourceStyle.QuickPosition;
            AbsolutePosition = sourceStyle.AbsolutePosition;
            ScaleMarking = sourceStyle.ScaleMarking;
            SingleScaleShapeStyle = sourceStyle.SingleScaleShapeStyle;
            base.ApplyNonFontOrColorStyle(sourceStyle);
        }

        /// <summary>
        /// ElapsedTimeBackground is copied even when KeepColors is set, because the options reach
        /// only the nested styles. There is no base.PartialApplyStyle call, so the VisualStyle
        /// margin, padding, visibility and background are left unchanged.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var sourceStyle = (TimebandStyle)style;

            ElapsedTimeFormat = sourceStyle.ElapsedTimeFormat;
            TodayMarkerPosition = sourceStyle.TodayMarkerPosition;
            QuickPosition = sourceStyle.QuickPosition;
            AbsolutePosition = sourceStyle.AbsolutePosition;
            ScaleMarking = sourceStyle.ScaleMarking;
            SingleScaleShapeStyle = sourceStyle.SingleScaleShapeStyle;

            ElapsedTimeBackground = sourceStyle.ElapsedTimeBackground;
            TopTierShapeStyle?.PartialApplyStyle(sourceStyle.TopTierShapeStyle, options);
            MiddleTierShapeStyle?.PartialApplyStyle(sourceStyle.MiddleTierShapeStyle, options);
            BottomTierShapeStyle?.PartialApplyStyle(sourceStyle.BottomTierShapeStyle, options);
            RightEndCapsStyle.PartialApplyStyle(sourceStyle.RightEndCapsStyle, options);
            LeftEndCapsStyle.PartialApplyStyle(sourceStyle.LeftEndCapsStyle, options);
            TodayTextStyle.PartialApplyStyle(sourceStyle.TodayTextStyle, options);
            TodayMarkerStyle.PartialApplyStyle(sourceStyle.TodayMarkerStyle, options);
            TopTierScaleStyle?.PartialApplyStyle(sourceStyle.TopTierScaleStyle, options);
            MiddleTierScaleStyle?.PartialApplyStyle(sourceStyle.MiddleTierScaleStyle, options);
            BottomTierScaleStyle?.PartialApplyStyle(sourceStyle.BottomTierScaleStyle, options);
        }

        /// <summary>
        /// The initializer runs before any constructor body, so every new TimebandStyle starts with
        /// its own instance.
        /// </summary>
        public SingleScaleShapeStyle SingleScaleShapeStyle { get; set; } = new SingleScaleShapeStyle();
    }
}
