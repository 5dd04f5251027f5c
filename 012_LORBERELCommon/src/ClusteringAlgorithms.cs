/*
 * Selects a clustering approach, with None as the zero default.
 */
namespace LORBEREL.Common
{
    public enum ClusteringAlgorithms
    {
        None = 0,
        Density = 1,
        Hierarchical = 2
    }
}
