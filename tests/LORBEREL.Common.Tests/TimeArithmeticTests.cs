using System;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Formatters;
using LORBEREL.Common.Formatters.DependencyLag;
using LORBEREL.Common.Formatters.TaskDuration;
using LORBEREL.Common.Utility;
using LORBEREL.Common.WorkingHourChecker;
using Xunit;

namespace LORBEREL.Common.Tests
{
    // Working time arithmetic, task durations, dependency lags.
    public class TimeArithmeticTests
    {
        internal static readonly TimeConfiguration NineToFive = new TimeConfiguration { WorkDayStart = new TimeSpan(8, 0, 0), WorkDayEnd = new TimeSpan(17, 0, 0) };
        private static readonly DateTime Monday = new DateTime(2026, 3, 2);

        [Fact]
        public void Business_time_between_dates_skips_weekends_and_hours_outside_the_working_day()
        {
            // Monday 08:00 to the next Monday 12:00: five full days and four hours.
            var start = Monday.AddHours(8);
            var end = Monday.AddDays(7).AddHours(12);
            Assert.Equal(49, WorkingDaysManager.GetBusinessHoursBetweenTwoDates(start, end, (int)WorkingDays.Standard, NineToFive), 6);
            Assert.Equal(49 * 60, WorkingDaysManager.GetBusinessMinutesBetweenTwoDates(start, end, (int)WorkingDays.Standard, NineToFive), 6);
            Assert.Equal(49 / 9.0, WorkingDaysManager.GetBusinessDaysBetweenTwoDates(start, end, (int)WorkingDays.Standard, NineToFive), 6);
            // A Saturday is not a working day; seven-day weeks count it.
            Assert.False(WorkingDaysManager.DayIsWorkingDay(WorkingDays.Standard, Monday.AddDays(5)));
            Assert.Equal(5, WorkingDays.Standard.GetWeekWorkingDaysNumber());
        }

        [Fact]
        public void Adding_business_minutes_jumps_over_the_night_and_the_weekend()
        {
            // Friday 16:00 plus two working hours is Monday 09:00.
            var friday = Monday.AddDays(4).AddHours(16);
            Assert.Equal(Monday.AddDays(7).AddHours(9), friday.AddBusinessMinutes(120, WorkingDays.Standard, NineToFive));
            // And back again.
            Assert.Equal(friday, Monday.AddDays(7).AddHours(9).AddBusinessMinutes(-120, WorkingDays.Standard, NineToFive));
        }

        [Fact]
        public void Work_moments_are_valid_only_on_working_days_inside_working_hours()
        {
            var validator = new WorkMomentValidator(WorkingDays.Standard, NineToFive);
            Assert.True(validator.IsValid(Monday.AddHours(17)));
            Assert.False(validator.IsValid(Monday.AddHours(17).AddMinutes(1)));
            Assert.False(validator.IsValid(Monday.AddDays(6).AddHours(10)));
        }

        [Theory]
        [InlineData(TaskDurationFormat.days, "10 days")]
        [InlineData(TaskDurationFormat.d, "10 d")]
        [InlineData(TaskDurationFormat.weeks, "2 weeks")]
        [InlineData(TaskDurationFormat.wks, "2 wks")]
        [InlineData(TaskDurationFormat.w, "2 w")]
        [InlineData(TaskDurationFormat.hours, "90 hours")]
        [InlineData(TaskDurationFormat.hrs, "90 hrs")]
        [InlineData(TaskDurationFormat.h, "90 h")]
        [InlineData(TaskDurationFormat.minutes, "5400 minutes")]
        [InlineData(TaskDurationFormat.mins, "5400 mins")]
        [InlineData(TaskDurationFormat.m, "5400 m")]
        public void Task_duration_text_for_each_format(TaskDurationFormat format, string expected)
        {
            // Two working weeks: Monday 08:00 to Friday 17:00 of the next week.
            var formatter = DurationFormatterFactory.Create(format, WorkingDays.Standard, "en-US", NineToFive);
            Assert.Equal(expected, formatter.GetFormattedString(Monday.AddHours(8), Monday.AddDays(11).AddHours(17)));
        }

