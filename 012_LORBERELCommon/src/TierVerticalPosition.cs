/*
 * Vertical tier placements, numbered Top 0 through None 3.
 */
namespace LORBEREL.Common
{
    public enum TierVerticalPosition
    {
        Top = 0, Middle, Bottom, None
    }
}
