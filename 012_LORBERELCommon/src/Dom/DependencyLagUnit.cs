/*
 * Lag units start at Undefined 0, with Minutes through Percent numbered 1 to 6.
 */
namespace LORBEREL.Common.Dom
{
  public enum DependencyLagUnit
  {
    Undefined = 0,
    Minutes,
    Hours,
    Days,
    Weeks,
    Months,
    Percent
  }
}
