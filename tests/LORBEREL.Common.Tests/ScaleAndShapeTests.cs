using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Formatters;
using LORBEREL.Common.Formatters.Scale;
using LORBEREL.Common.Formatters.ScaleDefaultIntervalText;
using LORBEREL.Common.ShapesGeometry;
using LORBEREL.Common.ShapesGeometry.Model;
using LORBEREL.Common.ShapesGeometry.Serialization;
using Xunit;

namespace LORBEREL.Common.Tests
{
    // Timescale, scale labels and date formatting, shape geometry.
    public class ScaleAndShapeTests
    {
        private static readonly TimeConfiguration Time = TimeArithmeticTests.NineToFive;

        [Fact]
        public void Interval_type_follows_the_length_of_the_timeline()
        {
            var start = new DateTime(2026, 1, 1);
            Assert.Equal(ScaleInterval.Hours, new TimescaleInterval(start, start.AddDays(1), false, Time).GetIntervalType());
            // An imported timeline never gets an hour scale.
            Assert.Equal(ScaleInterval.Days, new TimescaleInterval(start, start.AddDays(1), true, Time).GetIntervalType());
            Assert.Equal(ScaleInterval.Months, new TimescaleInterval(start, start.AddMonths(6), false, Time).GetIntervalType());
            Assert.Equal(ScaleInterval.Years, new TimescaleInterval(start, start.AddYears(10), false, Time).GetIntervalType());
            Assert.Throws<ArgumentException>(() => new TimescaleInterval(start, start, false, Time));
        }

        [Fact]
        public void Scale_dates_are_aligned_to_the_interval_and_to_the_fiscal_year()
        {
            var date = new DateTime(2026, 5, 20, 10, 30, 0);
            var quarters = new ScaleIntervalDateRange(ScaleInterval.Quarters, Time, new FiscalYear(Month.January, false));
            Assert.Equal(new DateTime(2026, 4, 1), quarters.GetStartDateAccordingToScaleForADate(date));
            Assert.Equal(new DateTime(2026, 6, 30), quarters.GetEndDateAccordingToScaleForADate(date).Date);

            var fiscalYears = new ScaleIntervalDateRange(ScaleInterval.Years, Time, new FiscalYear(Month.April, false));
            Assert.Equal(new DateTime(2026, 4, 1), fiscalYears.GetStartDateAccordingToScaleForADate(date));
            Assert.Equal(new DateTime(2027, 3, 31), fiscalYears.GetEndDateAccordingToScaleForADate(date).Date);

            // Automatic start/end: the month scale spans the months of the element dates.
            var months = new ScaleIntervalDateRange(ScaleInterval.Months, Time, new FiscalYear(Month.January, false));
            var dates = new List<DateTime> { new DateTime(2026, 3, 10), new DateTime(2026, 5, 2) };
            Assert.Equal(new DateTime(2026, 3, 1), months.GetAutomaticTimeScaleStartDate(dates, ScaleInterval.Months));
            Assert.Equal(new DateTime(2026, 5, 31), months.GetAutomaticTimeScaleEndDate(dates, ScaleInterval.Months).Date);
        }

        [Fact]
        public void Scale_segments_cover_the_range_one_interval_each()
        {
            var scale = new DateTimeScale(new DateTimeRange { Start = new DateTime(2026, 1, 1), End = new DateTime(2026, 3, 31, 23, 59, 59) }, ScaleInterval.Months);
            var segments = scale.GetSegments();
            Assert.Equal(3, scale.SegmentCount);
            Assert.Equal(new DateTime(2026, 2, 1), segments[1].Start);
            Assert.Equal(new DateTime(2026, 2, 28, 23, 59, 59), segments[1].End);
            Assert.Equal(scale.Range.End, segments[2].End);
            Assert.Equal(new DateTime(2026, 1, 1), scale.GetPreviousStart(segments[1]));
        }

