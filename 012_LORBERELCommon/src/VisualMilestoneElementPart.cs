/*
 * Milestone parts numbered Title 0 through Variance 4.
 */
namespace LORBEREL.Common
{
    public enum VisualMilestoneElementPart
    {
        Title = 0,
        Date = 1,
        Shape = 2,
        Connector = 3,
        Variance = 4
    }
}
