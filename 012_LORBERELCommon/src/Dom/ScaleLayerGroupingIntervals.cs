/*
 * Serializable grouping setting for a scale layer that starts unset, with a step count of one.
 */
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class ScaleLayerGroupingIntervals
    {
        public ScaleLayerGroupingIntervals()
        {
            this.IsSet = false;
            this.GroupingStepCount = 1;
        }

        public bool IsSet { get; set; }
        public int GroupingStepCount { get; set; }
    }
}
