/*
 * Theme date placements numbered from Left 0 to Below 5.
 */
namespace LORBEREL.Common
{
    public enum ThemeTaskDateDisplayPositions
    {
        Left = 0,
        Split, 
        Right,
        Center,
        Above,
        Below,
    }
}
