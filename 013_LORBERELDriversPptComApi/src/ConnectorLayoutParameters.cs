/*
 * Supplies fixed numeric thresholds for connector layout through the IConnectorLayoutParameters
 * contract. Every property returns a constant, so instances hold no state.
 */
using LORBEREL.Core;

namespace LORBEREL.Drivers.PptComApi
{
    public class ConnectorLayoutParameters: IConnectorLayoutParameters
    {
        public double MiniTaskWidthToShowSeparateVerticalConnectors { get { return 10; } }
        public double MaxDistanceToCompressTwoConnectors { get { return 1; } }
        public double MinHorizontalConnectorLength { get { return 15; } }
        public double MinConnectorSegmentLength { get { return 5; } }
    }
}
