/*
 * Flag set for critical-path styling. Standard is 14, which combines UseShapesOutline,
 * UseTitleColor and UseLineColor (2+4+8).
 */
using System;

namespace LORBEREL.Common.Dom
{
  [Flags]
  public enum DependencyCriticalPathStyle
  {
    None = 0,
    UseShapesColor = 1,
    UseShapesOutline = 2,
    UseTitleColor = 4,
    UseLineColor = 8,
    UseLineType = 16,
    Standard = 14
  }
}
