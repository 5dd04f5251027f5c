/*
 * Abstract base for the styles of timeline items, owning the shape, title, date and variance
 * styles plus the date format, week numbering and visibility. Subclasses such as TaskStyle extend
 * each copy method and call back into it. Copying casts the source to TimelineElementStyle and
 * hands each nested style its counterpart from the source.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public abstract class TimelineElementStyle : Style, ICustomizableTitle, ICustomizableTimelineElement
    {
        /// <summary>
        /// Only this path sets IsVisible to true. The constructor that takes a parent leaves
        /// IsVisible as it is.
        /// </summary>
        protected TimelineElementStyle() : this(null)
        {
            IsVisible = true;
        }

        protected TimelineElementStyle(TimelineElementStyle parentStyle) :
            base(parentStyle)
        {
            ShapeStyle = new ShapeStyle(parentStyle?.ShapeStyle);
            TitleStyle = new TextStyle(parentStyle?.TitleStyle);
            DateStyle = new TextStyle(parentStyle?.DateStyle);
            // With a non-null parent, the parent's VarianceStyle must not be null, since its
            // TextStyle is read without a null check.
            VarianceStyle = new VarianceStyle
            {
                TextStyle = new TextStyle(parentStyle?.VarianceStyle.TextStyle)
            };
        }

        public ShapeStyle ShapeStyle
        {
            get => GetPropertyValue<ShapeStyle>();
            set => SetProperty(value);
        }

        public TextStyle TitleStyle
        {
            get => GetPropertyValue<TextStyle>();
            set => SetProperty(value);
        }

        public TextStyle DateStyle
        {
            get => GetPropertyValue<TextStyle>();
            set => SetProperty(value);
        }

        public BrabetroDateFormat DateFormat
        {
            get => GetPropertyValue<BrabetroDateFormat>();
            set => SetProperty(value);
        }

        public WeekNumbering WeekNumbering
        {
            get => GetPropertyValue<WeekNumbering>();
            set => SetProperty(value);
        }

        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetProperty(value);
        }

        public VarianceStyle VarianceStyle
        {
            get => GetPropertyValue<VarianceStyle>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Copies layout before fonts and colours, and does not call Style.ApplyStyle.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            var sourceStyle = (TimelineElementStyle)style;
            TitleStyle.ApplyFontOrColorStyle(sourceStyle.TitleStyle);
            DateStyle.ApplyFontOrColorStyle(sourceStyle.DateStyle);
            ShapeStyle.ApplyFontOrColorStyle(sourceStyle.ShapeStyle);
            VarianceStyle.ApplyFontOrColorStyle(sourceStyle.VarianceStyle);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var sourceStyle = (TimelineElementStyle)style;
            TitleStyle.ApplyNonFontOrColorStyle(sourceStyle.TitleStyle);
            DateStyle.ApplyNonFontOrColorStyle(sourceStyle.DateStyle);
            ShapeStyle.ApplyNonFontOrColorStyle(sourceStyle.ShapeStyle);
            // VarianceStyle is null-checked here and in PartialApplyStyle, but not in
            // ApplyFontOrColorStyle.
            VarianceStyle?.ApplyNonFontOrColorStyle(sourceStyle.VarianceStyle);
            DateFormat = sourceStyle.DateFormat;
            IsVisible = sourceStyle.IsVisible;
            WeekNumbering = sourceStyle.WeekNumbering;
        }

        /// <summary>
        /// Exposes the title style to callers that work through ICustomizableTitle.
        /// </summary>
        TextStyle ICustomizableTitle.Style => TitleStyle;

        /// <summary>
        /// IsVisible is copied by a full apply but not by a partial one. Date format and week
        /// numbering are always copied.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var sourceStyle = (TimelineElementStyle)style;

            DateFormat = sourceStyle.DateFormat;
            WeekNumbering = sourceStyle.WeekNumbering;
            TitleStyle.PartialApplyStyle(sourceStyle.TitleStyle, options);
            DateStyle.PartialApplyStyle(sourceStyle.DateStyle, options);
            ShapeStyle.PartialApplyStyle(sourceStyle.ShapeStyle, options);
            VarianceStyle?.PartialApplyStyle(sourceStyle.VarianceStyle, options);
        }
    }
}
