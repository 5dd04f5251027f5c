/*
 * Item kind with explicit values: None 0, Milestone 1, Task 2.
 */
namespace LORBEREL.Common.Dto
{
  public enum TimelineItemType
  {
    None = 0,
    Milestone = 1,
    Task = 2
  }
}
