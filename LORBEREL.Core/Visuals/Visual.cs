using LORBEREL.Common;
using LORBEREL.Common.Dom.Styles;
using Color = LORBEREL.Common.Dom.Color;

namespace LORBEREL.Core.Visuals
{
    /// <summary>
    /// An element of a laid out timeline that a driver draws: where it is, how big, and its colours.
    /// </summary>
    public abstract class Visual
    {
        /// <summary>The visual's unique name (see <see cref="VisualsIdGenerator"/>); the driver names its shapes so.</summary>
        public string Name { get; set; }

        /// <summary>The drawing level: a higher level is drawn in front of a lower one.</summary>
        public int ZOrder { get; set; }

        public Point Position { get; set; }

        public Size Size { get; set; }

        public Brush Background { get; set; }

        public Color ForegroundColor { get; set; }

        public Visibility Visibility { get; set; }

        public Thickness Padding { get; set; } = new Thickness();
    }
}
