namespace LORBEREL.Common
{
    /// <summary>
    /// Defines requested connection type at the end of the dependency. 
    /// </summary>
    public enum VisualDependencyConnectionKind
    {
        Top = 1, Bottom, Left, Right,
        West = Left,
        East = Right,
        North = Top,
        South = Bottom
    }
}
