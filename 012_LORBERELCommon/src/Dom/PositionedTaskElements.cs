using System.Linq;
using System;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Enum derivated from TaskElements in order to allow positioning of Date, PercentageComplete and Title
  /// of a task. The enumeration could merged with TaskElements, as and when we allow the user to set various
  /// style of Date allow many interval date. There are as many <see cref="PositionedTaskElements"/> as 
  /// <see cref="TaskElements"/>
  /// </summary>
  [Flags]
  public enum PositionedTaskElements
  {
    Title = 0,
    StartDate = 1,
    EndDate = 2,
    PercentageComplete = 3,
    Duration = 4
  }
}
