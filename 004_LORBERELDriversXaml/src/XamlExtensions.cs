using System.Windows.Media;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Utility;

namespace LORBEREL.Drivers.Xaml
{
    public static class XamlExtensions
    {
        /// <summary>The WPF brush of a solid colour.</summary>
        public static Brush ToBrush(this LORBEREL.Common.Dom.SolidColorBrush brush)
        {
            return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)brush.Color);
        }

        /// <summary>The WPF dash pattern of a line type (null for a line type WPF has none for).</summary>
        public static DoubleCollection ToStrokeDashArray(this LineType lineType)
        {
            return DependencyLineTypeTranslator.GetStrokeDashForWpf(lineType)?.Item2;
        }
    }
}