        [Fact]
        public void Calendar_durations_and_end_date_from_a_duration()
        {
            var start = new DateTime(2026, 1, 1);
            var end = new DateTime(2026, 6, 30, 23, 59, 59);
            Assert.Equal("6 months", DurationFormatterFactory.Create(TaskDurationFormat.months, WorkingDays.Standard, "en-US", NineToFive).GetFormattedString(start, end));
            Assert.Equal("2 qrts", DurationFormatterFactory.Create(TaskDurationFormat.qrts, WorkingDays.Standard, "en-US", NineToFive).GetFormattedString(start, end));
            Assert.Equal("0.5 years", DurationFormatterFactory.Create(TaskDurationFormat.years, WorkingDays.Standard, "en-US", NineToFive).GetFormattedString(start, end));

            // Three working days from Thursday 08:00 end on Monday 17:00.
            var thursday = Monday.AddDays(3).AddHours(8);
            Assert.Equal(Monday.AddDays(7).AddHours(17),
                DurationFormatter.GetTaskEndDateByDuration(thursday, thursday, WorkingDays.Standard, TaskDurationFormat.days, 3, NineToFive));
        }

        [Fact]
        public void Durations_are_localized_with_the_culture_number_format()
        {
            var formatter = DurationFormatterFactory.Create(TaskDurationFormat.wks, WorkingDays.Standard, "de-DE", NineToFive);
            // German capitalizes nouns.
            Assert.Equal("2,5 Wks", formatter.GetFormattedString(12.5 / 5));
        }

        [Theory]
        [InlineData(DependencyLagUnit.Days, "2 days")]
        [InlineData(DependencyLagUnit.Hours, "18 hours")]
        [InlineData(DependencyLagUnit.Minutes, "1080 minutes")]
        [InlineData(DependencyLagUnit.Weeks, "0.4 weeks")]
        public void Lag_text_follows_the_lag_unit(DependencyLagUnit unit, string expected)
        {
            // Friday 17:00 to Wednesday 00:00: Monday and Tuesday.
            var formatter = LagFormatterFactory.Create(unit, WorkingDays.Standard, "en-US", NineToFive);
            Assert.Equal(expected, formatter.GetFormattedString(Monday.AddDays(4).AddHours(17), Monday.AddDays(9)));
        }

        [Fact]
        public void Lags_are_rounded_to_one_decimal_and_the_manager_keeps_one_formatter_per_unit()
        {
            // 10 working hours are 1.111 days of 9 hours.
            var days = LagFormatterFactory.Create(DependencyLagUnit.Days, WorkingDays.Standard, "en-US", NineToFive);
            Assert.Equal(1.1, days.GetLagValue(Monday.AddHours(8), Monday.AddDays(1).AddHours(9)));
            Assert.Equal(1.333, LagRounder.RoundLag("yrs", 1.333));

            var manager = new LagFormatterManager();
            manager.Register(DependencyLagUnit.Days, days);
            Assert.Same(days, manager.GetFormatter(DependencyLagUnit.Days));
            Assert.Null(manager.GetFormatter(DependencyLagUnit.Hours));
        }

        [Fact]
        public void Predecessor_text_names_the_kind_and_the_lag()
        {
            var dependency = new DependencyDefinition { Kind = DependencyKind.FinishToStart, Lag = new DependencyLagDefinition { Value = 2, Unit = DependencyLagUnit.Days } };
            Assert.Equal("3FS+2d", dependency.GetAsString(3));
            dependency.Lag = new DependencyLagDefinition { Value = -1.5, Unit = DependencyLagUnit.Hours };
            dependency.Kind = DependencyKind.StartToStart;
            Assert.Equal("4SS-1.5h", dependency.GetAsString(4));
            // Without a lag a finish-to-start dependency is the bare number; other kinds keep their letters.
            dependency.Lag = null;
            Assert.Equal("4SS", dependency.GetAsString(4));
            dependency.Kind = DependencyKind.FinishToStart;
            Assert.Equal("4", dependency.GetAsString(4));
        }
    }
}
