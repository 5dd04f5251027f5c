using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using LORBEREL.Common.Dom.Dependencies;
using Brabetro.Extensions.System;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Encapsulates all common styled related properties for the whole timeline page
    /// </summary>
    [Serializable]
    public class TimelineStyle
    {
        [JsonProperty]
        private Dictionary<PresetsColorsName, Color> _selectedThemePresetColors { get; set; } = new Dictionary<PresetsColorsName, Color>();

        public DependencyStyle DefaultDependencyStyle { get; set; }

        public CriticalPathStyle CriticalPathStyle { get; set; }

        public PanelsSpacingDefinition PanelsSpacingDefinition { get; set; }

        /// <summary>
        /// all swimlanev2 styles, Default and the Extended.
        /// useful when choosing new style to be applied for a workpackage... 
        /// </summary>
        [IgnoreDataMember]
        public IReadOnlyList<SwimlaneV2Style> AvailableSwimlaneV2Styles => new List<SwimlaneV2Style>() { DefaultSwimlaneV2Style }.Union(AdditionalSwimlaneV2Styles).ToList();

        #region All other styles
        public TimebandStyle TimebandStyle { get; set; }
        public MilestoneStyle DefaultMilestoneStyle { get; set; }
        public MilestoneStyle DefaultMotStyle { get; set; }
        public ExplicitSetableTaskStyle DefaultTaskStyle { get; set; }

        [Obsolete("Use themes-specific data (swimlaneV2Style.DefaultSwimlaneMilestoneStyle) instead")]
        public SwimlaneMilestoneStyle DefaultSwimlaneMilestoneStyle { get; set; }
        public GridlinePanelStyle GridlinePanelStyle { get; set; }
        public ActivityLinesPanelStyle ActivityLinePanelStyle { get; set; }
        [IgnoreDataMember]
        public IReadOnlyDictionary<PresetsColorsName, Color> SelectedThemePresetColors => _selectedThemePresetColors;

        [Obsolete("Phases Style is no more supported with 8.0.")]
        public bool ShowElapsedTimeGradientStyle { get; set; }
        public TimebandReservedLeftAreaStyle TimebandReservedLeftAreaStyle { get; set; }

        ///<summary>
        /// Default timeline style, created from the default options (not from the theme file), when creating a new timeline !
        ///</summary>
        [Obsolete("This property is no more used since SwimlanesV2 ")]
        public SwimlaneStyle DefaultSwimlaneStyle { get; set; }
        public SwimlaneV2Style DefaultSwimlaneV2Style { get; set; }
        [JsonIgnore]
        public IReadOnlyCollection<SwimlaneV2Style> AdditionalSwimlaneV2Styles => _additionalSwimlaneV2Styles.AsReadOnly();

        [JsonProperty]
        private List<SwimlaneV2Style> _additionalSwimlaneV2Styles { get; set; } = new List<SwimlaneV2Style>();
        #endregion
        /// <summary>
        ///  use this method to apply <paramref name="timelineStyle"/> on the current instance, it will propagate it to all other inner styles.
        /// </summary>
        /// <param name="timelineStyle"></param>
        /// <param name="applyTimebandStyle"></param>
        public void ApplyStyle(TimelineStyle timelineStyle, bool applyTimebandStyle)
        {
            if (applyTimebandStyle)
            {
                TimebandStyle.ApplyStyle(timelineStyle.TimebandStyle);
            }
            DefaultMilestoneStyle.ApplyStyle(timelineStyle.DefaultMilestoneStyle);
            DefaultMotStyle.ApplyStyle(timelineStyle.DefaultMotStyle);
            DefaultTaskStyle.ApplyStyle(timelineStyle.DefaultTaskStyle);
            DefaultSwimlaneV2Style.ApplyStyle(timelineStyle.DefaultSwimlaneV2Style);
            FillAdditionalSwimlaneStyles(timelineStyle.AdditionalSwimlaneV2Styles.ToList());
            FillSelectedThemePresetColors(timelineStyle.SelectedThemePresetColors.ToDictionary(pair => pair.Key, pair => pair.Value));
        }

        public void FillSelectedThemePresetColors(Dictionary<PresetsColorsName, Color> themePresetColors)
        {
            _selectedThemePresetColors.Clear();
            _selectedThemePresetColors.AddRange(themePresetColors);
        }

        /// <summary>
        ///  use this method to apply non font related <paramref name="timelineStyle"/> on the current instance, it will propagate it to all other inner styles.
        /// </summary>
        /// <param name="timelineStyle"></param>
        /// <param name="applyTimebandStyle"></param>
        public void ApplyNonFontOrColorStyle(TimelineStyle timelineStyle, bool applyTimebandStyle)
        {
            if (applyTimebandStyle)
            {
                TimebandStyle.ApplyNonFontOrColorStyle(timelineStyle.TimebandStyle);
            }
            DefaultMilestoneStyle.ApplyNonFontOrColorStyle(timelineStyle.DefaultMilestoneStyle);
            DefaultMotStyle.ApplyNonFontOrColorStyle(timelineStyle.DefaultMotStyle);
            DefaultTaskStyle.ApplyNonFontOrColorStyle(timelineStyle.DefaultTaskStyle);
            DefaultSwimlaneV2Style.ApplyNonFontOrColorStyle(timelineStyle.DefaultSwimlaneV2Style);
        }

        public void FillAdditionalSwimlaneStyles(List<SwimlaneV2Style> themeSourceStyles)
        {
            _additionalSwimlaneV2Styles.Clear();
            _additionalSwimlaneV2Styles.AddRange(themeSourceStyles);
        }

        public ConditionalFormatting ConditionalFormatting { get; set; }
    }
}
