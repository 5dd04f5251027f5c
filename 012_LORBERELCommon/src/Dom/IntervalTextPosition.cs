namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// Describes the horizontal positioning on an interval text.
  /// </summary>
  public enum IntervalTextPosition
  {
    Left,
    Center,
    Inside = Center,
    Right,

    FarLeft, // MS-5414: Text positioned like IE_LSide but hidden when not enough space

    Above,

    Below
  }
}
