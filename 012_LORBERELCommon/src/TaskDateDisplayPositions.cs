/*
 * Task date placements numbered from zero; Hide is 6 and NotSet is 7.
 */
namespace LORBEREL.Common
{
    public enum TaskDateDisplayPositions
    {
        Above, Below, Center, Left, Right, Split, Hide,
        NotSet
    }
}
