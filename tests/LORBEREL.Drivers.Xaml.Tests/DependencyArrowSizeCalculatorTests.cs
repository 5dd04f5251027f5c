using Brabetro.Dependencies.Algorithms.Layout.DependencyArrow;
using LORBEREL.Common.Dom.Styles;
using Xunit;

namespace LORBEREL.Drivers.Xaml.Tests
{
    // The WPF-free rule of the XAML driver: the arrowhead size it shortens a dependency line by and draws.
    public class DependencyArrowSizeCalculatorTests
    {
        [Theory]
        [InlineData(DependencyLineEndDecorationWidth.Narrow, DependencyLineEndDecorationLength.Long, 2f, 10, 4)]
        [InlineData(DependencyLineEndDecorationWidth.Medium, DependencyLineEndDecorationLength.Medium, 1f, 3, 3)]
        [InlineData(DependencyLineEndDecorationWidth.Wide, DependencyLineEndDecorationLength.Short, 1.5f, 3, 7.5)]
        public void The_arrowhead_is_a_multiple_of_the_line_weight_along_and_across_the_line(
            DependencyLineEndDecorationWidth width, DependencyLineEndDecorationLength length, float lineWeight, double along, double across)
        {
            var size = new DependencyArrowSizeCalculator(DependencyLineEndDecorationKind.Arrow, width, length, lineWeight).GetArrowSize();

            Assert.Equal((along, across), (size.Width, size.Height));
        }

        [Fact]
        public void A_line_without_an_arrowhead_is_not_shortened()
        {
            var size = new DependencyArrowSizeCalculator(DependencyLineEndDecorationKind.None, DependencyLineEndDecorationWidth.Wide,
                DependencyLineEndDecorationLength.Long, 3f).GetArrowSize();

            Assert.Equal((0d, 0d), (size.Width, size.Height));
        }
    }
}
