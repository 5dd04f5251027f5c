/*
 * Text appearance settings built on VisualStyle: font settings, foreground, auto-size mode,
 * maximum size, alignments, a smart-foreground flag and a background fill type. ApplyStyle copies
 * a whole TextStyle in two halves, each of which ends by calling the matching VisualStyle half.
 * PartialApplyStyle skips the foreground and background when colours are kept, but it always
 * overwrites the alignments.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class TextStyle : VisualStyle
    {
        private const TextAutoSize DefaultAutoSize = TextAutoSize.AutoSizeShapeToFitText;

        /// <summary>
        /// Infinite maximum width and height mean no size cap. Auto-size starts at the shared
        /// default, which ResetAutoSize also returns to.
        /// </summary>
        public TextStyle()
        {
            AutoSize = DefaultAutoSize;
            MaxWidth = double.PositiveInfinity;
            MaxHeight = double.PositiveInfinity;
            FontSettings = new FontSettings();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so AutoSize, MaxWidth and
        /// MaxHeight are not set here. A null parent gives a new FontSettings, and a non-null
        /// parent gives one built from the parent's font settings.
        /// </summary>
        public TextStyle(TextStyle parentStyle) :
            base(parentStyle)
        {
            FontSettings = parentStyle == null ? new FontSettings() : new FontSettings(parentStyle.FontSettings);
        }

        public FontSettings FontSettings
        {
            get => GetPropertyValue<FontSettings>();
            set => SetProperty(value);
        }

        public TextAutoSize AutoSize
        {
            get => GetPropertyValue<TextAutoSize>();
            set => SetProperty(value);
        }

        public SolidColorBrush Foreground
        {
            get => GetPropertyValue<SolidColorBrush>();
            set => SetProperty(value);
        }

        public double MaxWidth
        {
            get => GetPropertyValue<double>();
            set => SetProperty(value);
        }

        public double MaxHeight
        {
            get => GetPropertyValue<double>();
            set => SetProperty(value);
        }

        public bool SmartForegroundIsActive
        {
            get => GetPropertyValue<bool>();
            set => SetProperty(value);
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get => GetPropertyValue<HorizontalAlignment>();
            set => SetProperty(value);
        }

        public VerticalAlignment VerticalAlignment
        {
            get => GetPropertyValue<VerticalAlignment>();
            set => SetProperty(value);
        }

        public SolidColorBrush SmartForeground { get; set; }

        public FillType BackgroundFillType { get; set; }

        public void ResetAutoSize() => AutoSize = DefaultAutoSize;

        /// <summary>
        /// Runs the font and colour half before the layout half, which is the reverse of the order
        /// used by VisualStyle, TimebandStyle and TimelineElementStyle.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            ApplyFontOrColorStyle(style);
            ApplyNonFontOrColorStyle(style);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var src = (TextStyle)style;

            MaxWidth = src.MaxWidth;
            MaxHeight = src.MaxHeight;
            HorizontalAlignment = src.HorizontalAlignment;
            VerticalAlignment = src.VerticalAlignment;
            BackgroundFillType = src.BackgroundFillType;
            AutoSize = src.AutoSize;

            base.ApplyNonFontOrColorStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            var src = (TextStyle)style;

            // Applies the source's font settings to the existing FontSettings object rather than
            // assigning the property.
            FontSettings.ApplyStyle(src.FontSettings);
            Foreground = src.Foreground;
            SmartForegroundIsActive = src.SmartForegroundIsActive;
            // Background is the VisualStyle property, and base.ApplyFontOrColorStyle assigns it
            // again from the same source.
            Background = src.Background;

            base.ApplyFontOrColorStyle(style);
        }

        /// <summary>
        /// MaxWidth, MaxHeight and AutoSize are not touched by a partial apply. HorizontalAlignment
        /// is always replaced, which is why TaskStyle saves alignments before calling this.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var src = (TextStyle)style;

            FontSettings.PartialApplyStyle(src.FontSettings, options);
            PartialApplyStyle_TextColorProperties(style, options);
            SmartForegroundIsActive = src.SmartForegroundIsActive;
            HorizontalAlignment = src.HorizontalAlignment;
            VerticalAlignment = src.VerticalAlignment;
            BackgroundFillType = src.BackgroundFillType;

            base.PartialApplyStyle(style, options);
        }

        /// <summary>
        /// Under KeepColors both brushes stay as they are. The VisualStyle partial apply follows
        /// the same rule for Background.
        /// </summary>
        private void PartialApplyStyle_TextColorProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepColors))
            {
                return;
            }

            var src = (TextStyle)style;
            Foreground = src.Foreground;
            Background = src.Background;
        }
    }
}
