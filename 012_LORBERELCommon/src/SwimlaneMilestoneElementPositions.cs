/*
 * Positions for swimlane milestone elements, explicitly numbered Above 0 to Right 3.
 */
namespace LORBEREL.Common
{
    public enum SwimlaneMilestoneElementPositions
    {
        Above = 0,
        Below = 1,
        Left = 2,
        Right = 3
    }
}
