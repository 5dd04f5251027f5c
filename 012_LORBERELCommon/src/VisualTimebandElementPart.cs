using LORBEREL.Common.Visual;
using System;
using System.ComponentModel;



namespace LORBEREL.Common
{
  /// <summary>
  /// This enumeration is to be used to deal with the ids of the LORBEREL.Common.Visual.VisualTimelineElementPart
  /// instances.
  /// </summary>
  public enum VisualTimebandElementPart
  {
    Shape,
    MinorTickMarkAbove,
    MinorTickMarkBelow,
    ScaleMarking,
    ElapsedTime,
    [Obsolete("Phases/ElapsedTimeExtension is no longer used with T&T 8.0.")]
    ElapsedTimeExtension,
    TodayMarkerShape,
    TodayMarkerText,
    LeftEndCaps,
    RightEndCaps,
    [Description("ScaleContainer")]
    TopScaleContainer,
    MiddleScaleContainer,
    BottomScaleContainer,
    [Description("TimescaleInterval")]
    TopTimescaleInterval,
    MiddleTimescaleInterval,
    BottomTimescaleInterval,
    [Description("Separator")]
    TopSeparator,
    MiddleSeparator,
    BottomSeparator
  }
}
