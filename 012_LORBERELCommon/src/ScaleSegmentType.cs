/*
 * Marks a scale segment as internal, the start, or the end.
 */
namespace LORBEREL.Common
{
    public enum ScaleSegmentType
    {
        Internal, Start, End
    }
}
