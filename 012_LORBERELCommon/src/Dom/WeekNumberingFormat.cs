/*
 * Thirty-three numbered formats for rendering week numbers.
 */
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Defines the format of the week number rendering
  /// </summary>
  public enum WeekNumberingFormat
  {
    /// <summary>
    /// WNFormat1 is 0, so each WNFormatN is stored as N−1 and WNFormat33 is 32. Inserting a member
    /// would shift every later stored value.
    /// </summary>
    WNFormat1,

    WNFormat2,

    WNFormat3,

    WNFormat4,

    WNFormat5,

    WNFormat6,

    WNFormat7,

    WNFormat8,

    WNFormat9,

    WNFormat10,

    WNFormat11,

    WNFormat12,

    WNFormat13,

    WNFormat14,

    WNFormat15,

    WNFormat16,

    WNFormat17,

    WNFormat18,

    WNFormat19,

    WNFormat20,

    WNFormat21,

    WNFormat22,

    WNFormat23,

    WNFormat24,

    WNFormat25,

    WNFormat26,

    WNFormat27,

    WNFormat28,

    WNFormat29,

    WNFormat30,

    WNFormat31,

    WNFormat32,

    WNFormat33
  }
}
