using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Core;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using Xunit;
using static LORBEREL.Drivers.PptComApi.Tests.Visuals;
using Point = LORBEREL.Core.Point;
using Color = System.Drawing.Color;

namespace LORBEREL.Drivers.PptComApi.Tests
{
    public class SlideServicesTests
    {
        private static TagsRequests Tags(string shapeName, string tagName, object value)
        {
            var request = new TagsRequest { ShapeName = shapeName };
            request.Add(tagName, new KnownTagsNames.TagFormatter(value));
            var requests = new TagsRequests();
            requests.Add(new[] { request });
            return requests;
        }

        [Fact]
        public void DriverV2_tags_the_rendered_shapes_and_replaces_a_changed_value()
        {
            var slide = NewSlide();
            var date = new DateTime(2027, 3, 1, 8, 30, 0);

            Render(slide, Timeline(Milestone(), Title(), DependencyLine()), Tags(MilestoneShape, "BrabetroDate", date));
            var milestone = Find(slide, MilestoneShape);
            Assert.Equal(date.ToString("O"), milestone.Tags["BrabetroDate"]);
            Assert.Equal("BRABETRO", milestone.Tags["BrabetroMarkerShape"]);
            Assert.Equal(string.Empty, Find(slide, TaskTitle).Tags["BrabetroDate"]);

            var points = new List<Point> { new Point(1.5, 2) };
            Render(slide, Timeline(Milestone(), DependencyLine()), Tags(Dependency, KnownTagsNames.Dependency.TagSourceId, "A"));
            Render(slide, Timeline(Milestone(), DependencyLine()), Tags(Dependency, KnownTagsNames.Dependency.TagSourceId, points));
            var dependencyTags = Find(slide, Dependency).Tags;
            Assert.Contains("1.5", dependencyTags[KnownTagsNames.Dependency.TagSourceId]);
            Assert.Equal(2, dependencyTags.Count);
        }

        [Fact]
        public void SlideTagContainer_adds_replaces_reads_and_deletes_slide_tags()
        {
            var slide = NewSlide();
            var tags = new SlideTagContainer(slide);

            tags.Add(KnownTagsNames.TagBrabetroTodayPosition, "Top");
            tags[KnownTagsNames.TagBrabetroTodayPosition] = "Bottom";
            tags["BrabetroOther"] = "1";
            tags.Delete("BrabetroOther");

            Assert.Equal("Bottom", tags[KnownTagsNames.TagBrabetroTodayPosition]);
            Assert.Equal("Bottom", slide.Tags[KnownTagsNames.TagBrabetroTodayPosition]);
            Assert.Equal(1, slide.Tags.Count);
        }

        [Fact]
        public void TagsRequestForUpdate_names_the_attached_milestone_shape_in_the_id_format_the_name_parser_reads()
        {
            var milestone = new Milestone { Id = Guid.NewGuid(), Date = new DateTime(2027, 5, 2) };
            var update = new TagsRequestForUpdate();

            update.AddSwimlaneAttachedMilestoneDate(milestone);

            var item = Assert.Single(update.Items);
            var name = new VisualNameParser(item.Key);
            Assert.Equal((VisualTimelineElementType.SwimlaneAttachedMilestone, milestone.Id), (name.ElementType, name.Id));
            Assert.Equal(VisualSwimlaneAttachedMilestoneElementPart.Shape, name.ElementPart);
            Assert.Equal(("BrabetroDate", "2027-05-02T00:00:00.0000000"), (item.Value[0].TagName, item.Value[0].TagValue));
        }

        [Fact]
        public void Theme_colours_are_matched_to_theme_indexes_and_used_for_fills()
        {
            var slide = NewSlide();
            slide.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB = ColorTranslator.ToOle(Color.FromArgb(1, 2, 3));
            var themeColors = new ThemeColors(slide);

            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent6, themeColors.GetThemeColorIndex(Color.FromArgb(1, 2, 3)));
            Assert.Equal(MsoThemeColorIndex.msoThemeColorLight1, themeColors.GetThemeColorIndex(Color.White));
            Assert.Equal(MsoThemeColorIndex.msoNotThemeColor, themeColors.GetThemeColorIndex(Color.FromArgb(4, 5, 6)));
            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent6, PptThemeUtils.GetObjectThemeColorIndex(slide, Color.FromArgb(1, 2, 3).ToArgb()));

            Render(slide, Timeline(Milestone(), Task()));

