namespace LORBEREL.Common.ShapesGeometry.Model
{
  /// <summary>
  /// This enumeration represents all commands which can be used in the Path definition
  /// </summary>
  public enum PathCommands
  {
    #region PathCommands

    MoveTo,
    LineTo,
    CubicCurveTo,
    QuadricCurveTo
    
    #endregion
  }
}
