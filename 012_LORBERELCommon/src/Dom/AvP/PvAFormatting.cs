/*
 * Serializable containers for PvA display. PvAFormatting holds one DeviatedItemsStyle for each
 * pairing of delay or advance with task or milestone. VarianceDisplaySettings keeps variance
 * display switches separately for tasks and milestones.
 */
using System;

namespace LORBEREL.Common.Dom.AvP
{
    [Serializable]
    public class PvAFormatting
    {
        public DeviatedItemsStyle DelayTaskStyle { get; set; }

        public DeviatedItemsStyle DelayMilestoneStyle { get; set; }

        public DeviatedItemsStyle AdvanceTaskStyle { get; set; }

        public DeviatedItemsStyle AdvanceMilestoneStyle { get; set; }
    }

    [Serializable]
    public class VarianceDisplaySettings
    {
        public VarianceDisplayOptions TaskVarianceDisplayOptions { get; set; }

        public VarianceDisplayOptions MilestoneVarianceDisplayOptions { get; set; }
    }

    [Serializable]
    public class VarianceDisplayOptions
    {
        public bool ShowDelayVariance { get; set; }

        public bool ShowAdvanceVariance { get; set; }

        /// <summary>
        /// Switch for zero variance, separate from the delay and advance switches.
        /// </summary>
        public bool Show_0_Variance { get; set; }
    }
}
