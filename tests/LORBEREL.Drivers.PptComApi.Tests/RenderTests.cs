using System;
using System.Drawing;
using System.Linq;
using LORBEREL.Common;
using LORBEREL.Core.Visuals;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi;
using Xunit;
using static LORBEREL.Drivers.PptComApi.Tests.Visuals;
using Shape = NetOffice.PowerPointApi.Shape;

// The test classes render through static caches, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORBEREL.Drivers.PptComApi.Tests
{
    public class RenderTests
    {
        [Fact]
        public void Driver_renders_shapes_text_lines_and_a_dependency_into_the_slide()
        {
            var slide = NewSlide();

            Render(slide, Timeline(Task(), Milestone(), Title(), Connector(), Line(), DependencyLine()));

            var task = Find(slide, TaskShape);
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, task.AutoShapeType);
            Assert.Equal(new[] { 50f, 100f, 200f, 20f }, new[] { task.Left, task.Top, task.Width, task.Height });
            Assert.Equal(ColorTranslator.ToOle(Color.FromArgb(10, 20, 30)), task.Fill.ForeColor.RGB);
            Assert.Equal(MsoTriState.msoTrue, task.Line.Visible);
            Assert.Equal(1.5f, task.Line.Weight); // 2 pixels
            Assert.Equal(MsoLineDashStyle.msoLineDash, task.Line.DashStyle);
            Assert.Equal(MsoAutoShapeType.msoShapeOval, Find(slide, MilestoneShape).AutoShapeType);

            var title = Find(slide, TaskTitle);
            Assert.Equal(MsoShapeType.msoTextBox, title.Type);
            Assert.Equal("Design", title.TextFrame2.TextRange.Text);
            var font = title.TextFrame2.TextRange.Font;
            Assert.Equal(("Arial", 14f, MsoTriState.msoTrue, MsoTriState.msoTrue), (font.Name, font.Size, font.Bold, font.Italic));
            Assert.Equal(MsoParagraphAlignment.msoAlignCenter, title.TextFrame2.TextRange.ParagraphFormat.Alignment);
            var link = title.TextFrame.TextRange.ActionSettings[NetOffice.PowerPointApi.Enums.PpMouseActivation.ppMouseClick].Hyperlink;
            Assert.Equal(("https://plan.example/design", "part2"), (link.Address, link.SubAddress));

            var segment = Find(slide, "connector_2");
            Assert.Equal(new[] { 315f, 200f, 85f }, new[] { segment.Left, segment.Top, segment.Width });
            Assert.Equal(3f, segment.Line.Weight);
            Assert.Equal(MsoLineDashStyle.msoLineSquareDot, segment.Line.DashStyle);
            var today = Find(slide, "today");
            Assert.Equal((MsoShapeType.msoLine, 160f), (today.Type, today.Height));
            Assert.Equal(ColorTranslator.ToOle(Color.Red), today.Line.ForeColor.RGB);

            var dependency = Find(slide, Dependency);
            Assert.Equal(MsoShapeType.msoFreeform, dependency.Type);
            Assert.Equal(10, dependency.Nodes.Count);
            Assert.Equal(MsoTriState.msoFalse, dependency.Fill.Visible);
            Assert.Equal((MsoArrowheadStyle.msoArrowheadNone, MsoArrowheadStyle.msoArrowheadTriangle), (dependency.Line.BeginArrowheadStyle, dependency.Line.EndArrowheadStyle));
            Assert.Equal((MsoArrowheadWidth.msoArrowheadWide, MsoArrowheadLength.msoArrowheadShort), (dependency.Line.EndArrowheadWidth, dependency.Line.EndArrowheadLength));
            Assert.Equal(1.5f, dependency.Line.Weight);
        }

        [Fact]
        public void Shapes_are_stacked_by_the_ZOrder_of_their_visuals()
        {
            var slide = NewSlide();
            var title = Title();
            title.ZOrder = 0;

            Render(slide, Timeline(title, Milestone(), Task()));

            Assert.True(Find(slide, TaskTitle).ZOrderPosition < Find(slide, TaskShape).ZOrderPosition);
            Assert.True(Find(slide, TaskShape).ZOrderPosition < Find(slide, MilestoneShape).ZOrderPosition);
        }

        [Fact]
        public void Rendering_again_updates_the_same_shapes_by_name()
        {
            var slide = NewSlide();
            Render(slide, Timeline(Task(), Title(), DependencyLine()), new TagsRequests());
            var task = Find(slide, TaskShape);
            var title = Find(slide, TaskTitle);
            var count = slide.Shapes.Count;

            Render(slide, Timeline(Task(left: 80), Title("Build"), DependencyLine()), new TagsRequests());

            Assert.Equal(count, slide.Shapes.Count);
            Assert.Same(task, Find(slide, TaskShape));
            Assert.Equal(80f, task.Left);
            Assert.Same(title, Find(slide, TaskTitle));
            Assert.Equal("Build", title.TextFrame2.TextRange.Text);
        }

        [Fact]
        public void A_shape_whose_type_or_route_changed_is_drawn_anew()
        {
            var slide = NewSlide();
            Render(slide, Timeline(Task(), DependencyLine()));
            var dependency = Find(slide, Dependency);
            var task = Find(slide, TaskShape);
            var sameRoute = DependencyLine();
            var milestoneLike = Task();
            milestoneLike.ShapeType = VisualShapeType.PhaseMilestone;

            Render(slide, Timeline(milestoneLike, sameRoute));
            Assert.Same(dependency, Find(slide, Dependency));
            Assert.NotSame(task, Find(slide, TaskShape));
            Assert.Equal(MsoAutoShapeType.msoShapeDiamond, Find(slide, TaskShape).AutoShapeType);

            Render(slide, Timeline(milestoneLike, DependencyLine(new LORBEREL.Core.Point(0, 0), new LORBEREL.Core.Point(40, 0), new LORBEREL.Core.Point(40, 60), new LORBEREL.Core.Point(90, 60))));
            Assert.NotSame(dependency, Find(slide, Dependency));
            Assert.Equal(90f, Find(slide, Dependency).Left + Find(slide, Dependency).Width);
            Assert.Equal(2, slide.Shapes.Count);
        }

        [Fact]
        public void Disposing_the_ShapesCache_deletes_the_shapes_no_longer_rendered_and_keeps_the_users_own()
        {
            var slide = NewSlide();
            var own = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeHeart, 1, 1, 10, 10);
            Render(slide, Timeline(Task(), Milestone(), Title(), Line()));

            Render(slide, Timeline(Task(), Line()));

            Assert.Null(Find(slide, MilestoneShape));
            Assert.Null(Find(slide, TaskTitle));
            Assert.NotNull(Find(slide, TaskShape));
            Assert.NotNull(Find(slide, "today"));
            Assert.Same(own, Find(slide, own.Name));
        }

        [Fact]
        public void A_new_ShapesCache_unlocks_and_removes_duplicates_of_rendered_shapes()
        {
            var slide = NewSlide();
            Render(slide, Timeline(Task(), Milestone(), Title()));
            Find(slide, TaskTitle).Locked = MsoTriState.msoTrue;
            var copy = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 5, 5);
            copy.Name = MilestoneShape;
            copy.MarkAsBrabetroShape();

            Render(slide, Timeline(Task(), Milestone(), Title()));

            Assert.Equal(3, slide.Shapes.Count);
            Assert.DoesNotContain(copy, slide.Shapes.Cast<Shape>());
            Assert.Equal(MsoTriState.msoFalse, Find(slide, TaskTitle).Locked);

            // Rendered shapes that were grouped on the slide are found again, and so are the shapes after the group.
            slide.Shapes.Range(new object[] { TaskShape, MilestoneShape }).Group();
            Render(slide, Timeline(Task(), Milestone(), Title()));
            Assert.Equal(new[] { TaskShape, MilestoneShape, TaskTitle }, slide.Shapes.Cast<Shape>().Select(shape => shape.Name).OrderBy(name => name == TaskTitle));
        }

        [Fact]
        public void A_gradient_and_a_3D_effect_are_set_once_and_kept_on_a_second_rendering()
        {
            var slide = NewSlide();
            var task = Task();
            task.ThreeDEffect = ThreeDEffects.ThreeD;
            task.Background = LORBEREL.Common.Dom.GradientColorBrushFactory.GetTimebandRectangleStyleGradient(Rgb(10, 20, 30));

            Render(slide, Timeline(task));
            Render(slide, Timeline(task));

            var shape = Find(slide, TaskShape);
            Assert.Equal(MsoFillType.msoFillGradient, shape.Fill.Type);
            var stops = shape.Fill.GradientStops.Cast<NetOffice.OfficeApi.GradientStop>().ToList();
            Assert.Equal(new[] { 0f, 1f }, stops.Select(s => s.Position));
            Assert.All(stops, s => Assert.Equal(ColorTranslator.ToOle(Color.FromArgb(10, 20, 30)), s.Color.RGB));
            Assert.Equal((MsoBevelType.msoBevelCircle, 13f, 1f, 145f), (shape.ThreeD.BevelTopType, shape.ThreeD.BevelTopInset, shape.ThreeD.BevelTopDepth, shape.ThreeD.LightAngle));
            Assert.Equal(MsoTriState.msoFalse, shape.Shadow.Visible);
        }

        [Fact]
        public void Hidden_visuals_are_rendered_as_hidden_shapes()
        {
            var slide = NewSlide();
            var task = Task();
            task.Visibility = Visibility.Hidden;
            var title = Title();
            title.Visibility = Visibility.Hidden;

            Render(slide, Timeline(task, title));

            Assert.Equal(MsoTriState.msoFalse, Find(slide, TaskShape).Visible);
            Assert.Equal(MsoTriState.msoFalse, Find(slide, TaskTitle).Visible);
        }
    }
}
