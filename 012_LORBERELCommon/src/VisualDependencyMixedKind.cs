namespace LORBEREL.Common
{
    /// <summary>
    /// Used to decide how to draw dependency connector in a mixed mode.
    /// Associated will all possible dependency type configurations.
    /// </summary>
    public enum VisualDependencyMixedKind
    {
        RightLeft = 0, 
        RightTop = 1, RightBottom = 2, RightRight = 3, 
        TopTop = 4, TopBottom = 5, TopLeft = 6, TopRight = 7, 
        BottomBottom = 8, BottomLeft = 9, BottomTop = 10, BottomRight = 11, 
        LeftRight = 12, LeftLeft = 13, LeftTop = 14, LeftBottom = 15
    }
}
