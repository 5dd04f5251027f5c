// Example of the PowerPoint driver: a few visuals made by hand (this project has no layout engine) are rendered
// with DriverV2 into a slide of the NetOffice stand-in, and the shapes and tags on the slide are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using LORBEREL.Drivers.PptComApi;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using Color = LORBEREL.Common.Dom.Color;
using Point = LORBEREL.Core.Point;

namespace LORBEREL.Drivers.PptComApi.Example
{
    internal static class Program
    {
        private static int Main()
        {
            var presentation = new Presentation();
            var slide = presentation.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            var bodyFont = PptThemeUtils.GetThemeFonts(presentation).BodyFont;

            var taskId = Guid.NewGuid();
            var milestoneId = Guid.NewGuid();
            var taskName = VisualsIdGenerator.GenerateUniqueId(taskId, VisualTimelineElementType.Task, VisualTaskElementPart.Shape);
            var milestoneName = VisualsIdGenerator.GenerateUniqueId(milestoneId, VisualTimelineElementType.Milestone, VisualMilestoneElementPart.Shape);

            var timeline = new TimelineVisual();
            timeline.Visuals.Add(new ShapeVisual
            {
                Name = taskName, ZOrder = 1, ShapeType = VisualShapeType.Task,
                Position = new Point(50, 100), Size = new Size(200, 20),
                Background = new SolidColorBrush(new Color { A = 255, R = 79, G = 129, B = 189 }),
                BorderStyle = new LineStyle { LineWeight = 2, LineType = LineType.Solid, LineColor = new SolidColorBrush(new Color { A = 255 }) }
            });
            timeline.Visuals.Add(new ShapeVisual
            {
                Name = milestoneName, ZOrder = 2, ShapeType = VisualShapeType.RoundMilestone,
                Position = new Point(300, 95), Size = new Size(30, 30),
                Background = new SolidColorBrush(new Color { A = 255, R = 192, G = 80, B = 77 })
            });
            timeline.Visuals.Add(new TextVisual
            {
                Name = VisualsIdGenerator.GenerateUniqueId(taskId, VisualTimelineElementType.Task, VisualTaskElementPart.Title),
                ZOrder = 3, Text = "Design phase", FontFamily = bodyFont, FontSize = 14, IsBold = true,
                Position = new Point(50, 70), Size = new Size(200, 24), ForegroundColor = new Color { A = 255 },
                HorizontalContentAlignment = HorizontalAlignment.Left, WrapText = true,
                Hyperlink = new LORBEREL.Common.Dom.Hyperlink { Address = "https://example.example/design", SubAddress = string.Empty }
            });
            var connectorName = VisualsIdGenerator.GenerateUniqueId(milestoneId, VisualTimelineElementType.Milestone, VisualMilestoneElementPart.Connector);
            timeline.Visuals.Add(new ConnectorVisual
            {
                Name = connectorName,
                ZOrder = 0, LineWeight = 1, LineType = LineType.Dotted, ForegroundColor = new Color { A = 255, R = 128, G = 128, B = 128 },
                VisibleSegments = new List<Segment>
                {
                    new Segment { Name = connectorName + "_1", Point1 = new Point(315, 125), Point2 = new Point(315, 200) }
                }
            });
            timeline.Visuals.Add(new LineVisual
            {
                Name = "TodayMarker", ZOrder = 0, LineWeight = 2, LineType = LineType.Solid,
                StartPoint = new Point(280, 60), EndPoint = new Point(280, 220), ForegroundColor = new Color { A = 255, R = 255 }
            });
            timeline.Visuals.Add(new DependencyVisual
            {
                Name = VisualsIdGenerator.GenerateUniqueId(Guid.NewGuid(), VisualTimelineElementType.Dependency, VisualDependencyElementPart.Line),
                ZOrder = 4, LineWeight = 1.5f, LineType = LineType.Solid, Radius = 4, EndArrowWidth = 6,
                ForegroundColor = new Color { A = 255, R = 31, G = 73, B = 125 },
                EndDecorationKind = DependencyLineEndDecorationKind.Arrow,
                EndDecorationWidth = DependencyLineEndDecorationWidth.Medium, EndDecorationLength = DependencyLineEndDecorationLength.Medium,
                Points = new List<Point> { new Point(250, 110), new Point(270, 110), new Point(270, 140), new Point(300, 140) }
            });

            var milestoneTags = new TagsRequest { ShapeName = milestoneName };
            milestoneTags.Add("BrabetroDate", new KnownTagsNames.TagFormatter(new DateTime(2027, 3, 1)));
            var tagsRequests = new TagsRequests();
            tagsRequests.Add(new[] { milestoneTags });

            using (var shapesCache = new ShapesCache(slide))
            {
                new DriverV2(timeline, tagsRequests, slide, shapesCache, bodyFont).Render();
            }

            new SlideTagContainer(slide)["BrabetroTimelineVersion"] = "1";

            Console.WriteLine($"Theme fonts: {bodyFont} (body)");
            Console.WriteLine($"Slide tags: {Tags(slide.Tags)}");
            foreach (Shape shape in slide.Shapes)
            {
                Console.WriteLine($"{shape.ZOrderPosition,2} {shape.Type,-12} {shape.AutoShapeType,-30} {shape.Name}");
                Console.WriteLine($"   at ({shape.Left:0.#}, {shape.Top:0.#}) size {shape.Width:0.#} x {shape.Height:0.#}" +
                                  (shape.Type == MsoShapeType.msoTextBox ? $", text \"{shape.TextFrame2.TextRange.Text}\" in {shape.TextFrame2.TextRange.Font.Name} {shape.TextFrame2.TextRange.Font.Size}" : string.Empty) +
                                  (shape.Type == MsoShapeType.msoFreeform ? $", {shape.Nodes.Count} nodes, end arrow {shape.Line.EndArrowheadStyle}" : string.Empty));
                Console.WriteLine($"   tags: {Tags(shape.Tags)}");
            }

            return 0;
        }

        private static string Tags(Tags tags)
        {
            return string.Join(", ", Enumerable.Range(1, tags.Count).Select(i => $"{tags.Name(i)}={tags.Value(i)}"));
        }
    }
}
