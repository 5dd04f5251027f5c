using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Common.Caching;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.AvP;
using LORBEREL.Common.Dom.StyleBuilders;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Common.DomStyleProvider;
using LORBEREL.Common.Dto;
using LORBEREL.Common.PasteFromClipboard;
using LORBEREL.Common.Utility;
using Xunit;

namespace LORBEREL.Common.Tests
{
    // The timeline document, JSON, styles and mappings, slide tags, caches and import helpers.
    public class DocumentTests
    {
        private static TimelineDocument NewDocument(out Task task, out SwimlaneV2 swimlane)
        {
            var document = new TimelineDocument { CultureInfoName = "en-US" };
            document.Style = new TimelineStyleBuilder().Initialize();
            task = new Task { Id = Guid.NewGuid(), Title = "Design", StartDate = new DateTime(2026, 3, 2), EndDate = new DateTime(2026, 3, 13), Note = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 First\par Caf\'e9}", Style = new ExplicitSetableTaskStyleBuilder().Initialize(),
                BaselineData = new BaselineTaskData { StartDate = new DateTime(2026, 3, 2), EndDate = new DateTime(2026, 3, 16) } };
            document.Tasks.Add(task);
            document.Milestones.Add(new Milestone { Id = Guid.NewGuid(), Title = "Release", Date = new DateTime(2026, 4, 15), Style = new MilestoneStyleBuilder().Initialize(), BaselineData = new BaselineMilestoneData() });

            var provider = StyleProviderFactory.Build(new StyleProviderData(document.Style));
            swimlane = new SwimlaneV2 { Id = Guid.NewGuid(), HeaderText = "Team", Style = provider.GetSwimlaneStyle() };
            swimlane.AddActivity(document.CreateDefaultActivity(swimlane.Style, provider));
            document.AddSwimlaneV2(swimlane);
            return document;
        }

        [Fact]
        public void A_styled_document_is_built_queried_and_edited()
        {
            var document = NewDocument(out var task, out var swimlane);
            Assert.Same(task, document.GetTaskById(task.Id));
            Assert.Single(document.GetAllClassicMilestones());

            // A classic task moved into a swimlane keeps its data and style.
            var swimlaneTask = new ItemTransformations().TaskToSwimlaneTask(task);
            document.AddSwimlaneTaskToActivity(swimlane.Activities.Single(), swimlaneTask);
            document.Tasks.Remove(task);
            Assert.Same(swimlaneTask, document.GetSwimlaneTaskById(task.Id));
            Assert.Same(swimlane, document.GetParentSwimlaneByTaskId(task.Id));
            Assert.Equal("Team", document.GetParentSwimlaneTitleByItemId(task.Id));
            Assert.Equal(task.Style.Shape, swimlaneTask.TaskDefinition.Style.Shape);

            // ... and back.
            var back = new ItemTransformations().SwimlaneTaskToTask(swimlaneTask, document.Style.DefaultTaskStyle);
            Assert.Equal(task.StartDate, back.StartDate);
            Assert.Equal(task.Title, back.Title);
            Assert.Equal(task.BaselineData.EndDate, back.BaselineData.EndDate);

            document.RemoveSwimlaneTask(swimlaneTask);
            Assert.Null(document.GetSwimlaneTaskById(task.Id));
        }

        [Fact]
        public void A_task_without_a_baseline_becomes_a_swimlane_task_without_one()
        {
            var task = new Task { Id = Guid.NewGuid(), Title = "New", Style = new ExplicitSetableTaskStyleBuilder().Initialize() };
            var swimlaneTask = new ItemTransformations().TaskToSwimlaneTask(task);
            Assert.Equal("New", swimlaneTask.TaskDefinition.Title);
            Assert.Null(swimlaneTask.TaskDefinition.BaselineData);
        }

