namespace LORBEREL.Core
{
    /// <summary>
    /// The distances a driver asks the connector layout to respect.
    /// </summary>
    public interface IConnectorLayoutParameters
    {
        double MiniTaskWidthToShowSeparateVerticalConnectors { get; }
        double MaxDistanceToCompressTwoConnectors { get; }
        double MinHorizontalConnectorLength { get; }
        double MinConnectorSegmentLength { get; }
    }
}
