/*
 * Vertical alignments numbered Top 0, Centered 1, Bottom 2.
 */
namespace LORBEREL.Common
{
    public enum VerticalAlignment
    {
        Top = 0,
        Centered, 
        Bottom
    }
}
