/*
 * Names the four sides, clockwise from Left, numbered zero to three.
 */
namespace LORBEREL.Common
{
    public enum DependencyItemSlotPosition
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }
}
