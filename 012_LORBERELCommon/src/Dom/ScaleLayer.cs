/*
 * Holds one scale layer's format text, interval type and grouping intervals; the constructor makes
 * GroupingIntervals start non-null.
 */
using System;

namespace LORBEREL.Common.Dom
{
    [Serializable]
    public class ScaleLayer
    {
        public ScaleLayer()
        {
            GroupingIntervals = new ScaleLayerGroupingIntervals();
        }
        public string Format { get; set; }
        public ScaleInterval Type { get; set; }
        public ScaleLayerGroupingIntervals GroupingIntervals { get; set; }
    }

}
