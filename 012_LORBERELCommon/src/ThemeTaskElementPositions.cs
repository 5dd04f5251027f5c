/*
 * Theme task element placements, implicit from Above 0 to FarLeft 5.
 */
namespace LORBEREL.Common
{
    public enum ThemeTaskElementPositions
    {
        Above, Below, Center, Left, Right, FarLeft
    }
}