            Assert.Equal(MsoThemeColorIndex.msoThemeColorAccent2, Find(slide, MilestoneShape).Fill.ForeColor.ObjectThemeColor);
            Assert.Equal(MsoThemeColorIndex.msoNotThemeColor, Find(slide, TaskShape).Fill.ForeColor.ObjectThemeColor);
            Assert.Equal(new[] { 192, 80, 77 }, Enumerable.Range(0, 3).Select(i => PptThemeUtils.GetThemeColorsForColorPickerControl(slide)[5, i]));
        }

        [Fact]
        public void Theme_fonts_are_read_from_the_presentation_design()
        {
            var presentation = new Presentation { MajorLatinFont = "Georgia", MinorLatinFont = "Verdana" };

            var fonts = PptThemeUtils.GetThemeFonts(presentation);

            Assert.Equal(("Georgia", "Verdana"), (fonts.HeadingFont, fonts.BodyFont));
        }

        [Fact]
        public void A_slide_message_is_added_once_and_removed()
        {
            var slide = NewSlide();

            SlideMessageUtils.AddMessage(slide, "BrabetroMessage", "Update needed", "Open the timeline again.", Color.DarkRed, new SizeF(960, 540));
            SlideMessageUtils.AddMessage(slide, "BrabetroMessage", "Update needed", "Again", Color.DarkRed, new SizeF(960, 540));

            var message = Assert.Single(slide.Shapes.Cast<NetOffice.PowerPointApi.Shape>());
            Assert.Equal("BrabetroMessage", message.Name);
            var text = message.TextFrame2.TextRange;
            Assert.Equal("Update needed", text.Paragraphs[1].Text);
            Assert.EndsWith("Open the timeline again.", text.Text);
            Assert.Equal((28f, 18f), (text.Paragraphs[1].Font.Size, text.Paragraphs[3].Font.Size));
            Assert.Equal("Segoe UI Light", text.Font.Name);
            Assert.Equal(MsoThemeColorIndex.msoThemeColorLight1, text.Font.Fill.ForeColor.ObjectThemeColor);
            Assert.Equal(ColorTranslator.ToOle(Color.DarkRed), message.Fill.ForeColor.RGB);
            Assert.Equal((0f, 540 * 0.26f, 960f, 240f), (message.Left, message.Top, message.Width, message.Height));

            SlideMessageUtils.RemoveMessage(slide, "BrabetroMessage");
            SlideMessageUtils.RemoveMessage(slide, "BrabetroMessage");

            Assert.Equal(0, slide.Shapes.Count);
        }

        [Fact]
        public void A_rounded_route_gets_the_points_beside_each_elbow()
        {
            var routes = new PptDependencyRoutingAdjustor(DependencyLine()).GetPptRoutingPoints();

            Assert.Equal(new[] { "0,0", "35,0", "40,0 40,5", "40,25", "40,30 45,30", "80,30" }, routes.Select(Format));
        }

        [Fact]
        public void A_last_segment_shorter_than_the_arrow_gets_a_point_an_arrow_width_back()
        {
            var sharp = DependencyLine(new Point(0, 0), new Point(20, 0), new Point(20, 30), new Point(25, 30));
            sharp.Radius = 0;
            var down = DependencyLine(new Point(0, 0), new Point(20, 0), new Point(20, 4));
            down.Radius = 0;

            Assert.Equal(new[] { "0,0", "20,0", "20,30", "19,30", "25,30" }, new PptDependencyRoutingAdjustor(sharp).GetPptRoutingPoints().Select(Format));
            Assert.Equal(new[] { "0,0", "20,0", "20,-3.2", "20,4" }, new PptDependencyRoutingAdjustor(down).GetPptRoutingPoints().Select(Format));
        }

        [Fact]
        public void A_route_of_one_point_is_drawn_as_a_tiny_line()
        {
            var dot = DependencyLine(new Point(5, 5), new Point(5, 5));
            dot.Radius = 0;
            dot.EndDecorationKind = LORBEREL.Common.Dom.Styles.DependencyLineEndDecorationKind.None;

            Assert.Equal(new[] { "5.01,5", "5,5" }, new PptDependencyRoutingAdjustor(dot).GetPptRoutingPoints().Select(Format));
        }

        private static string Format(List<Point> points) =>
            string.Join(" ", points.Select(p => FormattableString.Invariant($"{Math.Round(p.X, 2)},{Math.Round(p.Y, 2)}")));
    }
}
