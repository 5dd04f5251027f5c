// The colour picker's HSL maths (Brabetro.Extensions.Wpf.HslColor, WPF-free, so it runs under Mono).
using Brabetro.Extensions.Wpf;
using Xunit;

namespace AlroLor.Tests
{
    public class HslColorTests
    {
        [Theory]
        [InlineData(255, 0, 0, 0, 1, 0.5)]
        [InlineData(0, 128, 0, 120, 1, 0.25)]
        [InlineData(15, 108, 189, 208, 0.85, 0.4)]
        [InlineData(128, 128, 128, 0, 0, 0.5)]
        public void FromRgb_GivesHueInDegreesAndRoundedSaturationAndLightness(int r, int g, int b, double hue, double saturation, double lightness)
        {
            var hsl = HslColor.FromRgb((byte)r, (byte)g, (byte)b, 200);

            Assert.Equal(hue, hsl.Hue);
            Assert.Equal(saturation, hsl.Saturation);
            Assert.Equal(lightness, hsl.Lightness);
            Assert.Equal(200, hsl.Alpha);
        }

        [Theory]
        [InlineData(255, 0, 0)]
        [InlineData(0, 0, 255)]
        [InlineData(255, 255, 0)]
        [InlineData(255, 0, 255)]
        [InlineData(255, 255, 255)]
        public void ToRgb_AfterFromRgb_GivesTheColourBack(int r, int g, int b)
        {
            HslColor.FromRgb((byte)r, (byte)g, (byte)b).ToRgb(out var red, out var green, out var blue);

            Assert.Equal(new[] { r, g, b }, new int[] { red, green, blue });
        }

        [Fact]
        public void ToRgb_WrapsTheHueAndClampsSaturationAndLightness()
        {
            // 480 degrees is 120 (green); a saturation of 2 counts as 1; a lightness of 7 as white.
            new HslColor(480, 2, 0.5).ToRgb(out var r, out var g, out var b);
            new HslColor(-120, 1, 7).ToRgb(out var wr, out var wg, out var wb);

            Assert.Equal(new[] { 0, 255, 0 }, new int[] { r, g, b });
            Assert.Equal(new[] { 255, 255, 255 }, new int[] { wr, wg, wb });
        }
    }
}
