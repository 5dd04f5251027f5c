/*
 * Holds a PvAFormatting and a VarianceDisplaySettings together as one serializable pair of
 * settable properties.
 */
using System;
using LORBEREL.Common.Dom.AvP;

namespace LORBEREL.Common.Dom.Styles
{
    [Serializable]
    public class ConditionalFormatting
    {
        public PvAFormatting PvAFormatting { get; set; }
        public VarianceDisplaySettings VarianceDisplaySettings { get; set; }
    }
}
