using System.Collections.Generic;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// The laid out timeline: the visuals a driver draws, in drawing order.
    /// </summary>
    public class TimelineVisual : Visual
    {
        public List<Visual> Visuals { get; } = new List<Visual>();
    }
}
