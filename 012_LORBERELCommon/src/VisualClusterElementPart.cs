namespace LORBEREL.Common
{
    /// <summary>
    /// Defines which parts od the cluster can be selected/moved individually
    /// </summary>
    public enum VisualClusterElementPart
    {
        Title = 0,
        Date = 1,
        Shape = 2,
        Connector = 3
    }
}
