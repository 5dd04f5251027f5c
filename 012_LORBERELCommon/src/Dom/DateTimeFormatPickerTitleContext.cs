namespace LORBEREL.Common.Dom
{
  /// <summary>
  ///   The context in which it's used.
  /// </summary>
  public enum DateTimeFormatPickerTitleContext
  {
    AllMilestones,
    Milestone,
    AllTasks,
    Task
  }
}
