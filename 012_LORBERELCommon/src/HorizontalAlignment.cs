/*
 * Horizontal alignments; Center is an alias equal to Centered, value one.
 */
namespace LORBEREL.Common
{
    public enum HorizontalAlignment
    {
        Left = 0, 
        Centered = 1, 
        Right = 2,
        Center = Centered
    }
}
