/*
 * Duration text placement. Centered reuses Inside (1) and Hidden reuses Hide (2).
 */
namespace LORBEREL.Common.Dom
{
  public enum TaskDurationPosition
  {
    Below,
    Inside,
    Centered = Inside,
    Hide,
    Hidden = Hide,
    Above,
    Left,
    Right
  }
}
