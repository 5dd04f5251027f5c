/*
 * Serializable placement around a swimlane milestone: Left 0, Above 1, Right 2, Below 3.
 */
using System;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom {
  [Serializable]
  public enum SwimlaneMilestoneElementPosition
  {
    Left,
    Above,
    Right,
    Below
  }
}
