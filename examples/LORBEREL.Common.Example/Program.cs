// Example caller of LORBEREL.Common: configures the formatters as the library's caller does, builds a small
// styled timeline document (two tasks, a milestone, a dependency), prints durations, the lag text, scale labels,
// one SVG shape and the equivalence of the document after a JSON round trip.
using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.StyleBuilders;
using LORBEREL.Common.Formatters.DependencyLag;
using LORBEREL.Common.Formatters.Scale;
using LORBEREL.Common.Formatters.TaskDuration;
using LORBEREL.Common.ShapesGeometry;
using LORBEREL.Common.ShapesGeometry.Serialization;
using LORBEREL.Common.Utility;

namespace LORBEREL.Common.Example
{
    internal static class Program
    {
        private static int Main()
        {
            const string culture = "en-US";
            var workingDays = WorkingDays.Standard;
            var time = new TimeConfiguration { UseTime = false, WorkDayStart = new TimeSpan(8, 0, 0), WorkDayEnd = new TimeSpan(17, 0, 0) };

            // The caller registers the formatters it uses.
            var durations = new DurationFormatterManager();
            foreach (TaskDurationFormat format in new[] { TaskDurationFormat.days, TaskDurationFormat.wks, TaskDurationFormat.hrs })
                durations.Register(format, DurationFormatterFactory.Create(format, workingDays, culture, time));
            var lags = new LagFormatterManager();
            foreach (DependencyLagUnit unit in new[] { DependencyLagUnit.Days, DependencyLagUnit.Hours })
                lags.Register(unit, LagFormatterFactory.Create(unit, workingDays, culture, time));

            // A styled document.
            var document = new TimelineDocument { CultureInfoName = culture, TimeConfiguration = time };
            document.Style = new TimelineStyleBuilder().Initialize();
            var design = NewTask(document, "Design", new DateTime(2026, 3, 2), new DateTime(2026, 3, 13, 17, 0, 0));
            var build = NewTask(document, "Build", new DateTime(2026, 3, 18), new DateTime(2026, 4, 10, 17, 0, 0));
            var release = new Milestone { Id = Guid.NewGuid(), Title = "Release", Date = new DateTime(2026, 4, 15), Style = new MilestoneStyleBuilder().Initialize() };
            document.Milestones.Add(release);
            var dependency = new DependencyDefinition
            {
                Id = Guid.NewGuid(), From = design, To = build, Kind = DependencyKind.FinishToStart,
                Lag = new DependencyLagDefinition { Value = 2, Unit = DependencyLagUnit.Days },
                Style = new LORBEREL.Common.Dom.Styles.DependencyStyle { EndArrowheadLineStyle = new LORBEREL.Common.Dom.Styles.ArrowheadLineStyle() }
            };
            document.Dependencies.AddDependency(dependency);

            foreach (var task in document.Tasks)
            {
                Console.WriteLine($"Task {task.Title}: {durations.GetFormatter(TaskDurationFormat.days).GetFormattedString(task.StartDate, task.EndDate)}"
                                  + $" / {durations.GetFormatter(TaskDurationFormat.wks).GetFormattedString(task.StartDate, task.EndDate)}");
            }

            Console.WriteLine("Lag Design -> Build: " + lags.GetFormatter(DependencyLagUnit.Days).GetFormattedString(design.EndDate, build.StartDate)
                              + " / " + lags.GetFormatter(DependencyLagUnit.Hours).GetFormattedString(design.EndDate, build.StartDate));
            Console.WriteLine("Predecessor text of Build: " + dependency.GetAsString(1));

            // Scale labels: a month scale over the document's dates.
            var dates = new List<DateTime> { design.StartDate, build.EndDate, release.Date };
            var range = new ScaleIntervalDateRange(ScaleInterval.Months, time, new FiscalYear(Month.January, false));
            var scale = new DateTimeScale(new DateTimeRange
            {
                Start = range.GetAutomaticTimeScaleStartDate(dates, ScaleInterval.Months),
                End = range.GetAutomaticTimeScaleEndDate(dates, ScaleInterval.Months)
            }, ScaleInterval.Months);
            var scaleFormatters = new ScaleFormatterFactory();
            scaleFormatters.Configure(new ScaleFormatterSettings(culture, "MMM yyyy", true, FirstWeekOfYear.StartsOnJan1, new FiscalYear(Month.January, false)),
                scale, new ScaleFormatterSettingsHour(workingDays, time, false));
            var monthFormatter = scaleFormatters.Create(ScaleInterval.Months);
            Console.WriteLine("Scale: " + string.Join(" | ", scale.GetSegments().Select(s => monthFormatter.GetStringFormat(s))));

            // One shape as SVG.
            var shape = ShapeFactory.GetShape(new ShapeRequest { Width = 20, Height = 20, ShapeType = VisualShapeType.Diamond });
            Console.WriteLine("SVG: " + shape.ToSvgString(false));

            // JSON round trip.
            var json = Serialization.SerializeAsJson(document);
            var copy = Serialization.DeserializeJson<TimelineDocument>(json);
            Console.WriteLine($"JSON: {json.Length} chars; equivalent after round trip: {TimelineDocument.Equivalency.AreEquivalent(document, copy)}");
            return 0;
        }

        private static Task NewTask(TimelineDocument document, string title, DateTime start, DateTime end)
        {
            var task = new Task { Id = Guid.NewGuid(), Title = title, StartDate = start, EndDate = end, Style = new ExplicitSetableTaskStyleBuilder().Initialize() };
            document.Tasks.Add(task);
            return task;
        }
    }
}
