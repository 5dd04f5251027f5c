/*
 * Lists connector line shapes; Straight is zero, the default value.
 */
namespace LORBEREL.Common
{
    public enum ConnectorType
    {
        Straight = 0,
        Elbow = 1,
        Curved = 2
    }
}
