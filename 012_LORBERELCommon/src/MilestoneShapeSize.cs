/*
 * Milestone sizes numbered from zero; Custom is 3 and None is 4.
 */
namespace LORBEREL.Common
{
    public enum MilestoneShapeSize
    {
        Small, Regular, Large, Custom, None
    }
}
