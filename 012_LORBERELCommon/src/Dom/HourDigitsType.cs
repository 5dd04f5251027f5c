/*
 * Hour digit choice with implicit values 0 to 2, None first.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  public enum HourDigitsType
  {
    None,
    H,
    Hh
  }
}
