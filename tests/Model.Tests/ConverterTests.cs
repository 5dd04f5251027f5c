using System;
using Model.Converters;
using Xunit;

namespace Model.Tests
{
    public class ConverterTests
    {
        private static T Convert<T>(object value) => ConverterFactory.CreateConverter(value, typeof(T)).Invoke<T>(value);

        [Theory]
        [InlineData("1,234.5", 1234.5)]
        [InlineData("1.234,5", 1234.5)]
        [InlineData("1,234,567", 1234567d)]
        [InlineData("1.234.567", 1234567d)]
        [InlineData("1,234", 1234d)]
        [InlineData("12,5", 12.5)]
        [InlineData("75 %", 75d)]
        public void StringsWithEitherSeparatorBecomeNumbers(string text, double expected)
        {
            Assert.Equal(expected, Convert<double?>(text));
        }

        [Fact]
        public void TextThatIsNoNumberOrDateGivesNull()
        {
            Assert.Null(Convert<double?>("n/a"));
            Assert.Null(Convert<DateTime?>("not a date"));
        }

        [Theory]
        [InlineData("Jan 05,2024")]
        public void DateStringsBecomeDates(string text)
        {
            Assert.Equal(new DateTime(2024, 1, 5), Convert<DateTime?>(text)?.Date);
            Assert.Equal(new DateTime(2024, 1, 5), Convert<DateTime>(text).Date);
        }

        [Fact]
        public void ExcelSerialNumbersBecomeDatesAndBack()
        {
            Assert.Equal(new DateTime(1900, 1, 1), Convert<DateTime?>(1d));
            Assert.Equal(new DateTime(1900, 3, 1), Convert<DateTime?>(61d));
            Assert.Equal(new DateTime(2024, 1, 8), Convert<DateTime>(45299d));
            Assert.Null(Convert<DateTime?>(-3d));

            Assert.Equal(45299d, Convert<double?>(new DateTime(2024, 1, 8)));
            Assert.Equal(1d, Convert<double?>(new DateTime(1900, 1, 1)));
        }

        [Fact]
        public void DatesAndNumbersBecomeText()
        {
            Assert.Equal(new DateTime(2024, 1, 5).ToShortDateString(), Convert<string>(new DateTime(2024, 1, 5)));
            Assert.Equal("12.5", Convert<string>(12.5));
            Assert.Null(ConverterFactory.CreateConverter(12, typeof(string)));
        }

        [Fact]
        public void PercentagesAreRoundedAndOutOfRangeValuesDropped()
        {
            var transform = new ExcelPercentageTransformation().GetPercentageTransformationFunction(new System.Collections.Generic.List<double?> { 45.6, 120 });
            Assert.Equal(46d, transform(45.6));
            Assert.Equal(0d, transform(0));
            Assert.Equal(100d, transform(100));
            Assert.Null(transform(120));
            Assert.Null(transform(-1));
            Assert.Null(transform(null));
        }
    }
}
