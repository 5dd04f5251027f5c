namespace LORBEREL.Common.Dom
{
  /// <summary>
  /// This is the kind of connection between 2 items in the timeline.
  /// It is to be used as a flag until we merge with the linkKind in the TimelineDependency.
  /// 
  /// Side <=> FS/SF/SS/FF
  /// Bottom <=> FB
  /// Top <=> FT
  /// </summary>
  public enum DependencyConnectionKind
  {
    Side,
    Top,
    Bottom
  }
}