        [Fact]
        public void A_document_survives_a_json_round_trip_and_a_changed_colour_is_noticed()
        {
            var document = NewDocument(out var task, out _);
            document.Dependencies.AddDependency(new DependencyDefinition
            {
                Id = Guid.NewGuid(), From = task, To = document.Milestones[0], Kind = DependencyKind.FinishToStart,
                Lag = new DependencyLagDefinition { Value = 2, Unit = DependencyLagUnit.Days },
                Style = new DependencyStyle { EndArrowheadLineStyle = new ArrowheadLineStyle() }
            });
            task.Style.ShapeStyle.Background = new SolidColorBrush(new Color { A = 255, R = 0, G = 114, B = 188 });
            task.Style.DateFormat.DateIsVisible = true;
            task.Style.DateFormat.HourDigits = HourDigitsType.H;

            var copy = Serialization.DeserializeJson<TimelineDocument>(Serialization.SerializeAsJson(document));
            Assert.True(TimelineDocument.Equivalency.AreEquivalent(document, copy));
            Assert.True(copy.Tasks[0].Style.DateFormat.DateIsVisible);
            Assert.Equal(HourDigitsType.H, copy.Tasks[0].Style.DateFormat.HourDigits);
            Assert.Equal(task.Style.ShapeStyle.Background, copy.Tasks[0].Style.ShapeStyle.Background);
            Assert.Same(copy.Tasks[0], copy.Dependencies.Dependencies[0].From);

            copy.Tasks[0].Style.ShapeStyle.Background.Color.G = 115;
            Assert.False(TimelineDocument.Equivalency.AreEquivalent(document, copy));
            copy = Serialization.DeserializeJson<TimelineDocument>(Serialization.SerializeAsJson(document));
            copy.Dependencies.Dependencies[0].Lag.Value = 3;
            Assert.False(TimelineDocument.Equivalency.AreEquivalent(document, copy));
            copy = Serialization.DeserializeJson<TimelineDocument>(Serialization.SerializeAsJson(document));
            copy.Milestones[0].Id = Guid.NewGuid();
            Assert.False(TimelineDocument.Equivalency.AreEquivalent(document.Milestones, copy.Milestones));
        }

        [Fact]
        public void Colours_convert_and_compare_by_value()
        {
            Color color = System.Drawing.Color.FromArgb(128, 10, 20, 30);
            Assert.Equal(new Color { A = 128, R = 10, G = 20, B = 30 }, color);
            Assert.Equal(10 | 20 << 8 | 30 << 16, color.RgbToInt());
            Assert.Equal(50, color.Transparency);
            Assert.Equal(51, Color.GetAlphaByTransparencyValue(80));
            SolidColorBrush brush = color;
            Assert.True(brush == new SolidColorBrush(new Color { A = 128, R = 10, G = 20, B = 30 }));
            Assert.Equal(System.Drawing.Color.FromArgb(128, 10, 20, 30), (System.Drawing.Color)(Color)brush);
        }

        [Fact]
        public void Style_providers_hand_out_copies_of_the_default_styles_and_enums_map_to_shapes()
        {
            var style = new TimelineStyleBuilder().Initialize();
            var provider = StyleProviderFactory.Build(new StyleProviderData(style));
            var taskStyle = provider.GetClassicTaskStyle();
            Assert.NotSame(style.DefaultTaskStyle, taskStyle);
            Assert.True(TimelineDocument.Equivalency.AreEquivalent(style.DefaultTaskStyle, taskStyle));

            // A value set equal to the parent's keeps following the parent; applying only colours
            // and fonts leaves a dependency's arrowhead as it is.
            var parent = new LineStyle { LineWeight = 1 };
            var child = new LineStyle(parent) { LineWeight = 1 };
            parent.LineWeight = 2;
            Assert.Equal(2, child.LineWeight);
            var dependencyStyle = new DependencyStyle();
            dependencyStyle.ApplyFontOrColorStyle(new DependencyStyle { EndArrowheadLineStyle = new ArrowheadLineStyle { Kind = DependencyLineEndDecorationKind.Arrow } });
            Assert.Equal(DependencyLineEndDecorationKind.None, dependencyStyle.EndArrowheadLineStyle.Kind);
            Assert.IsType<StyleProviderBasedOnPosition>(StyleProviderFactory.Build(new StyleProviderData(style), StyleProviderStrategy.ByPosition));

            Assert.Equal(VisualShapeType.Diamond, MilestoneShapes.Diamond.AsMilestoneShapeType());
            Assert.Equal(MilestoneShapes.Diamond, VisualShapeType.Diamond.AsMilestoneShapeType());
            Assert.Equal("Star 5 Point", MilestoneShapes.Star5Point.GetDescription());
            // Polygon and image milestones are laid out as flags, other shapes by the standard sizes.
            var layout = new MilestoneLayoutParameters();
            Assert.Equal(layout.RegularFlagSize, layout.GetShapeSize(MilestoneShapeSize.Regular, MilestoneShapes.Polygon));
            Assert.Equal(layout.RegularShapeSize, layout.GetShapeSize(MilestoneShapeSize.Regular, MilestoneShapes.Diamond));
            Assert.Equal(TasksSpacing.Medium, TasksSpacing.Medium.ToSpacingValue().AsTaskSpacing());
            Assert.Equal(TasksSpacing.Wide, 6.AsTaskSpacing());
        }

