/*
 * Style for a swimlane activity that nests a header style and a background style and forwards each
 * apply pass to them. ApplyStyle runs the layout pass, then the font-and-color pass, then the base
 * apply. Each pass casts its argument to this type, so HeaderStyle and BackgroundStyle must
 * already be assigned, because this class creates neither.
 */
using LORBEREL.Common.Dom.Styles;
using System;
using System.Windows.Media;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneActivityStyle : VisualStyle
    {
        public SwimlaneActivityHeaderStyle HeaderStyle { get; set; }
        public ShapeStyle BackgroundStyle { get; set; }

        /// <summary>
        /// Background is stored on BackgroundStyle, so reading or writing it here changes the
        /// nested shape style rather than a separate value.
        /// </summary>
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
            SwimlaneActivityStyle activityStyle = (SwimlaneActivityStyle)style;
            HeaderStyle.ApplyFontOrColorStyle(activityStyle.HeaderStyle);
            BackgroundStyle.ApplyFontOrColorStyle(activityStyle.BackgroundStyle);

            base.ApplyFontOrColorStyle(activityStyle);
        }

        public override void ApplyNonFontOrColorStyle(Style style)
        {
            SwimlaneActivityStyle activityStyle = (SwimlaneActivityStyle)style;
            Margin = activityStyle.Margin;
            HeaderStyle.ApplyNonFontOrColorStyle(activityStyle.HeaderStyle);
            BackgroundStyle.ApplyNonFontOrColorStyle(activityStyle.BackgroundStyle);

            base.ApplyNonFontOrColorStyle(style);
        }

        /// <summary>
        /// Copies Margin and passes the options down to both nested styles; unlike the full passes,
        /// it does not call the base implementation.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            SwimlaneActivityStyle activityStyle = (SwimlaneActivityStyle)style;
            Margin = activityStyle.Margin;
            HeaderStyle.PartialApplyStyle(activityStyle.HeaderStyle, options);
            BackgroundStyle.PartialApplyStyle(activityStyle.BackgroundStyle, options);
        }
    }
}
