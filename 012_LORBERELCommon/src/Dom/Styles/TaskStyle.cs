/*
 * Style for a task item on the timeline, adding shape, thickness, duration format, item positions,
 * spacing, a percentage-complete opacity and nested text, connector and baseline styles to what
 * TimelineElementStyle already carries. Most scalar and connector properties are read and written
 * through GetPropertyValue and SetProperty, while PercentageCompleteStyle, DurationStyle and
 * BaselineStyle are plain auto-properties. Another style is copied in either by ApplyStyle, which
 * copies everything, or by PartialApplyStyle, where option flags keep this style's shape, text
 * positions or colours. Every copy method casts its argument to TaskStyle, so passing any other
 * Style type throws InvalidCastException.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class TaskStyle : TimelineElementStyle
    {
        /// <summary>
        /// Chains to the parent constructor with null, which gives fresh nested styles, and then
        /// sets the default opacity of 35. The constructor that takes a parent does not set the
        /// opacity itself.
        /// </summary>
        public TaskStyle()
            : this(null)
        {
            PercentageCompleteShapeOpacity = 35;
        }

        public TaskStyle(TaskStyle parentStyle) :
            base(parentStyle)
        {
            // When parentStyle is null, the null-conditional passes null on, so each nested text
            // and line style starts without a parent.
            PercentageCompleteStyle = new TextStyle(parentStyle?.PercentageCompleteStyle);
            DurationStyle = new TextStyle(parentStyle?.DurationStyle);
            HorizontalConnectorStyle = new LineStyle(parentStyle?.HorizontalConnectorStyle);
            VerticalConnectorStyle = new LineStyle(parentStyle?.VerticalConnectorStyle);
            // The baseline style never derives from the parent and always gets its own new
            // ShapeStyle.
            BaselineStyle = new AvP.BaselineTaskStyle { ShapeStyle = new ShapeStyle() };
        }

        public TaskShapes Shape
        {
            get => GetPropertyValue<TaskShapes>();
            set => SetProperty(value);
        }

        public TaskShapeThickness ShapeThickness
        {
            get => GetPropertyValue<TaskShapeThickness>();
            set => SetProperty(value);
        }

        public TaskDurationFormat DurationFormat
        {
            get => GetPropertyValue<TaskDurationFormat>();
            set => SetProperty(value);
        }

        [Obsolete("Use only the working days")]
        public bool IncludeNonWorkingDaysInDuration
        {
            get => GetPropertyValue<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Auto-property, so unlike the connector styles below it does not go through
        /// GetPropertyValue and SetProperty.
        /// </summary>
        public TextStyle PercentageCompleteStyle { get; set; }

        public TextStyle DurationStyle { get; set; }

        public LineStyle HorizontalConnectorStyle
        {
            get => GetPropertyValue<LineStyle>();
            set => SetProperty(value);
        }

        public LineStyle VerticalConnectorStyle
        {
            get => GetPropertyValue<LineStyle>();
            set => SetProperty(value);
        }

        public Thickness Margin
        {
            get => GetPropertyValue<Thickness>();
            set => SetProperty(value);
        }

        public TaskElementPositions StartDatePosition
        {
            get => GetPropertyValue<TaskElementPositions>();
            set => SetProperty(value);
        }

        public TaskElementPositions EndDatePosition
        {
            get => GetPropertyValue<TaskElementPositions>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The date counts as visible when at least one end is shown. For example,
        /// StartDatePosition set to Hide and EndDatePosition set to any other value gives true.
        /// Only both set to Hide gives false.
        /// </summary>
        public bool DateIsVisible => StartDatePosition != TaskElementPositions.Hide || EndDatePosition != TaskElementPositions.Hide;

        public TaskElementPositions TitlePosition
        {
            get => GetPropertyValue<TaskElementPositions>();
            set => SetProperty(value);
        }

        public TaskElementPositions DurationPosition
        {
            get => GetPropertyValue<TaskElementPositions>();
            set => SetProperty(value);
        }

        public TaskElementPositions PercentageCompletedPosition
        {
            get => GetPropertyValue<TaskElementPositions>();
            set => SetProperty(value);
        }

        public TaskElementPositions VariancePosition
        {
            get => GetPropertyValue<TaskElementPositions>();
            set => SetProperty(value);
        }

        public int Spacing
        {
            get => GetPropertyValue<int>();
            set => SetProperty(value);
        }

        public bool IsBelowTimeband
        {
            get => GetPropertyValue<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A byte, so the value is limited to 0 through 255. The parameterless constructor starts
        /// it at 35.
        /// </summary>
        public byte PercentageCompleteShapeOpacity
        {
            get => GetPropertyValue<byte>();
            set => SetProperty(value);
        }

        public AvP.BaselineTaskStyle BaselineStyle { get; set; }

        /// <summary>
        /// Copies the layout half, then the font and colour half, then calls base.ApplyStyle. That
        /// base method calls ApplyNonFontOrColorStyle and ApplyFontOrColorStyle virtually, so these
        /// overrides run a second time against the same source.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
            base.ApplyStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            var sourceStyle = (TaskStyle)style;

            // Opacity is treated as a colour setting, so it travels with fonts and colours and not
            // with the layout properties.
            PercentageCompleteShapeOpacity = sourceStyle.PercentageCompleteShapeOpacity;
            DurationStyle.ApplyFontOrColorStyle(sourceStyle.DurationStyle);
            PercentageCompleteStyle.ApplyFontOrColorStyle(sourceStyle.PercentageCompleteStyle);
            VerticalConnectorStyle.ApplyFontOrColorStyle(sourceStyle.VerticalConnectorStyle);
            HorizontalConnectorStyle.ApplyFontOrColorStyle(sourceStyle.HorizontalConnectorStyle);
            BaselineStyle.ApplyFontOrColorStyle(sourceStyle.BaselineStyle);
            VarianceStyle.ApplyFontOrColorStyle(sourceStyle.VarianceStyle);

            // The base class handles the title, date, shape and variance styles it owns, plus its
            // own recursion.
            base.ApplyFontOrColorStyle(sourceStyle);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var sourceStyle = (TaskStyle)style;

            Shape = sourceStyle.Shape;
            ShapeThickness = sourceStyle.ShapeThickness;
            Margin = sourceStyle.Margin;
            StartDatePosition = sourceStyle.StartDatePosition;
            EndDatePosition = sourceStyle.EndDatePosition;
            TitlePosition = sourceStyle.TitlePosition;
            DurationPosition = sourceStyle.DurationPosition;
            PercentageCompletedPosition = sourceStyle.PercentageCompletedPosition;
            VariancePosition = sourceStyle.VariancePosition;
            Spacing = sourceStyle.Spacing;
            IsBelowTimeband = sourceStyle.IsBelowTimeband;
            // DurationFormat is copied with the layout values, while the opacity is left to
            // ApplyFontOrColorStyle.
            DurationFormat = sourceStyle.DurationFormat;

            DurationStyle.ApplyNonFontOrColorStyle(sourceStyle.DurationStyle);
            PercentageCompleteStyle.ApplyNonFontOrColorStyle(sourceStyle.PercentageCompleteStyle);
            VerticalConnectorStyle.ApplyNonFontOrColorStyle(sourceStyle.VerticalConnectorStyle);
            HorizontalConnectorStyle.ApplyNonFontOrColorStyle(sourceStyle.HorizontalConnectorStyle);
            BaselineStyle.ApplyNonFontOrColorStyle(sourceStyle.BaselineStyle);
            VarianceStyle.ApplyNonFontOrColorStyle(sourceStyle.VarianceStyle);

            // Passes the uncast style on, and the base casts it again to TimelineElementStyle.
            base.ApplyNonFontOrColorStyle(style);
        }

        /// <summary>
        /// ShapeThickness, Margin, Spacing, IsBelowTimeband and DurationFormat are always copied.
        /// Shape, the item positions and the opacity are each copied only if their preserve flag is
        /// absent. The horizontal alignments of the text styles are saved and may be restored
        /// afterwards, because the nested TextStyle.PartialApplyStyle overwrites
        /// HorizontalAlignment whatever the options are.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var sourceStyle = (TaskStyle)style;

            PartialApplyStyle_ShapeProperties(style, options);
            ShapeThickness = sourceStyle.ShapeThickness;
            Margin = sourceStyle.Margin;
            PartialApplyStyle_TextPositionsProperties(style, options);
            Spacing = sourceStyle.Spacing;
            IsBelowTimeband = sourceStyle.IsBelowTimeband;
            DurationFormat = sourceStyle.DurationFormat;
            PartialApplyStyle_PercentageOpacity(sourceStyle, options);

            // These alignments must be read before the nested partial applies below, which replace
            // them with the source's values.
            var durationStyleAlignment = DurationStyle.HorizontalAlignment;
            var percentageCompleteAlignment = PercentageCompleteStyle.HorizontalAlignment;
            var varianceAlignment = VarianceStyle.TextStyle.HorizontalAlignment;

            DurationStyle.PartialApplyStyle(sourceStyle.DurationStyle, options);
            PercentageCompleteStyle.PartialApplyStyle(sourceStyle.PercentageCompleteStyle, options);
            VerticalConnectorStyle.PartialApplyStyle(sourceStyle.VerticalConnectorStyle, options);
            HorizontalConnectorStyle.PartialApplyStyle(sourceStyle.HorizontalConnectorStyle, options);
            BaselineStyle.PartialApplyStyle(sourceStyle.BaselineStyle, options);
            VarianceStyle.PartialApplyStyle(sourceStyle.VarianceStyle, options);

            // Title and date alignments are saved here, after the nested applies but before
            // base.PartialApplyStyle, because the base is the call that partially applies
            // TitleStyle and DateStyle.
            var titleStyleAlignment = TitleStyle.HorizontalAlignment;
            var dateStyleAlignment = DateStyle.HorizontalAlignment;

            base.PartialApplyStyle(style, options);

            // If text positions are kept, all five saved alignments are put back, so items keep
            // both their positions and their alignment.
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsTextPositions))
            {
                TitleStyle.HorizontalAlignment = titleStyleAlignment;
                DateStyle.HorizontalAlignment = dateStyleAlignment;
                DurationStyle.HorizontalAlignment = durationStyleAlignment;
                PercentageCompleteStyle.HorizontalAlignment = percentageCompleteAlignment;
                VarianceStyle.TextStyle.HorizontalAlignment = varianceAlignment;
            }

            // For each item this style still shows but the source hides, this puts the saved
            // alignment back. The comparison uses the positions as they stand after
            // PartialApplyStyle_TextPositionsProperties has run.
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsVisibility))
            {
                if (DateIsVisible && !sourceStyle.DateIsVisible) { DateStyle.HorizontalAlignment = dateStyleAlignment; }
                if (PercentageCompletedPosition != TaskElementPositions.Hide && sourceStyle.PercentageCompletedPosition == TaskElementPositions.Hide) { PercentageCompleteStyle.HorizontalAlignment = percentageCompleteAlignment; }
                if (DurationPosition != TaskElementPositions.Hide && sourceStyle.DurationPosition == TaskElementPositions.Hide) { DurationStyle.HorizontalAlignment = durationStyleAlignment; }
                if (VariancePosition != TaskElementPositions.Hide && sourceStyle.VariancePosition == TaskElementPositions.Hide) { VarianceStyle.TextStyle.HorizontalAlignment = varianceAlignment; }
            }
        }

        /// <summary>
        /// Leaves the opacity untouched when KeepColors is set, matching how the colour brushes are
        /// treated.
        /// </summary>
        private void PartialApplyStyle_PercentageOpacity(TaskStyle source, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepColors))
            {
                return;
            }

            PercentageCompleteShapeOpacity = source.PercentageCompleteShapeOpacity;
        }

        /// <summary>
        /// Copies only Shape, and does nothing under KeepItemsShapes.
        /// </summary>
        private void PartialApplyStyle_ShapeProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsShapes))
            {
                return;
            }

            var sourceStyle = (TaskStyle)style;

            Shape = sourceStyle.Shape;
        }

        /// <summary>
        /// Copies the six item positions as a group, or none of them when KeepItemsTextPositions is
        /// set.
        /// </summary>
        private void PartialApplyStyle_TextPositionsProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepItemsTextPositions))
            {
                return;
            }

            var source = (TaskStyle)style;

            TitlePosition = source.TitlePosition;
            StartDatePosition = source.StartDatePosition;
            EndDatePosition = source.EndDatePosition;
            PercentageCompletedPosition = source.PercentageCompletedPosition;
            DurationPosition = source.DurationPosition;
            VariancePosition = source.VariancePosition;
        }
    }
}
