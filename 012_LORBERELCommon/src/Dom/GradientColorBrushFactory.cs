/*
 * Builds linear gradient brushes for elapsed-time and timeband shapes from one base color. Each
 * public method places a stop list from a private helper inside a GradientColorBrush that rotates
 * with its shape. Darker shades come from ColorConversion.LightenColor through GetDarkerColor. The
 * factory keeps no state, so its methods can be called in any order.
 */
using System.Collections.Generic;
using System.Drawing;
using OfficeTIMELINE;

namespace LORBEREL.Common.Dom
{
    public class GradientColorBrushFactory
    {
        /// <summary>
        /// The gradientUp flag only decides which end of the gradient carries the faded stop.
        /// </summary>
        public static GradientColorBrush GetElapsedTimeStyleGradient(Color color, bool gradientUp)
        {
            return new GradientColorBrush
            {
                GradientType = GradientType.Linear, GradientStops = GetElapsedTimeGradientStops(color, gradientUp),
                RotateWithShape = true
            };
        }

        public static GradientColorBrush GetTimebandModernStyleGradient(Color color)
        {
            return new GradientColorBrush
            {
                GradientType = GradientType.Linear, GradientStops = GetTimebandModernGradientStops(color),
                RotateWithShape = true
            };
        }

        public static GradientColorBrush GetTimebandPhasesStyleGradient(Color color)
        {
            return new GradientColorBrush
            {
                GradientType = GradientType.Linear, GradientStops = GetTimebandPhasesGradientStops(color),
                RotateWithShape = true
            };
        }

        private static List<GradientStopPoint> GetElapsedTimeGradientStops(Color color, bool gradientUp)
        {
            // Both colors keep the input RGB and drop its alpha: gs1 gets alpha 77 and gs2 gets
            // alpha 0.
            var gs1 = new Color {A = 77, R = color.R, G = color.G, B = color.B};
            var gs2 = new Color {A = 0, R = color.R, G = color.G, B = color.B};
            // When gradientUp is true, the alpha-77 color goes to position 1 and the alpha-0 color
            // to position 0. When it is false, the two swap.
            var c1 = gradientUp ? gs1 : gs2;
            var c2 = gradientUp ? gs2 : gs1;

            // The stop's transparence is the color's Transparency divided by 100, a fraction
            // derived from the alpha chosen above.
            var stop1 = new GradientStopPoint(c1, 1.0F, (float) c1.Transparency / 100, 1);
            var stop2 = new GradientStopPoint(c2, 0.0F, (float) c2.Transparency / 100, 2);
            return new List<GradientStopPoint> {stop1, stop2};
        }

        private static List<GradientStopPoint> GetTimebandPhasesGradientStops(Color timeBandColor)
        {
            var primaryColor = timeBandColor;
            var whiteBackground = (Color) System.Drawing.Color.White;
            // The accent and shadow shades differ only in the factor passed to GetDarkerColor:
            // 0.95 for the accent and 0.70 for the shadow.
            var accentColor = (Color) GetDarkerColor((System.Drawing.Color) timeBandColor, 0.95f);
            var shadowColor = (Color) GetDarkerColor((System.Drawing.Color) timeBandColor, 0.70f);


            // The stops are shadow at 0, accent at 0.5 and the base color at 1. White is also
            // placed at 1 as the fourth index. Every stop has transparence 0.
            return new List<GradientStopPoint>
            {
                new GradientStopPoint(shadowColor, 0f, 0f, 1),
                new GradientStopPoint(accentColor, 0.5f, 0f, 2),
                new GradientStopPoint(primaryColor, 1f, 0f, 3),
                new GradientStopPoint(whiteBackground, 1f, 0f, 4)
            };
        }

        private static List<GradientStopPoint> GetTimebandModernGradientStops(Color timeBandColor)
        {
            // The modern style runs from the base color at position 0 to its factor-0.5 shade at
            // position 1.
            var darkerColor = (Color) GetDarkerColor((System.Drawing.Color) timeBandColor, 0.5f);


            return new List<GradientStopPoint>
            {
                new GradientStopPoint(timeBandColor, 0f, 0f, 1),
                new GradientStopPoint(darkerColor, 1f, 0f, 2)
            };
        }

        /// <summary>
        /// Only R, G and B are passed to LightenColor, so the input's alpha does not reach the
        /// result.
        /// </summary>
        private static System.Drawing.Color GetDarkerColor(System.Drawing.Color color, float factor)
        {
            return new ColorConversion().LightenColor(color.R, color.G, color.B, factor);
        }

        /// <summary>
        /// Both stops use the same color, at positions 0 and 1, so the brush is a linear gradient
        /// that paints one uniform color.
        /// </summary>
        public static GradientColorBrush GetTimebandRectangleStyleGradient(Color timeBandColor)
        {
            return new GradientColorBrush
            {
                GradientType = GradientType.Linear, RotateWithShape = true,
                GradientStops = new List<GradientStopPoint>
                {
                    new GradientStopPoint(timeBandColor, 0f, 0f, 1),
                    new GradientStopPoint(timeBandColor, 1f, 0f, 2)
                }
            };
        }
    }
}
