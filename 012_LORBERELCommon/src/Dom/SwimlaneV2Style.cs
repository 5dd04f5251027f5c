/*
 * Style for a SwimlaneV2. It bundles header and background styles with default task, milestone,
 * Mot and activity styles, plus spacing, a StyleId and timeband placement. ApplyStyle runs the
 * layout pass, then the font-and-color pass, then the base apply. The layout pass copies only the
 * scalar settings, while the font-and-color pass carries all the nested styles, mostly as
 * whole-style applies.
 */
using LORBEREL.Common.Dom.Styles;
using System;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class SwimlaneV2Style : VisualStyle
    {
        /// <summary>
        /// Copied in the layout pass, so applying another SwimlaneV2Style also takes over its
        /// StyleId.
        /// </summary>
        public Guid StyleId { get; set; }

        /// <summary>
        /// Get or Set the IsAboveTimeband
        /// </summary>
        public bool IsAboveTimeband { get => this.GetPropertyValue<bool>(); set => this.SetProperty(value); }

        /// <summary>
        /// Inverse of IsAboveTimeband and excluded from serialization, so only IsAboveTimeband is
        /// stored.
        /// </summary>
        [IgnoreDataMember]
        public bool IsBelowTimeband { get => !IsAboveTimeband; set => IsAboveTimeband = !value; }
        public SwimlaneV2HeaderStyle HeaderStyle { get; set; } = new SwimlaneV2HeaderStyle();
        public ShapeStyle BackgroundStyle { get; set; } = new ShapeStyle();
        public TaskStyle DefaultSwimlaneTaskStyle { get; set; } = new TaskStyle();
        public Styles.MilestoneStyle DefaultSwimlaneMotStyle { get; set; } = new MilestoneStyle();
        public SwimlaneMilestoneStyle DefaultSwimlaneMilestoneStyle { get; set; } = new SwimlaneMilestoneStyle();
        public SwimlaneActivityStyle DefaultSwimlaneActivityStyle { get; set; } = new SwimlaneActivityStyle();
        /// <summary>
        /// Get or set the Spacing
        /// </summary>
        public int Spacing { get => this.GetPropertyValue<int>(); set => this.SetProperty(value); }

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

        /// <summary>
        /// Despite the font-and-color scope, the background and the four default styles get
        /// ApplyStyle, so their layout settings are copied here too; only HeaderStyle is limited to
        /// font and color.
        /// </summary>
        public override void ApplyFontOrColorStyle(Style style)
        {
            var swimlaneV2Style = (SwimlaneV2Style)style;
            HeaderStyle.ApplyFontOrColorStyle(swimlaneV2Style.HeaderStyle);
            BackgroundStyle.ApplyStyle(swimlaneV2Style.BackgroundStyle);
            DefaultSwimlaneTaskStyle.ApplyStyle(swimlaneV2Style.DefaultSwimlaneTaskStyle);
            DefaultSwimlaneMilestoneStyle.ApplyStyle(swimlaneV2Style.DefaultSwimlaneMilestoneStyle);
            DefaultSwimlaneMotStyle.ApplyStyle(swimlaneV2Style.DefaultSwimlaneMotStyle);
            DefaultSwimlaneActivityStyle.ApplyStyle(swimlaneV2Style.DefaultSwimlaneActivityStyle);
            base.ApplyFontOrColorStyle(swimlaneV2Style);
        }

        /// <summary>
        /// The base pass runs first, then StyleId, Spacing and the timeband flag are copied; nested
        /// styles are left to the font-and-color pass.
        /// </summary>
        public override void ApplyNonFontOrColorStyle(Style style)
        {
            var swimlaneV2Style = (SwimlaneV2Style)style;
            base.ApplyNonFontOrColorStyle(style);
            StyleId = swimlaneV2Style.StyleId;
            Spacing = swimlaneV2Style.Spacing;
            IsAboveTimeband = swimlaneV2Style.IsAboveTimeband;
        }

        /// <summary>
        /// Header and background keep the formatting picked by options and Spacing is copied, while
        /// StyleId and timeband placement stay as they were and the base partial apply is not
        /// called.
        /// </summary>
        public override void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options)
        {
            SwimlaneV2Style swimlaneStyle = (SwimlaneV2Style)style;
            HeaderStyle.PartialApplyStyle(swimlaneStyle.HeaderStyle, options);
            BackgroundStyle.PartialApplyStyle(swimlaneStyle.BackgroundStyle, options);
            DefaultSwimlaneTaskStyle.ApplyStyle(swimlaneStyle.DefaultSwimlaneTaskStyle); //Always apply entire style for defaults
            DefaultSwimlaneMilestoneStyle.ApplyStyle(swimlaneStyle.DefaultSwimlaneMilestoneStyle);//Always apply entire style for defaults
            DefaultSwimlaneMotStyle.ApplyStyle(swimlaneStyle.DefaultSwimlaneMotStyle);//Always apply entire style for defaults
            DefaultSwimlaneActivityStyle.ApplyStyle(swimlaneStyle.DefaultSwimlaneActivityStyle);//Always apply entire style for defaults
            Spacing = swimlaneStyle.Spacing;
        }
    }
}