        [Fact]
        public void Bytes_written_to_slide_tags_are_read_back()
        {
            var tags = new TagContainer();
            var data = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            using (var stream = new PptStream(tags))
            {
                stream.Write(data, 0, data.Length);
                stream.Flush();
            }
            Assert.Contains("__master", tags.Keys);

            using (var stream = new PptStream(tags))
            {
                var read = new MemoryStream();
                stream.CopyTo(read);
                Assert.Equal(data, read.ToArray());
            }

            // A later stream on the same slide replaces the stored bytes.
            var newer = data.Take(300).Reverse().ToArray();
            using (var stream = new PptStream(tags))
            {
                stream.Write(newer, 0, newer.Length);
                stream.Flush();
            }
            using (var stream = new PptStream(tags))
            {
                var read = new MemoryStream();
                stream.CopyTo(read);
                Assert.Equal(newer, read.ToArray());
            }
        }

        [Fact]
        public void Caches_keep_entries_and_evict_the_least_used_half()
        {
            var cache = new Cache<string, int> { EvictionPolicy = new Cache<string, int>.EvictionPolicyData { MaxItems = 4 } };
            for (var i = 0; i < 4; i++) cache.AddOrUpdate("k" + i, i);
            var value = 0;
            Assert.True(cache.TryGet("k3", ref value));
            Assert.True(cache.TryGet("k2", ref value));
            cache.AddOrUpdate("k4", 4);
            Assert.Equal(new[] { "k2", "k3", "k4" }, cache.GetAllKeys().OrderBy(k => k));

            var documents = new PresentationDomCache<TimelineDocument>();
            var document = new TimelineDocument();
            documents.Add("deck.pptx", 256, document);
            Assert.Same(document, documents.Get("deck.pptx", 256));
            Assert.True(documents.Remove("deck.pptx", 256));
            Assert.False(documents.ContainsKey("deck.pptx", 256));
        }

        [Fact]
        public void Import_helpers_clean_rows_and_documents()
        {
            // A task row with only a start date becomes a milestone on that date.
            var row = new ImportRowMassager(new DateTime(2026, 3, 2), default(DateTime), false).GetData();
            Assert.True(row.IsMilestone);
            Assert.Null(row.StartDate);
            Assert.Equal(new DateTime(2026, 3, 2), row.EndDate);

            // An imported document shows no time; the date takes its place.
            var document = NewDocument(out var task, out _);
            document.ImportType = ImportSourceType.ImportFromExcel;
            task.Style.DateFormat.TimeIsVisible = true;
            task.Style.DateFormat.DateIsVisible = false;
            new ImportHelper().ApplyConstraintsOnImportForDateAndTime(document);
            Assert.False(task.Style.DateFormat.TimeIsVisible);
            Assert.True(task.Style.DateFormat.DateIsVisible);

            // The DTO carries the note as plain text.
            Assert.Equal("First" + Environment.NewLine + "Café", TimelineDocument.TaskToImportTaskDto(task, true).Note);
        }

        [Fact]
        public void New_documents_take_the_user_settings_and_the_code_defaults_for_the_rest()
        {
            // Mono puts the application data folder under XDG_CONFIG_HOME.
            var previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "Brabetro"));
            try
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
                File.WriteAllLines(Path.Combine(folder, "Brabetro", "UserSettings.ini"),
                    new[] { "FirstWeekOfYear=2", "StartHourWorkingInterval=09:30", "FiscalYearStartMonth=not a month" });
                var document = new TimelineDocument();
                Assert.Equal(FirstWeekOfYear.FirstFullWeek, document.FirstWeekOfYear);
                Assert.Equal(new TimeSpan(9, 30, 0), document.TimeConfiguration.WorkDayStart);
                Assert.Equal(new TimeSpan(17, 0, 0), document.TimeConfiguration.WorkDayEnd);
                Assert.False(FiscalYear.GetFiscalYear().InUse);
                Assert.Equal(DataObjects.OnBreakingStrictSchedulingMode.Prevent,
                    LORBEREL.Common.Dom.Dependencies.DependencySchedulingSettings.GetFromGeneralSettings().OnBreakingStrictSchedulingModeSetting);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Clipboard_text_becomes_a_table()
        {
            var table = new CopyPasteDataTableManager("Title\tStart\r\nDesign\t3/2/2026\r\n\"Build\tand \"\"test\"\"\"\t4/1/2026\r\nShort\r\n").ProcessData();
            Assert.Equal(2, table.Columns.Count);
            Assert.Equal(4, table.Rows.Count);
            Assert.Equal("Title", table.Rows[0][0]);
            Assert.Equal("Build\tand \"test\"", table.Rows[2][0]);
            Assert.Equal(DBNull.Value, table.Rows[3][1]);
        }

        private sealed class TagContainer : Dictionary<string, string>, ITagContainer
        {
            void ITagContainer.Add(string tagName, string value) => this[tagName] = value;

            string ITagContainer.this[string tagName]
            {
                get => TryGetValue(tagName, out var value) ? value : string.Empty;
                set => this[tagName] = value;
            }

            void ITagContainer.Delete(string tagName) => Remove(tagName);
        }
    }
}
