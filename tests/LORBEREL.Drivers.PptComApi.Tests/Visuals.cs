using System;
using System.Collections.Generic;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using NetOffice.PowerPointApi;
using NetOffice.PowerPointApi.Enums;
using Color = LORBEREL.Common.Dom.Color;
using Point = LORBEREL.Core.Point;

namespace LORBEREL.Drivers.PptComApi.Tests
{
    /// <summary>Hand-made visuals of a small timeline and a slide of the stand-in to render them into.</summary>
    internal static class Visuals
    {
        public static readonly Guid TaskId = Guid.NewGuid();
        public static readonly Guid MilestoneId = Guid.NewGuid();
        public static readonly string TaskShape = VisualsIdGenerator.GenerateUniqueId(TaskId, VisualTimelineElementType.Task, VisualTaskElementPart.Shape);
        public static readonly string TaskTitle = VisualsIdGenerator.GenerateUniqueId(TaskId, VisualTimelineElementType.Task, VisualTaskElementPart.Title);
        public static readonly string MilestoneShape = VisualsIdGenerator.GenerateUniqueId(MilestoneId, VisualTimelineElementType.Milestone, VisualMilestoneElementPart.Shape);
        public static readonly string Dependency = VisualsIdGenerator.GenerateUniqueId(Guid.NewGuid(), VisualTimelineElementType.Dependency, VisualDependencyElementPart.Line);

        public static Color Rgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };

        public static Slide NewSlide() => new Presentation().Slides.Add(1, PpSlideLayout.ppLayoutBlank);

        public static ShapeVisual Task(double left = 50) => new ShapeVisual
        {
            Name = TaskShape, ZOrder = 1, ShapeType = VisualShapeType.Task, Position = new Point(left, 100), Size = new Size(200, 20),
            Background = new SolidColorBrush(Rgb(10, 20, 30)),
            BorderStyle = new LineStyle { LineWeight = 2, LineType = LineType.DottedReverse, LineColor = new SolidColorBrush(Rgb(0, 0, 0)) }
        };

        public static ShapeVisual Milestone() => new ShapeVisual
        {
            Name = MilestoneShape, ZOrder = 2, ShapeType = VisualShapeType.RoundMilestone, Position = new Point(300, 95), Size = new Size(30, 30),
            Background = new SolidColorBrush(Rgb(192, 80, 77))
        };

        public static TextVisual Title(string text = "Design") => new TextVisual
        {
            Name = TaskTitle, ZOrder = 3, Text = text, FontFamily = "Arial", FontSize = 14, IsBold = true, IsItalic = true,
            Position = new Point(50, 70), Size = new Size(200, 24), ForegroundColor = Rgb(0, 0, 0), WrapText = true,
            HorizontalContentAlignment = HorizontalAlignment.Center,
            Hyperlink = new LORBEREL.Common.Dom.Hyperlink { Address = "https://plan.example/design", SubAddress = "part2" }
        };

        public static ConnectorVisual Connector() => new ConnectorVisual
        {
            Name = "connector", LineWeight = 4, LineType = LineType.Dotted, ForegroundColor = Rgb(128, 128, 128),
            VisibleSegments = new List<Segment>
            {
                new Segment { Name = "connector_1", Point1 = new Point(315, 125), Point2 = new Point(315, 200) },
                new Segment { Name = "connector_2", Point1 = new Point(315, 200), Point2 = new Point(400, 200) }
            }
        };

        public static LineVisual Line() => new LineVisual
        {
            Name = "today", LineWeight = 2, LineType = LineType.Solid, ForegroundColor = Rgb(255, 0, 0),
            StartPoint = new Point(280, 60), EndPoint = new Point(280, 220)
        };

        public static DependencyVisual DependencyLine(params Point[] points) => new DependencyVisual
        {
            Name = Dependency, ZOrder = 4, LineWeight = 1.5f, LineType = LineType.Solid, Radius = 5, EndArrowWidth = 6,
            ForegroundColor = Rgb(31, 73, 125), EndDecorationKind = DependencyLineEndDecorationKind.Arrow,
            EndDecorationWidth = DependencyLineEndDecorationWidth.Wide, EndDecorationLength = DependencyLineEndDecorationLength.Short,
            Points = points.Length > 0 ? points.ToList() : new List<Point> { new Point(0, 0), new Point(40, 0), new Point(40, 30), new Point(80, 30) }
        };

        public static TimelineVisual Timeline(params Visual[] visuals)
        {
            var timeline = new TimelineVisual();
            timeline.Visuals.AddRange(visuals);
            return timeline;
        }

        /// <summary>Renders with Driver (or DriverV2 when tags are given) through a ShapesCache, as a recalculation does.</summary>
        public static void Render(Slide slide, TimelineVisual timeline, TagsRequests tags = null)
        {
            using (var cache = new ShapesCache(slide))
            {
                var driver = tags == null ? new Driver(timeline, slide, cache, "Calibri") : new DriverV2(timeline, tags, slide, cache, "Calibri");
                driver.Render();
            }
        }

        public static Shape Find(Slide slide, string name) => PptUtils.GetShapeByNameSafe(slide, name);
    }
}
