/*
 * Base style for visible elements: margin, padding, background, visibility, size and an optional
 * border line style. The full apply is split into a layout half and a font-and-colour half, and
 * the partial apply copies the background unless colours are kept. The border is applied only when
 * both this style and the source have one.
 */
using System;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class VisualStyle : Style
    {
        /// <summary>
        /// Sets zero margin and padding and makes the element visible. No BorderStyle is created
        /// here, so border handling depends on the null guards below.
        /// </summary>
        public VisualStyle()
        {
            Padding = new Thickness(0, 0, 0, 0);
            Margin = new Thickness(0, 0, 0, 0);
            IsVisible = true;
        }

        /// <summary>
        /// Builds the border from the parent's border, or with no parent when parentStyle is null.
        /// Margin, padding and visibility are not set on this path.
        /// </summary>
        public VisualStyle(VisualStyle parentStyle) :
            base(parentStyle)
        {
            BorderStyle = new LineStyle(parentStyle?.BorderStyle);
        }

        public Thickness Margin
        {
            get => GetPropertyValue<Thickness>();
            set => SetProperty(value);
        }

        public Thickness Padding
        {
            get => GetPropertyValue<Thickness>();
            set => SetProperty(value);
        }

        public virtual SolidColorBrush Background
        {
            get => GetPropertyValue<SolidColorBrush>();
            set => SetProperty(value);
        }
        public bool IsVisible
        {
            get => GetPropertyValue<bool>();
            set => SetProperty(value);
        }

        public double Width
        {
            get => GetPropertyValue<double>();
            set => SetProperty(value);
        }

        public double Height
        {
            get => GetPropertyValue<double>();
            set => SetProperty(value);
        }

        public LineStyle BorderStyle
        {
            get => GetPropertyValue<LineStyle>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Layout first, then fonts and colours. Subclasses that override either half run their own
        /// version through this call.
        /// </summary>
        public override void ApplyStyle(Style style)
        {
            ApplyNonFontOrColorStyle(style);
            ApplyFontOrColorStyle(style);
        }

        public override void ApplyFontOrColorStyle(Style style)
        {
            var sourceStyle = (VisualStyle)style;

            Background = sourceStyle.Background;

            // If either side has no border, the border is silently left as it is.
            if (BorderStyle != null && sourceStyle.BorderStyle != null)
            {
                BorderStyle.ApplyFontOrColorStyle(sourceStyle.BorderStyle);
            }
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var sourceStyle = (VisualStyle)style;

            // Width and Height are not copied by any apply method in this class.
            Margin = sourceStyle.Margin;
            Padding = sourceStyle.Padding;
            IsVisible = sourceStyle.IsVisible;

            if (BorderStyle != null && sourceStyle.BorderStyle != null)
            {
                BorderStyle.ApplyNonFontOrColorStyle(sourceStyle.BorderStyle);
            }
        }

        /// <summary>
        /// Margin, Padding and IsVisible are always copied. Only Background depends on the options.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            var sourceStyle = (VisualStyle)style;

            PartialApplyStyle_ColorProperties(style, options);

            if (BorderStyle != null && sourceStyle.BorderStyle != null)
            {
                BorderStyle.PartialApplyStyle(sourceStyle.BorderStyle, options);
            }

            Margin = sourceStyle.Margin;
            Padding = sourceStyle.Padding;
            IsVisible = sourceStyle.IsVisible;
        }

        /// <summary>
        /// Under KeepColors the background brush stays as it is.
        /// </summary>
        private void PartialApplyStyle_ColorProperties(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            if (options.HasFlag(PreserveFormattingOnApplyStyleOptions.KeepColors))
            {
                return;
            }

            var sourceStyle = (VisualStyle)style;
            Background = sourceStyle.Background;
        }
    }
}
