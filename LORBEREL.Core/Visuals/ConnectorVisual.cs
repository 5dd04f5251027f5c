using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// A connector drawn as straight lines, one per visible segment; each segment names its own shape.
    /// </summary>
    public class ConnectorVisual : Visual
    {
        public IEnumerable<Segment> VisibleSegments { get; set; } = new List<Segment>();

        /// <summary>The line weight in pixels.</summary>
        public float LineWeight { get; set; }

        public LineType LineType { get; set; }
    }
}
