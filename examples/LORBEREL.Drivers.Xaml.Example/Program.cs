// Example of the XAML driver: a WPF window showing the shapes XamlShapeBuilder builds from a few hand-made visuals
// (a task bar with a gradient, a milestone, a connector and a dependency with rounded elbows and its arrowhead).
// It compiles here; WPF runs on Windows only.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LORBEREL.Common;
using LORBEREL.Common.Dom;
using LORBEREL.Common.Dom.Styles;
using LORBEREL.Core.Visuals;
using LORBEREL.Core.Visuals.Dependencies;
using Color = LORBEREL.Common.Dom.Color;
using Point = LORBEREL.Core.Point;
using Size = LORBEREL.Common.Size;
using SolidColorBrush = LORBEREL.Common.Dom.SolidColorBrush;

namespace LORBEREL.Drivers.Xaml.Example
{
    internal static class Program
    {
        private static Color Rgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };

        [STAThread]
        private static void Main()
        {
            var canvas = new Canvas();

            canvas.Children.Add(XamlShapeBuilder.BuildShape(new ShapeVisual
            {
                ShapeType = VisualShapeType.RectangleTask, Position = new Point(40, 60), Size = new Size(220, 24),
                Background = GradientColorBrushFactory.GetTimebandRectangleStyleGradient(Rgb(79, 129, 189)),
                BorderStyle = new LineStyle { LineWeight = 1, LineType = LineType.Straight, LineColor = new SolidColorBrush(Rgb(31, 73, 125)) }
            }));
            canvas.Children.Add(XamlShapeBuilder.BuildShape(new ShapeVisual
            {
                ShapeType = VisualShapeType.Diamond, Position = new Point(320, 56), Size = new Size(32, 32),
                Background = new SolidColorBrush(Rgb(192, 80, 77))
            }));
            foreach (var line in XamlShapeBuilder.BuildShape(new ConnectorVisual
            {
                Background = new SolidColorBrush(Rgb(128, 128, 128)), LineWeight = 1,
                VisibleSegments = new List<Segment> { new Segment { Point1 = new Point(336, 88), Point2 = new Point(336, 160), LineType = LineType.Dotted } }
            }))
            {
                canvas.Children.Add(line);
            }

            var dependency = new DependencyVisual
            {
                ForegroundColor = Rgb(31, 73, 125), LineWeight = 1.5f, LineType = LineType.Straight,
                EndDecorationKind = DependencyLineEndDecorationKind.Arrow,
                EndDecorationWidth = DependencyLineEndDecorationWidth.Medium, EndDecorationLength = DependencyLineEndDecorationLength.Medium,
                CnxKind = new DependencyConnection { CnxDestination = VisualDependencyConnectionKind.Left },
                Points = new List<Point> { new Point(260, 72), new Point(290, 72), new Point(290, 110), new Point(320, 110) },
                DataContext = new DependencyDefinition { Style = new DependencyStyle { ElbowRadius = 6 } }
            };
            dependency.DataContext.Style.LineStyle.LineColor = new SolidColorBrush(dependency.ForegroundColor);
            canvas.Children.Add(XamlShapeBuilder.BuildConnectorShape(dependency));
            canvas.Children.Add(XamlShapeBuilder.BuildArrowShape(dependency));

            new Application().Run(new Window { Title = "LORBEREL XAML driver example", Width = 480, Height = 260, Content = canvas });
        }
    }
}