        [Fact]
        public void Scale_labels_come_from_the_configured_formatters()
        {
            var range = new DateTimeRange { Start = new DateTime(2026, 1, 1), End = new DateTime(2027, 12, 31, 23, 59, 59) };
            var factory = new ScaleFormatterFactory();
            factory.Configure(new ScaleFormatterSettings("en-US", "MMM", true, FirstWeekOfYear.StartsOnJan1, new FiscalYear(Month.January, false)),
                new DateTimeScale(range, ScaleInterval.Months), new ScaleFormatterSettingsHour(WorkingDays.Standard, Time, false));
            Assert.Equal("Feb", factory.Create(ScaleInterval.Months).GetStringFormat(new DateTimeRange { Start = new DateTime(2026, 2, 1), End = new DateTime(2026, 2, 28) }));

            // With a fiscal year starting in April, the year label is the fiscal year's.
            var yearScale = new DateTimeScale(range, ScaleInterval.Years);
            factory.Configure(new ScaleFormatterSettings("en-US", "yyyy", true, FirstWeekOfYear.StartsOnJan1, new FiscalYear(Month.April, false) { ShowFiscalYearLabel = true }),
                yearScale, new ScaleFormatterSettingsHour(WorkingDays.Standard, Time, false));
            Assert.IsType<ScaleInFiscalYearYearsFormatter>(factory.Create(ScaleInterval.Years));
            Assert.Throws<ArgumentException>(() => new ScaleFormatterFactory().Create(ScaleInterval.Days));

            var defaults = new ScaleDefaultTextFormatterFactory();
            defaults.Configure(new ScaleDefaultTextFormatterSettings("en-US", "MMM", FirstWeekOfYear.StartsOnJan1, new FiscalYear(Month.January, false), null, range));
            Assert.Equal(new[] { "J", "F", "M" }, defaults.Create(ScaleInterval.Months).GetDefaultTextByUnitFormat("mFirstLetter").Take(3));
        }

        [Fact]
        public void Week_numbers_and_times_are_formatted()
        {
            var date = new DateTime(2026, 1, 14, 15, 5, 0); // a Wednesday in ISO week 3
            Assert.Equal(3, date.GetIso8601WeekOfYear());
            var weeks = new WeekNumberingFormatter();
            Assert.Equal("ww03", weeks.GetFormattedWeekNumbering(3, date, WeekNumberingFormat.WNFormat2, CultureInfo.GetCultureInfo("en-US")));
            Assert.Equal("Week 03,2026", weeks.GetFormattedWeekNumbering(3, date, WeekNumberingFormat.WNFormat7, CultureInfo.GetCultureInfo("en-US")));
            Assert.Equal("ww3.3", weeks.GetFormattedWeekNumbering(3, date, WeekNumberingFormat.WNFormat10, CultureInfo.GetCultureInfo("en-US")));
            Assert.Equal(string.Empty, weeks.GetFormattedWeekNumbering(3, date, new WeekNumbering { IsVisible = false, Format = WeekNumberingFormat.WNFormat2 }, CultureInfo.GetCultureInfo("en-US")));
        }

        [Fact]
        public void Fiscal_year_moves_months_before_the_start_into_the_previous_year()
        {
            var fiscalYear = new FiscalYear(Month.April, false);
            Assert.True(fiscalYear.InUse);
            Assert.Equal(new DateTime(2026, 1, 1), fiscalYear.GetQuarterFirstDay(new DateTime(2026, 2, 15)));
            Assert.Equal(new DateTime(2025, 4, 1), fiscalYear.GetYearFirstDay(new DateTime(2026, 2, 15)));
            Assert.Equal(1, FiscalYear.GetYearsCount(new DateTime(2023, 5, 1), new DateTime(2025, 3, 1), Month.April));
        }

        [Fact]
        public void Shape_geometry_and_its_svg_text()
        {
            var shape = (PathGeometryBase)ShapeFactory.GetShape(new ShapeRequest { Width = 20, Height = 10, ShapeType = VisualShapeType.Diamond });
            Assert.Equal(20, shape.Width);
            var svg = shape.ToSvgString(false);
            Assert.StartsWith("<svg width=\"20\" height=\"10\" viewBox=\"0 0 20 10\">", svg);
            Assert.Contains("<path d=\"M10,0L20,5L10,10L0,5", svg);

            var rect = ShapeFactory.GetShape(new ShapeRequest { Width = 30, Height = 12, ShapeType = VisualShapeType.RectangleTask });
            Assert.Contains("<rect", rect.ToSvgString(true));
            Assert.Contains("mask=\"url(#Mask_", rect.ToSvgString(true));
        }
    }
}
